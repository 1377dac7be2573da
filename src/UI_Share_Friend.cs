/*
 * Builds and shares invite material carrying a link made of the share path plus the player's user
 * ID. The first openUI creates the QR code for three share pictures, the small and large QR images
 * and the link text; later opens only reset the view to the picture list with the first picture
 * selected. Sharing a picture merges the selected base image with the QR code through mixImage,
 * writes it as a PNG under a per-user, per-picture name in the temp save path, and hands that file
 * to the SDK. Other buttons switch to the QR code or link panel and copy the link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UI_Share_Friend : ABS_UI
{
    public CreateQRCode createQRCode;
    public MixImageAndQRCode mixImage;
    public SaveFile saveFile;

    public RawImage tempImg;//用于保存的图片

    public GameObject share_other_node;



   

    /// <summary>
    /// 扫描红包推广码
    /// </summary>
    public GameObject QRCodePanel;
	/// <summary>
	/// 复制分享链接
	/// </summary>
	public GameObject linkPanel;
    /// <summary>
    /// 二维码  截取小图用于分享
    /// </summary>
    public RawImage img_qrcode;
    //大图
    public RawImage img_qrcodeBig;
    //关闭大图按钮
	public GameObject btn_close_bigQRCode;
    //分享链接text
    public Text text_link;
	
	public const int ST_IMG = 0;
	public const int ST_QRCODE = 1;
	public const int ST_LINK = 2;
	/// <summary>
	/// Holds one of ST_IMG, ST_QRCODE or ST_LINK; refreshSubLogic shows the matching panel, and any
	/// other value leaves all three hidden.
	/// </summary>
	private int showType = UI_Share_Friend.ST_IMG;


	//扫描红包推广码节点
	public GameObject node_shareImgList;

	public	List<RawImage> allImage;

	public List<Image> all_select;

	public List<RawImage> all_qrcode;
    public  bool init_QRCode = false;


	/// <summary>
	/// Stays -1 until setSelect runs; the share buttons use it as an index into allImage, so a
	/// picture must be selected first.
	/// </summary>
	public int selectIndex = -1;

	public override void init()
	{

	}
	void Start () {
		
	}
	
	
	void Update () {
		
	}
    public  void showLogic()
    {
        createShareImg();
        gameObject.SetActive(true);
        showType = UI_Share_Friend.ST_IMG;
        refreshSubLogic();

        setSelect(0);
        share_other_node.gameObject.SetActive(false);
        node_shareImgList.gameObject.SetActive(true);

    }

	public void refreshSubLogic()
	{
		node_shareImgList.SetActive(false);
		linkPanel.gameObject.SetActive(false);
		QRCodePanel.gameObject.SetActive(false);
       
		switch(showType)
		{
                case UI_Share_Friend.ST_IMG:
                    node_shareImgList.SetActive(true);
                    break;
                case UI_Share_Friend.ST_LINK:
                    linkPanel.gameObject.SetActive(true);
                    break;
                case UI_Share_Friend.ST_QRCODE:
                    QRCodePanel.gameObject.SetActive(true);
                    break;
                default:
                    break;
		}
	}

    public void btn_close()
    {
        UIManager.Instance.closeUI(null, true, true);
    }

    public override void openUI()
	{

		base.openUI();
        if(!init_QRCode)
        {
            showLogic();
            // The flag is set after showLogic, so later opens reuse the textures and link built
            // there.
            init_QRCode = true;
        }
        else
        {
            showType = UI_Share_Friend.ST_IMG;
            refreshSubLogic();

            setSelect(0);
            share_other_node.gameObject.SetActive(false);
            node_shareImgList.gameObject.SetActive(true);
        }
    }

   
    public  void createShareImg()
    {

        createShareImgItem(0);
        createShareImgItem(1);
        createShareImgItem(2);
        copyQRcodeAndLink();
    }

    public  void createShareImgItem(int index)
    {
        // Each call regenerates the code from the same link at 256 by 256, then copies whatever
        // mixImage.tex_code shows into the picture slot at index.
        createQRCode.createQRCode(getQRCodeLogic(),256,256);
        all_qrcode[index].texture = mixImage.tex_code.mainTexture;
    }

    public void saveMixPng(int index)
    {
        // An existing file for this user and index is kept as is: the method logs and returns
        // without mixing, and the share call still sends that file.
        if(hasFile(getFilePath(getSaveFileName(index))))
        {
            Debug.LogError("文件已经存在");
            return;
        }
        var tex_base = allImage[index].mainTexture;


        mixImage.tex_base.texture = tex_base;

        // runMixLogic reads the tex_base assigned just above, so the selected base picture must be
        // set before mixing.
        mixImage.runMixLogic();

        Texture2D tempT2D = mixImage.tempT2D;
        saveFileLogic(tempT2D, getSaveFileName(index));
    }

    public void copyQRcodeAndLink()
    {
        img_qrcode.texture =  createQRCode.texture;
        img_qrcodeBig.texture = createQRCode.texture;
        text_link.text = getShareDownloadLink();
    }


    //微信朋友
    public void ShareLogic0()
    {
        
        saveMixPng(selectIndex);
        Debug.LogError("分享微信好友");
        // ShareLogic0 and ShareLogic1 differ only in the boolean passed to WX_ShareImage: true
        // here and false in the other.
        SYRODOR_SDK.WX_ShareImage(getFilePath(getSaveFileName(selectIndex)), true);
    }

    //微信朋友圈
    public void ShareLogic1()
    {
        
        saveMixPng(selectIndex);
        Debug.LogError("分享微信朋友圈");
        SYRODOR_SDK.WX_ShareImage(getFilePath(getSaveFileName(selectIndex)), false);
    }

    public void ShareLogic2()
    {
        // Hides the other panels directly, and refreshSubLogic then applies the same state again
        // from showType.
        node_shareImgList.SetActive(false);
        linkPanel.gameObject.SetActive(false);
        
        QRCodePanel.gameObject.SetActive(true);
		showType = UI_Share_Friend.ST_QRCODE;


        refreshSubLogic();


        share_other_node.SetActive(true);
		
		// The large QR code view starts closed each time this panel is shown.
		btn_close_bigQRCode.gameObject.SetActive(false);


   #region ios审核喊口号
        GzIOSLogic.testLogic(2);
        #endregion 开始喊口号
    }
    public void ShareLogic3()
    {
        node_shareImgList.SetActive(false);
        showType = UI_Share_Friend.ST_LINK;
		QRCodePanel.gameObject.SetActive(false);
        linkPanel.gameObject.SetActive(true);
        share_other_node.SetActive(true);
        #region ios审核喊口号
        GzIOSLogic.testLogic(3);
        #endregion 开始喊口号
    }

    public static string getShareDownloadLink()
    {
        return getQRCodeLogic();
    }

    public void copyHttpPathToCopyBoard()
    {
        GzUnityTools.setCopyBoard(getShareDownloadLink());
    }
	
	public void btnBigQRCode()
	{
		btn_close_bigQRCode.gameObject.SetActive(true);
	}
	
	public void closeQRCode()
	{
		btn_close_bigQRCode.gameObject.SetActive(false);
	}

    public static string getQRCodeLogic()
    {
        // Appends the user ID as the code parameter; for example, user ID 1234 gives the share
        // path followed by &code=1234.
        return NetBaseManager.getSharePath() +"&code="+ Singleton<GameServerData>.Instance.gsLoginData.userId;
    }



    public void btn_selectImage0()
    {
        setSelect(0);
    }
    public void btn_selectImage1()
    {
        setSelect(1);
    }
    public void btn_selectImage2()
    {
        setSelect(2);
    }


    public void setSelect(int index)
    {
        selectIndex = index;
        // Every marker gets the unselected sprite except the one at index, so an out-of-range
        // index clears them all and leaves tempImg unchanged.
        for (int i = 0; i < all_select.Count; i++)
        {
            if (selectIndex == i)
            {
                all_select[i].sprite = UtilOfPrefab.GetSprite("other/select_1");
            }
            else
            {
                all_select[i].sprite = UtilOfPrefab.GetSprite("other/select_0");
            }
        }
        if (selectIndex >= 0 && selectIndex < all_select.Count)
        {
            tempImg = allImage[selectIndex];
        }
    }
    /// <summary>
    /// 保存文件到临时目录
    /// </summary>
    public void saveFileLogic(Texture2D tempT2D,string saveName)
    {
        
        if (tempT2D == null)
        {
            // The encode below always reads mixImage.tempT2D, so the tempT2D argument only decides
            // whether the selected picture is copied into it first.
            GzImageTools.textureToTexture2D(allImage[selectIndex].texture,mixImage.tempT2D);
        }

		byte[] value = mixImage.tempT2D.EncodeToPNG();
        Debug.LogError("SaveFile.instance == null"+ (SaveFile.instance == null));
        SaveFile.saveFile(value, getFilePath(saveName));
    }

    public string getFilePath(string fileName)
    {
        return saveFile.getTempSavePath(fileName);
    }
    public string getSaveFileName(int index = -1)
    {
        // Names look like 1234_2.png; the -1 default gives 1234_-1.png.
        return Singleton<GameServerData>.Instance.gsLoginData.userId + "_" + index + ".png";
    }
    
    public  bool hasFile(string path)
    {

        return File.Exists(path);

    }

}
