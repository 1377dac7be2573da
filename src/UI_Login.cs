/*
 * Login screen. It offers WeChat, phone, tourist, local and token logins, and shows the app
 * version with the channel ID. Each network login raises a mask that blocks further presses.
 * Update drops the mask after max_lock_time seconds so the screen is not held forever. Success,
 * failure and the error path also remove it. Static helpers reach the registered instance through
 * UIManager.Instance.uiLogin. Event key 31102 reruns showLogic.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Login : ABS_UI, GzEventInterface {
    private GzEventSystem eventSystem = new GzEventSystem();
    public GameObject login_node;
    public GameObject btn_login_wx;
    public GameObject btn_local;
    public GameObject btn_tourist;
    public GameObject btn_phone;
    public GameObject btn_token;

    public Text txt_var;

    public GameObject login_mask;
    public GameObject effectGO;

    /// <summary>
    /// Seconds the login mask may stay up before Update removes it.
    /// </summary>
    public float max_lock_time = 10;

    /// <summary>
    /// Ticks of the last tourist login press, shared across instances because it is static.
    /// </summary>
    public static long login_time = 0;

    public float lockTime = 0;
    

    void Start() {
        if (!SYRODOR_SDK.IsIOS(true)) {
            AndroidGameManager.PreVerify();
        }
        
    }

    /// <summary>
    /// lockTime only grows while the mask is visible, and hideLoginMask resets it.
    /// </summary>
    void Update() {
        if (login_mask.activeSelf) {
            lockTime += Time.deltaTime;
            if (lockTime > max_lock_time) {
                Debug.LogError("解锁");
                hideLoginMask();   
            }
        }
    }

    /// <summary>
    /// The token button is hidden on every init.
    /// </summary>
    public override void init() {
        hideLoginMask();
        showVar();
        showLogic();
        btn_token.SetActive(false);
        login_node.SetActive(true);

        eventSystem.addEvent(31102, this);
    }

    public void showLoginNode() {
        login_node.SetActive(true);
    }
    /// <summary>
    /// All three login buttons are shown first. Under IOS_Examine only the tourist button stays,
    /// the effect is turned off, and the method returns before the announcement panel's fixPosition
    /// logic runs.
    /// </summary>
    public void showLogic() {

        btn_phone.gameObject.SetActive(true);
        //正向流程登陆界面微信和手机短信已籍游客按钮全部显示
        btn_login_wx.gameObject.SetActive(true);
        btn_tourist.SetActive(true);


        //IOS单机版本代码
        if (IOS_Examine.IsIOSExamine()) {
            Debug.LogError("为IOS版本");
            btn_login_wx.SetActive(false);
            btn_phone.SetActive(false);
            btn_tourist.SetActive(true);
            
            effectGO.SetActive(false);  

            UIManager.Instance.uiAnnoounce.closeUI();
            return;
        }

        //正向流程公告面板需要显示自适应位置
        UIManager.Instance.uiAnnoounce.closeUI();
        UIManager.Instance.uiAnnoounce.fixPosition.logic();
    }


    public void btnLogic_LoginWX() {
        showLoginMask();
        Singleton<GameTempData>.Instance.bindingWX(0);
        Debug.LogError("微信登录");
    }

    public void btnLogic_LoginMob() {
        showLoginMask();
        SYRODOR_SDK.RegisterPhone();
    }

    public void btnLogic_LoginTourist() {
        login_time = System.DateTime.Now.Ticks;
        
        showLoginMask();
        Debug.LogError("游客登录");
        UI_Mark.ShowMarkLogic();
        SendProtocolLogic.SendProtocol_TouristLogin();
    }

    /// <summary>
    /// Skips the mask and the server and goes straight to loginSuccess.
    /// </summary>
    public void btnLogin_LoginLocal() {
        Debug.LogError("单机登录");
        loginSuccess();
    }

    public void btnLogic_LoginToken() {
        LoginTokenLogic();
    }
    
    /// <summary>
    /// Static, so it can be called without a reference to the panel.
    /// </summary>
    public static void LoginTokenLogic() {
        Debug.LogError("Token登录");
        UI_Mark.ShowMarkLogic();
        SendProtocolLogic.SendProtocol_TokenLogin();
    }

    public void loginSuccess() {
        Debug.LogError("登录成功");
        // The mask is removed after loading starts.
        SingletonMono<MainProcess>.Instance.setStartLoading();
        hideLoginMask();
    }

    public void loginFail() {
        hideLoginMask();
    }

    /// <summary>
    /// Static error path: clears the mask, shows a failure tip and hides the UI_Mark overlay that
    /// the tourist and token logins raised.
    /// </summary>
    public static void LoginError() {
        hideLoginMask();
        Tips.ShowTips("登录失败，请稍后尝试。", 0);
        UI_Mark.HideMarkLogic();
    }

    public void showVar() {
        txt_var.text = Application.version + " : " + ABS_SYRODOR_TK.getChannelID();
    }

    /// <summary>
    /// Goes through UIManager.Instance.uiLogin, so static callers reach the live panel.
    /// </summary>
    public static void showLoginMask() {
        UIManager.Instance.uiLogin.login_mask.SetActive(true);
    }

    /// <summary>
    /// Resetting lockTime restarts the timeout for the next time the mask is shown.
    /// </summary>
    public static void hideLoginMask() {
        UIManager.Instance.uiLogin.login_mask.SetActive(false);
        UIManager.Instance.uiLogin.lockTime = 0;
    }


    public override void openUI() {
        base.openUI();
        hideLoginMask();
        showVar();
    }

    public void gzEventListener(int key, GzEventParam eventParam = null) {
        if (key == 31102) {
            Debug.LogError("重新显示");
            showLogic();
        }
    }
}
