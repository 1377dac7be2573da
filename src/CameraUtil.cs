/*
 * Writes what the game draws to PNG files under getSavePath(). It can do a full-screen capture, a
 * read-back of the screen, or render a camera into a temporary RenderTexture at a fraction of
 * screen size. Update polls inspector flags and clears each one before acting, so one tick runs
 * once; index picks the capture method. SaveTexture instead blits any texture through the shader
 * from getSaveShader into a temporary target and reads that back. Start stores the component in
 * instance, where getSaveShader caches the loaded shader.
 */
using UnityEngine;
using System.IO;
using System.Collections;

public class CameraUtil : MonoBehaviour
{
    public static CameraUtil instance;
    public Shader outShader;
    public static long cameraid = 0;
    public const float defaultRY = 0;

    public static int img_index = 0;

    public Camera curCamera;
    public bool beKaDa = false;
    public int index = 0;
    public GameObject adsorbNode;
    public bool beAdsorb = false;

    public static string savePath;

    /// <summary>
    /// A null savePath falls back to APP_Path.DataPath; no trailing separator is added here, so
    /// callers add their own.
    /// </summary>
    public static string getSavePath()
    {
        if (savePath == null)
        {
            return APP_Path.DataPath;
        }
        else
        {
            return savePath;
        }
    }

    // Use this for initialization
    void Start()
    {
        instance = this;
        APP_Path.initDir();
    }

    // Update is called once per frame
    void Update()
    {
        if (beKaDa)
        {
            beKaDa = false;
            beKaDaLogic();
        }

        if (beAdsorb)
        {
            beAdsorb = false;
            curCamera.transform.localPosition = adsorbNode.transform.localPosition;
            curCamera.gameObject.SetActive(true);
        }

        if (testSaveTexture)
        {
            testSaveTexture = false;
            SaveTexture(ture, "aa");
        }
    }

    public void beKaDaLogic()
    {
        switch (index)
        {
            case 0:
                screenCapture();
                break;
            case 1:
                StartCoroutine(readPixelsAtEndOfFrame());
                break;
            case 2:
                readPixelsWithCamera(curCamera);
                break;
        }
    }

    private IEnumerator readPixelsAtEndOfFrame()
    {
        yield return new WaitForEndOfFrame();
        ReadPixels();
    }

    static public void screenCapture()
    {
        // Unity writes this file after the current frame finishes rendering, so it does not exist
        // yet when the call returns.
        ScreenCapture.CaptureScreenshot(
            getSavePath() + "/ScreenShoot_ScreenCapture.png"
        );
    }

    static public void ReadPixels()
    {
        // Copies at full screen size from whatever render target is active at call time; the
        // texture is destroyed once written.
        Texture2D readTexture = new Texture2D(Screen.width, Screen.height);
        readTexture.ReadPixels(new Rect(0, 0, readTexture.width, readTexture.height), 0, 0);
        readTexture.Apply();
        File.WriteAllBytes(
            getSavePath() + "/ScreenShot_Readpixels.png", readTexture.EncodeToPNG()
        );
        GameObject.Destroy(readTexture);
    }

    static public Texture2D ReadPixelsOfTexture2D()
    {
        Texture2D readTexture = new Texture2D(Screen.width, Screen.height);
        readTexture.ReadPixels(new Rect(0, 0, readTexture.width, readTexture.height), 0, 0);
        readTexture.Apply();
        return readTexture;
    }

    static public void readPixelsWithCamera(Camera camera, string fileName = null)
    {
        // Half the screen in each dimension, e.g. 1080x1920 gives 540x960; the 16 is the depth
        // buffer's bit count.
        int resWidthN = Screen.width / 2;
        int resHeightN = Screen.height / 2;
        RenderTexture myRenderTexture = new RenderTexture(resWidthN, resHeightN, 16);
        camera.targetTexture = myRenderTexture;
        camera.Render();
        RenderTexture.active = myRenderTexture;
        Texture2D result = new Texture2D(resWidthN, resHeightN);
        result.ReadPixels(new Rect(0, 0, result.width, result.height), 0, 0);
        result.Apply();

        // Both are reset to null rather than to earlier values, and the RenderTexture is destroyed
        // because the pixels now live in result.
        camera.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(myRenderTexture);


        string finalFileName;
        if (fileName == null)
        {
            // The camera_img folder is not created here and must already exist for the write to
            // succeed.
            finalFileName = getSavePath() + "/camera_img/ScreenShot_ReadPixelsWithCamera.png";
        }
        else
        {
            // fileName is appended with no separator, so it needs a leading "/", e.g. "/shot1"
            // gives getSavePath() + "/shot1.png".
            finalFileName = getSavePath() + fileName + ".png";
        }
        File.WriteAllBytes(finalFileName, result.EncodeToPNG());
        GameObject.Destroy(result);
    }

