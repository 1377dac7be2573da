/*
 * Static helpers for UGUI elements: tinting an Image, appending colored rich text, sizing an
 * Image's RectTransform to its sprite's pixel size, loading a texture from Resources into an
 * Image, and placing an element by anchored position.
 */
using UnityEngine;
using UnityEngine.UI;

public class GzUguiTools
{
	public static void setSpriteOfShader(Image sprite,bool isShader = true){
		// True tints the image opaque black, because the zero color channels multiply the sprite's
		// colors to zero.
		if (isShader) {
			sprite.color = new Color(0,0,0,1);

		} else {

			sprite.color = new Color(255,255,255,255);

		}
	}

	public static void setUnSpriteOfShader(Image sprite){
		setSpriteOfShader(sprite, false);
	}

	public static void setGray(Image img){
		Debug.LogError ("未处理");
	}
	
	public static void AddColorText(Text txt,string str,string color){
		// color is a hex string without the '#'; for example "ff0000" appends
		// <color=#ff0000>str</color>, and the Text needs rich text enabled to show it in color.
		txt.text += "<color=#"+color+">"+str+"</color>";
	}

	public static void ReSizeImg(Image img){
		img.GetComponent<RectTransform>().sizeDelta = img.sprite.textureRect.size;
	}
	public static void SetImg(Image img,string path){
		Debug.LogError ("GzUguiTools.SetImg1");
		Texture2D t2d =Resources.Load (path, typeof(Texture2D)) as Texture2D;
		Debug.LogError ("GzUguiTools.SetImg2");
		// The sprite covers the whole texture with its pivot at the bottom-left corner; a path
		// that loads no texture leaves t2d null, which throws where t2d.width is read.
		Sprite sprite = Sprite.Create (t2d, new Rect (0, 0, t2d.width, t2d.height), new Vector2 (0, 0));
		Debug.LogError ("GzUguiTools.SetImg3");
		img.sprite = sprite;
		Debug.LogError ("GzUguiTools.SetImg4");
		Debug.LogError ("GzUguiTools.SetImg4.1"+t2d.width +":"+t2d.height);
		Debug.LogError ("GzUguiTools.SetImg4.1"+img.sprite.textureRect.size.ToString());
		img.GetComponent<RectTransform>().sizeDelta = img.sprite.textureRect.size;
		Debug.LogError ("GzUguiTools.SetImg5");
	}

	/// <summary>
	/// 设置UGUI位置
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="go">Go.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="z">Z.</param>
	public static void setPosition(GameObject go,float x,float y,float z = 0){
		// z is not used, and the position is relative to the RectTransform's anchors.
		go.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (x,y);

	}
}
