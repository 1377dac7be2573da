/*
 * Keeps the registry of the game's UI panels and is found lazily as a scene singleton. Panels come
 * up in two phases. initAllUI empties allUI and runs initDefaultUI for the startup panels, which
 * ends with the login panel open. initOther later sets up the remaining panels once, guarded by
 * isInitAll. In both phases each panel gets init, is closed if isNeedInitHide says so (login
 * excepted), and is appended to allUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : ABS_UIManager
{
    public bool isInitAll = false;
    /// <summary>
    /// Deactivated in Start; null entries are skipped.
    /// </summary>
    public List<GameObject> hideList = new List<GameObject>();

    static UIManager instance;
    /// <summary>
    /// The result is cached after the first successful lookup. While no UIManager exists in the
    /// scene, each access searches again and returns null.
    /// </summary>
    public static UIManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(UIManager)) as UIManager;
            }
            return instance;
        }
    }

    public GameObject gzNode;

    public List<ABS_UI> allUI = new List<ABS_UI>();

   

    public UI_Loading uiLoading;
    public UI_Login uiLogin;
    public UI_ColumnFunction uiColumnFunction;
    public UI_Shop uiShop;
    public UI_Sub_Back_Btn uiSubBackBtn;
    public UI_ResearchShop uiResearchShop;

    public UI_Mark uiMark;
    
    public UI_Top uiTop;
    public UI_Rank uiRank;
    public UI_OffLine uiOffLine;
    public UI_Match uiMatch;
    
    public UI_Turntable uiTurntable;
    public UI_Quick uiQuick;
    public UI_Task uiTask;
    public UI_Share_Red uiShareRed;
    public UI_PickUpCash uiPickupCash;
    public UI_Share_Friend uiShareFriend;
    public UI_ShareAdMoney uiShareAdMoney;
    public UI_ShareAdMoneyDetail uiShareAdMoneyDetail;
    public UI_ThousandFunds uiThousandFunds;
    public UI_Setting uiSetting;
    public UI_Handbook uiHandbook;
    public UI_WinPhone uiWinPhone;
    public UI_ComboTopTurntable uiComboTopTurntable;
    public UI_OpenRed uiOpenRed;
    public UI_Stage_Reward uiStageReward;
    public UI_Guide uiGuide;
    public UI_Announce uiAnnoounce;
    public UI_Diamond uiDiamond;
    public UI_OpenBoxReward uiOpenBoxReward;
    public UI_Privacy uiPrivacy;

    public UI_PublicDialog uiPublicDialog;


    private void Start(){
        
        for (int i =0;i<hideList.Count;i++){
            if(hideList[i]!=null){
                hideList[i].gameObject.SetActive(false);
            }
        }
    }

    public void initAllUI(){
        Singleton<UI_Rect>.Instance.init();
        Singleton<UI_Rect>.Instance.hide();
        // Emptied first so that panels re-added by initDefaultUI are not listed twice.
        allUI.Clear();
        initDefaultUI();
    }

    public void initDefaultUI(){
        List<ABS_UI> defaultUiList = new List<ABS_UI>();
        defaultUiList.Add(uiPrivacy);
        defaultUiList.Add(uiLoading);
        defaultUiList.Add(uiLogin);
        defaultUiList.Add(uiMark);
        defaultUiList.Add(uiColumnFunction);

        // 初始化置顶公告
        defaultUiList.Add(uiPublicDialog);
        for(int i =0;i< defaultUiList.Count;i++)
        {
            defaultUiList[i].init();
            // Login is exempt from the hide step and is opened explicitly after the loop.
            if(defaultUiList[i]!=uiLogin&&defaultUiList[i].isNeedInitHide())
            {
                defaultUiList[i].closeUI();
            }
            allUI.Add(defaultUiList[i]);
        }
        // Runs after the loop, so uiColumnFunction has already had init called.
        uiColumnFunction.reInitOfIOS();
        this.uiLogin.openUI();
        Singleton<StaPanel>.Instance.GetComponent<GzUguiPositionFix>().logic();
        // If the privacy panel was closed in the loop, it is shown again over login only when
        // SYRODOR_Drive.NeedShowPrivacy returns true.
        if (SYRODOR_Drive.NeedShowPrivacy())
        {
            uiPrivacy.show(true);
        }



    }


    public void initOther(){
        // Runs at most once. Later calls return at once, even after initAllUI has emptied allUI.
        if(isInitAll){
            return;
        }
        isInitAll=true;

        List<ABS_UI> otherUiList = new List<ABS_UI>();
        otherUiList.Add(uiShop);
        otherUiList.Add(uiSubBackBtn);
        otherUiList.Add(uiResearchShop);
        otherUiList.Add(uiTop);

        
        otherUiList.Add(uiRank);
        otherUiList.Add(uiOffLine);
        otherUiList.Add(uiMatch);
        otherUiList.Add(uiTurntable);
        otherUiList.Add(uiQuick);
        otherUiList.Add(uiTask);
        
        otherUiList.Add(uiShareRed);
        otherUiList.Add(uiPickupCash);
        otherUiList.Add(uiShareFriend);

        otherUiList.Add(uiShareAdMoney);
        otherUiList.Add(uiShareAdMoneyDetail);
        otherUiList.Add(uiThousandFunds);

        otherUiList.Add(uiSetting);
        otherUiList.Add(uiHandbook);

        otherUiList.Add(uiWinPhone);

        otherUiList.Add(uiComboTopTurntable);
        otherUiList.Add(uiOpenRed);

        otherUiList.Add(uiStageReward);
        otherUiList.Add(uiGuide);
        otherUiList.Add(uiAnnoounce);
        otherUiList.Add(uiDiamond);
        otherUiList.Add(uiOpenBoxReward);
       
        // Here reInitOfIOS runs before the other panels are set up; in initDefaultUI it runs after
        // that loop.
        uiColumnFunction.reInitOfIOS();

        

        //初始化其他UI
        for (int i =0;i<otherUiList.Count;i++){
            otherUiList[i].init();
            // uiLogin is not in this list, so the login check never matches here. Each panel is
            // closed only when isNeedInitHide is true.
            if(otherUiList[i]!=uiLogin&&otherUiList[i].isNeedInitHide()){
            otherUiList[i].closeUI();
            }
            allUI.Add(otherUiList[i]);
        }
        
        
    }

    public static void HideSubUI(){
        Instance.uiSubBackBtn.closeUI();
    }
    public static void ShowSubUI(){
        Instance.uiSubBackBtn.openUI();
    }


    /// <summary>
    /// Passes true as the third openUI argument, then shows the shared sub back button.
    /// </summary>
    public  void  openUIAndSubBtn(ABS_UI ui, bool setClickLogic = true){
        openUI(ui,setClickLogic,true);
        ShowSubUI();
    }
    public void backUIToLogin(){
        // Makes one closeUI(null, true, true) call per entry uiList held when the loop began; the
        // index only counts calls and picks no panel. For example, three open panels give three
        // calls.
        for(int i =uiList.Count-1;i>=0;i--){
            closeUI(null,true,true);
        }
        uiTop.closeUI();
        uiLogin.openUI();

        uiAnnoounce.stopShow();
    }

    public void startWaitOfADOver(string extraValue)
    {
        // The coroutine runs on this component, so disabling or destroying the UIManager stops it
        // before the callback fires.
        StartCoroutine(waitAD(extraValue));
    }

    IEnumerator waitAD(string extraValue)
    {
        yield return new WaitForSeconds(Singleton<GzAdDebug>.Instance.WAIT_TIME);

        // Once the GzAdDebug wait time has elapsed, the reward-ad success path runs with the same
        // extraValue.
        GameAD.ShowRewardAD_SuccessCallBackOfWait(extraValue);
        
    }
}
