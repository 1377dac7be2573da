/*
 * Consent panel with two sub-panels, one for the service terms and one for the privacy policy. In
 * first-show mode, show(true) displays the cancel and first-OK buttons; closing a sub-panel
 * returns to the main panel, and only first-OK closes the panel and saves consent through
 * SYRODOR_Drive.SavePrivacy. In the other mode, closing either sub-panel closes the whole UI.
 * showPrivacy and showServer use that mode to open straight onto one sub-panel.
 */
using UnityEngine;

public class UI_Privacy : ABS_UI
{
    public GameObject server_node;

    public GameObject privacy_node;

    public GameObject btn_ok_first;
    public GameObject btn_ok_close;
    public GameObject btn_cancel;

    public GameObject contentServerNode;
    public GameObject contentPrivacyNode;

    public bool isFirstShow = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void init()
    {
        server_node.SetActive(false);
        privacy_node.SetActive(false);
    }

    public void btn_OK_Of_First() 
    {
        closeUI();

        SYRODOR_Drive.SavePrivacy();
    }

    public void btn_OK_Of_Close()
    {
        closeUI();
    }

    public void btn_No()
    {
        // Cancel only shows a tip; the panel stays open.
        UI_Tips.ShowTips("需要先同意隐私政策以及服务协议才能进入游戏");
    }

    //打开服务条款
    public void btn_show_server()
    {
        server_node.SetActive(true);
    }

    //打开隐私政策
    public void btn_show_privacy()
    {
        // The privacy content scrolls back to the top before it appears; the service content is
        // reset on close and in showServer instead.
        contentPrivacyNode.transform.localPosition = new Vector3(0, 0, 0);

        privacy_node.SetActive(true);
    }

    //服务条款关闭按按钮
    public void btn_ok_of_server() 
    {
        contentServerNode.transform.localPosition = new Vector3(0, 0, 0);

        server_node.SetActive(false);

        if (!isFirstShow)
        {
            closeUI();
        }
    }

    //隐私政策关闭按钮
    public void btn_ok_of_privacy() 
    {
        privacy_node.SetActive(false);
        if (!isFirstShow)
        {
            closeUI();
        }
    }

    public void show(bool _isFirstShow) 
    {
        isFirstShow = _isFirstShow;

        server_node.SetActive(false);
        privacy_node.SetActive(false);

        if (isFirstShow)
        {
            btn_cancel.SetActive(true);
            btn_ok_first.SetActive(true);
            btn_ok_close.SetActive(false);
        }
        else 
        {
            btn_cancel.SetActive(false);
            btn_ok_first.SetActive(false);
            btn_ok_close.SetActive(true);
        }

        openUI();
    }

    public void showPrivacy() 
    {
        // Set before opening so that closing the policy closes the whole UI; the buttons set by an
        // earlier show call stay as they were.
        isFirstShow = false;

        openUI();

        btn_show_privacy();
    }

    public void showServer() 
    {
        openUI();

        isFirstShow = false;
        contentServerNode.transform.localPosition = new Vector3(0, 0, 0);
        btn_show_server();
    }
}
