/*
 * Copies Screen.width and Screen.height into static fields in Awake and Start, and again every
 * frame while updateLogic is set.
 */
using UnityEngine;

public class GzScene : MonoBehaviour
{
	public static int ScreenWidth;

	public static int ScreenHeight;

	public bool updateLogic;

	public void Awake()
	{
		this.init();
	}

	private void Start()
	{
		this.init();
	}

	private void Update()
	{
		if (this.updateLogic)
		{
			this.init();
		}
	}

	public void init()
	{
		GzScene.ScreenWidth = Screen.width;
		GzScene.ScreenHeight = Screen.height;
	}
}
