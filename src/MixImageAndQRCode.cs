/*
 * Combines a large image and a small QR-code image into one texture by copying the small image's
 * pixels over a copy of the large one, then shows the result and keeps it in tempT2D. Inspector
 * flags checked in Update start the mix, a PNG and Base64 round trip of tempT2D, or a PNG save
 * through SaveFile.instance, so the mix must run before the other two.
 */
using UnityEngine;
using UnityEngine.UI;
using ZXing;
using ZXing.QrCode;
using ZXing.Common;
using System;

/// <summary>
/// 把一个图和一个二维码合并成一个图
/// </summary>
public class MixImageAndQRCode : SingletonMono<MixImageAndQRCode>
{
    public RawImage tex_base;//我要合并的大图
    public RawImage tex_code;//我要合并的小图
    public int diffX=100;
    public int diffY=100;
    public bool runMix;
    public RawImage target;

    public bool toStringToByteToT2d;
    public Texture2D tempT2D;
    public RawImage uitexture4;

    public bool saveFile;
    public RawImage loadFileShowTexture;
    // Start is called before the first frame update
    void Start(){

    }

    // Update is called once per frame
    void Update(){
        // Each flag works as a one-shot trigger: it is cleared before its action runs, so setting
        // it runs the action once on the next frame.
        if (runMix)
        {
            runMix = false;
            runMixLogic(0,0);
        }
        if (toStringToByteToT2d)
        {
            toStringToByteToT2d =false;
            toStringToByteToT2dLogic();
        }
        if (saveFile)
        {
            saveFile = false;
            saveFileLogic();

        }
    }
    public static Texture2D MixImagAndQRCode(Texture2D tex_base, Texture2D tex_code,int diffX=0,int diffY=0)
    {
        // Instantiate copies the base texture, so the pixels are written into a new texture and
        // the caller's base stays unchanged.
        Texture2D mix_Tex = UnityEngine.GameObject.Instantiate(tex_base);
        //两张图结合后计算中心点 
        Vector2 center = new Vector2(((tex_base.width - tex_code.width) / tex_base.width),(tex_base.height - tex_code.height) / tex_base.height);
        //遍历需要合成在一起的图的UV
        for (int x = 0; x < tex_code.width; x++)
        {
            for (int y = 0; y < tex_code.height; y++)
            {
                // The center terms use integer division, so each is 0 when the code image is
                // smaller than the base on that axis (for example (1080 - 256) / 1080 = 0), which
                // leaves the position as x minus the code width minus diffX.
                float mix_x = (center.x * tex_base.width) - tex_code.width + x-diffX;//从背景中取值中心点
                float mix_y = (center.y * tex_base.height) - tex_code.height + y-diffY;
                Color GetXY = mix_Tex.GetPixel((int)mix_x, (int)mix_y);//获取遍历图每个点映射到背景图的点值
                Color color = tex_code.GetPixel(x, y);//获取遍历图每个点值
                mix_Tex.SetPixel((int)mix_x, (int)mix_y, color);//遍历图每个点值赋值给背景图
            }
        }
        //重新赋值给图片
        mix_Tex.Apply();
        return mix_Tex;
    }
    public void runMixLogic(int width = 0, int height = 0)
    {
        // A width of 0 selects a 1080x1920 buffer; height is replaced only in that case, so a
        // nonzero width keeps the given height.
        if (width == 0)
        {
            width = 1080;
            height = 1920;
        }

        Texture t_base = tex_base.mainTexture;
        Texture t_code = tex_code.mainTexture;
        Texture2D t2d_base = new Texture2D(width, height);
        GzImageTools.textureToTexture2D(t_base, t2d_base);

        // The code image is read into a fixed 256x256 buffer, and the 256 in the diffY argument
        // below matches that size.
        Texture2D t2d_code = new Texture2D(256, 256);
        GzImageTools.textureToTexture2D(t_code, t2d_code);


        // diffY does not come from the field here: with the default height it is 1920 - 256 - 100
        // = 1564, while diffX does come from the Inspector field.
        Texture2D t2d_mix = MixImagAndQRCode(t2d_base, t2d_code,diffX, height - 256 - 100);
        target.texture = t2d_mix;

        Texture2DToString(t2d_mix);
        // tempT2D is what the round trip and the save actions read, so a mix must have run before
        // either of them.
        tempT2D = t2d_mix;
    }

    public string Texture2DToString(Texture2D t2d)
    {
        byte[] ss = t2d.EncodeToPNG();
        string texturestring = Convert.ToBase64String(ss);
        return texturestring;

    }
    public byte[] StringToBytes(string str)
    {
       return Convert.FromBase64String(str);


    }

    /// <summary>
    /// LoadImage resizes the 1x1 placeholder to the size of the decoded image.
    /// </summary>
    public Texture2D bytesToTexture2D(byte[] bytes)
    {
        Texture2D texture = new Texture2D(1, 1); //new texture for image
        texture.LoadImage(bytes); // the texture

        return texture;
    }
    /// <summary>
    /// Encodes tempT2D to PNG, then to Base64, back to bytes and back to a texture, and shows the
    /// result in uitexture4 so it can be compared with target.
    /// </summary>
    public void toStringToByteToT2dLogic()
    {
        string str = Texture2DToString(tempT2D);
        byte[] bytes = StringToBytes(str);
        Texture2D t2d = bytesToTexture2D(bytes);
        uitexture4.texture = t2d;
    }
    /// <summary>
    /// Writes tempT2D as PNG to a.png under the folder that SaveFile.instance picks; that field is
    /// set only in SaveFile.Start, so that component must already have started.
    /// </summary>
    public void saveFileLogic()
    {
        byte[] ss = tempT2D.EncodeToPNG();
        Debug.LogError("SaveFile.instance == null"+(SaveFile.instance == null));
        
        SaveFile.saveFile(ss, getFilePath());
    }

    public static string getFilePath()
    {
        return SaveFile.instance.getTempSavePath(getSaveFileName());
    }
    public static string getSaveFileName()
    {
        return "a.png";
    }
    
}
