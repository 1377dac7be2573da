/*
 * Renders text as a QR code image for two UI slots. Both paths ask GeneQRCode for a
 * ZXing-generated Color32 pixel array of the requested size, load it into a new Texture2D and
 * apply it. createQRCode fills uitexture and keeps its result in texture, while DrawQRCode fills
 * QRCode and keeps its result in drawnTexture. Each path destroys the texture it replaces before
 * dropping the reference. Ticking testCreateQRCode in the Inspector triggers one generation on the
 * next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

/** 生成二维码  */
public class CreateQRCode : SingletonMono<CreateQRCode>
{
    public RawImage QRCode;
    public Color32[] data;
    public BarcodeWriter barcodeWriter;
    public string code_str = "你的名字我的姓";
    public bool testCreateQRCode = false;

    public RawImage uitexture;
    public const int imgWidth = 256;
    public Texture texture;
    private Texture2D drawnTexture;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(testCreateQRCode)
        {
            // The flag is cleared before generating, so one tick produces one QR code instead of
            // one per frame.
            testCreateQRCode = false;
            testCreateQRCodeLogic();
        }
    }

    public void testCreateQRCodeLogic(string code = null)
    {
        if(code == null)
        {
            code = code_str;
        }
        createQRCode(code, imgWidth, imgWidth);
    }

    public void createQRCode(string str,int width,int height,bool reCreate = false)
    {
        // If a texture already exists and reCreate is false, the call returns at once even when
        // str differs, so showing new text needs reCreate true.
        if((texture != null) && !reCreate)
        {
            return;
        }
        if (texture != null)
        {
            Destroy(texture);
        }
        Texture2D texture2D = new Texture2D(width, height);
        // SetPixels32 needs exactly width*height colors. The writer is configured with the same
        // width and height so that it supplies a matching array.
        texture2D.SetPixels32(GeneQRCode(str,width,height));
        texture2D.Apply();
        this.texture = texture2D;
        uitexture.texture = texture2D;
    }

    /// <summary>
    /// 生成二维码
    /// </summary>
    /// <param name="formatStr"> 由二维码包含的信息 </param>
    /// <returns></returns>
    public Color32[] GeneQRCode(string formatStr,int width,int height)
    {
        EncodingOptions option;
        // UTF-8 lets non-ASCII text be encoded. Margin 1 keeps a one-module quiet zone around the
        // symbol so that more of the image goes to the code itself.
        option = new QrCodeEncodingOptions
        {
            CharacterSet = "UTF-8",
            Width = width,
            Height = height,
            Margin = 1
        };
        barcodeWriter = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = option
        };
        return barcodeWriter.Write(formatStr);
    }
    /// <summary>    
    /// 将字符串编码转换成二维码图像    
    /// </summary>    
    /// <param name="textForEncoding">需要编码的字符串</param>    
    /// <returns></returns>    
    private static Color32[] Encode(string textForEncoding, int width, int height)
    {
        var writer = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions()
        };
        return writer.Write(textForEncoding);
    }

    /// <summary>
    /// 测试接口
    /// </summary>
    public void initQRCode()
    {
        DrawQRCode("www.baidu.com");
    }

    /// <summary>
    /// 生成二维码成传过来的二维码控件上
    /// </summary>
    /// <param name="formatStr"> 由二维码包含的信息 </param>
    public void DrawQRCode(string formatStr)
    {
        Texture2D texture = ShowQRCode(formatStr,imgWidth,imgWidth);
        if (drawnTexture != null)
        {
            Destroy(drawnTexture);
        }
        drawnTexture = texture;
        QRCode.texture = texture;
    }
    /// <summary>
    /// 生成二维码图片
    /// </summary>
    /// <returns></returns>

    Texture2D ShowQRCode(string str,int width,int height)
    {
        Texture2D encoded = new Texture2D(width, height);
        Color32[] pixels = GeneQRCode(str, width, height);
        encoded.SetPixels32(pixels);
        encoded.Apply();
        return encoded;
    }
}
