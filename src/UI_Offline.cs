/*
 * Offline earnings popup. showLogic takes the seconds spent away and, above GameConfig's
 * threshold, caps them at the configured maximum. It multiplies the current column's per-second
 * production by those seconds into defaultProduce, picks coin or match icons by mode, and shows
 * the popup with a banner. At or below the threshold it returns false and runs the share-ad check
 * at once. There are three claim paths: plain (1x), diamonds (5 diamonds for 2x), and a reward ad
 * whose adReward callback pays 3x. Each path passes the amount to UI_OffLineGetReward, and closing
 * the popup runs the share-ad check, which fires at most once per showLogic call.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_OffLine : ABS_UI, ABS_AD_UI {
    public Image img_currency_type_big;
    public Image img_currency_type_small;
    public Text txt_get_currency_value;
    public StageModeType showType = StageModeType.SMT_DEFAULT;
    public int time;
    private int max_off_line_time = 3 * (60 * 60);
    /// <summary>
    /// When set true, the next Update clears it and runs showLogic once with the time and showType
    /// fields.
    /// </summary>
    public bool test_show = false;
    public string defaultProduce;
    public GameObject btn_defaultGet;//默认获得
    public GameObject btn_adGet;//看视频获得
    public GameObject mainBG;
    public UI_OffLineGetReward uiReward;
    public bool needShowADShare = false;


    void Start()
	{
	}

	public override void init() {
        // When the no-ad flag is on, the plain claim button is shown and the ad button hidden;
        // otherwise the reverse.
        if (GzDebug.Flag_NoAD()) {
            btn_defaultGet.SetActive(true);
            btn_adGet.SetActive(false);
        } else {
            btn_adGet.SetActive(true);
            btn_defaultGet.SetActive(false);
        }
        gameObject.SetActive(false);
        uiReward.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
        if (test_show) {
            test_show = false;
            test_showLogic();
        }
    }

    // 默认获得
    public void btn_DefaultGet()
    {
		// defaultProduce is the single amount worked out by the last successful showLogic.
		CurrencySystem.Instance().addCurStageCurrency(defaultProduce); //有限的给货币，有满的就不给了
		uiReward.show(CurrencySystem.Instance().getCurStageCurrencyType(),defaultProduce);
    }

    // 钻石双倍领取
    public void btn_DiamondGet()
    {
        if (CurrencySystem.Instance().hasDiamond(5)) {
            CurrencySystem.Instance().subDiamondCurrency(5);
            // Doubling adds the string to itself, so "1500" becomes "3000". Only this claim path
            // sends the offline income protocol.
            string get = StringMath.Add(defaultProduce, defaultProduce);
            CurrencySystem.Instance().addCurStageCurrency(get);
            uiReward.show(CurrencySystem.Instance().getCurStageCurrencyType(), get);
            SendProtocolLogic.SendProtocol_OffLineincome();//发送离线信息
        } else {
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.DIAMOND_NO_ENOUGH);
        }
    }

    //广告双倍获得
    public void btn_AdGet()
    {
		// The ad starts only when a reward ad is ready, and nothing is paid here. The payout comes
		// later through adReward with AD_T_OFF_LINE.
		if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, false)) {
            AndroidGameManager.closeBannerAd();
            GameAD.ShowRewardAD(AD_Param.GetOffLineCoinParam(null), false, false);
        }
    }

    //埋点测试
    public void test_showLogic() {
        showLogic(time,showType);
    }

    /// <summary>
    /// 返回是否成功离线
    /// </summary>
    /// <param name="sec_time">离线时间 单位s</param>
    /// <param name="_smt">当前的离线类型</param>
    public bool showLogic(int sec_time,StageModeType _smt,bool showShareADMoney = false) {
        // This flag is stored on every call, so a later close or a short absence can still open
        // the share-ad screen.
        needShowADShare = showShareADMoney;
		bool returnOk = false;
        mainBG.gameObject.SetActive(true);
        showType = _smt;
        StringBuffer stf = new StringBuffer();
        stf.append("离线 ");
        stf.append("离线时间" + sec_time);
        // Example: with a maximum of 10800 and sec_time 20000, sec_time becomes 10800, and a
        // per-second production of "5" gives defaultProduce "54000".
        if (sec_time>GameConfig.GetOffLineLogicSec()) {
            if (sec_time>GameConfig.GetMaxOffLineTimeOfSec()) {
                sec_time = GameConfig.GetMaxOffLineTimeOfSec();
            }
            // 这里是直接离线数据的
            string curSecProduce = ColumnManager.Instance().getCurColumnSystem().getCurProduceOfSecOfMinOne();
            stf.append("当前模式" + showType);
            stf.append("当前模式秒产值 " + curSecProduce);
            defaultProduce = StringMath.Mult(curSecProduce,sec_time.ToString());
            string showStr = StringMath.getShowString(defaultProduce);

            stf.append("单倍产出为"+defaultProduce+ " 显示为 "+showStr);
            txt_get_currency_value.text = showStr;
            // Only SMT_DEFAULT gets coin icons; every other mode gets the match icons.
            if (showType == StageModeType.SMT_DEFAULT) {
                img_currency_type_big.sprite = UtilOfPrefab.GetSprite("public/reward_little_coin");
                img_currency_type_small.sprite = UtilOfPrefab.GetSprite("public/icon_currency_coin_small");
				ABS_SYRODOR_TK.TKEvent("TK_UI_SHOW_OF_OFF_LINE_DEFAULT");
			} else {
                img_currency_type_big.sprite = UtilOfPrefab.GetSprite("public/icon_match");
                img_currency_type_small.sprite = UtilOfPrefab.GetSprite("public/icon_currency_match_small");
				ABS_SYRODOR_TK.TKEvent("TK_UI_SHOW_OF_OFF_LINE_MATCH");
			}
			ABS_SYRODOR_TK.TKEvent("TK_UI_SHOW_OF_OFF_LINE");
            gameObject.SetActive(true);
            AndroidGameManager.ShowBanner();
			returnOk = true; 
        } else {
            // No popup is shown in this branch, so the share-ad check runs now instead of when the
            // popup closes.
            stf.append("小于1分钟 不触发离线");
            returnOk = false;
			showADShareLogic();
        }
        return returnOk;
    }

    /// <summary>
    /// 广告奖励回调
    /// </summary>
    /// <param name="param"></param>
    public void adReward(AD_Param param)
    {
        AD_ShowType st = param.ad_show_type;
        if (st == AD_ShowType.AD_T_OFF_LINE) {
            // The ad reward is three times the single amount, so "1000" becomes "3000".
            string get = StringMath.Mult( defaultProduce,"3");
            CurrencySystem.Instance().addCurStageCurrency(get); //有限的给货币，有满的就不给了
            uiReward.show(CurrencySystem.Instance().getCurStageCurrencyType(),get);
            AndroidGameManager.ShowBanner();
        }
    }

    public void adOver()
    {
        
    }

    //是否显示分享广告
    public void showADShareLogic() {
        // The flag is cleared before the level and iOS checks, so if those fail the screen is not
        // tried again until showLogic sets the flag once more.
        if (needShowADShare) {
            needShowADShare = false;
            // Needs the highest reached level to be above 4, that is 5 or more.
            if (Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv > 4) {
                if (IOS_Examine.NotIOSExamine())
                {
                    UIManager.Instance.openUI(UIManager.Instance.uiShareAdMoney);
                }
            }
        }
    }

    public override void closeUI()
    {
        base.closeUI();
        // Closing the popup runs the deferred share-ad check.
        showADShareLogic();
    }
}