    static public Texture2D readPixelsWithCameraToTexture2D(Camera camera, int imgWidth = 0, int imgHeight = 0)
    {
        int resWidthN = Screen.width / 2;
        int resHeightN = Screen.height / 2;

        // A third of the screen by default, e.g. 1080x1920 gives 360x640; a nonzero imgWidth or
        // imgHeight replaces only its own dimension.
        resWidthN = Screen.width / 3;
        resHeightN = Screen.height / 3;

        if (imgWidth != 0)
        {
            resWidthN = imgWidth;
        }

        if (imgHeight != 0)
        {
            resHeightN = imgHeight;
        }

        RenderTexture myRenderTexture = new RenderTexture(resWidthN, resHeightN, 16);
        camera.targetTexture = myRenderTexture;
        camera.Render();
        RenderTexture.active = myRenderTexture;
        Texture2D result = new Texture2D(resWidthN, resHeightN);
        result.ReadPixels(new Rect(0, 0, result.width, result.height), 0, 0);
        result.Apply();

        camera.targetTexture = null;
        RenderTexture.active = null;
        GameObject.Destroy(myRenderTexture);
        // The caller owns the returned texture and must destroy it when done.
        return result;
    }

    public void setAdsorbNode(GameObject node)
    {
        // Moves this object, not curCamera, to node's local position and clears its rotation.
        this.transform.localPosition = node.transform.localPosition;
        this.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    static public long GetNewCameraPhotoID()
    {
        // Post-increment, so the first call returns 0 and the next returns 1.
        return cameraid++;
    }

    static public void SaveTexture(Texture texture, string name)
    {
        SaveRenderTextureToPNG(texture, getSaveShader(), getSavePath(), name);
    }

    static public bool SaveRenderTextureToPNG(Texture inputTex, Shader outputShader, string contents, string pngName)
    {
        Debug.Log("SaveRenderTextureToPNG " + (inputTex == null) + " : " + (outputShader == null) + " : " + contents + " : " + pngName);
        Debug.Log("1");
        // The temporary target matches the input's size, so the blit maps pixels one to one
        // through material.
        RenderTexture temp = RenderTexture.GetTemporary(inputTex.width, inputTex.height);
        Debug.Log("2");
        Material material = new Material(outputShader);
        Debug.Log("3");
        Graphics.Blit(inputTex, temp, material);
        Debug.Log("4");
        bool ret = SaveRenderTextureToPNG(temp, contents, pngName);
        Debug.Log("5");
        RenderTexture.ReleaseTemporary(temp);
        GameObject.Destroy(material);
        Debug.Log("6");
        return ret;
    }

    static public bool SaveRenderTextureToPNG(RenderTexture rt, string contents, string pngName)
    {
        RenderTexture prev = RenderTexture.active;
        // Making rt active is what lets ReadPixels read it; the previous target is restored at the
        // end.
        RenderTexture.active = rt;
        Texture2D png = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
        png.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        // EncodeToPNG reads the CPU copy that ReadPixels filled, so no Apply is needed first.
        byte[] bytes = png.EncodeToPNG();
        if (!Directory.Exists(contents))
        {
            Directory.CreateDirectory(contents);
        }
        FileStream file = File.Open(contents + "/" + pngName + ".png", FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(bytes);
        file.Close();
        Texture2D.DestroyImmediate(png);
        RenderTexture.active = prev;
        // Always true; an IO failure surfaces as an exception rather than as false.
        return true;
    }

    static public Shader getSaveShader()
    {
        if (instance == null)
        {
            // Without an instance, the shader is loaded from Resources on every call; with one, it
            // is loaded once and kept in outShader.
            return Resources.Load<Shader>("Shaders/Unlit - Transparent Colored");
        }
        else
        {
            if (instance.outShader == null)
            {
                instance.outShader = Resources.Load<Shader>("Shaders/Unlit - Transparent Colored");
            }
            return instance.outShader;
        }
    }

    public Texture ture;
    public bool testSaveTexture = false;
}
