/*
 * Stage red packet popup. ShowOpenRed does nothing during iOS review and sends boss stages to the
 * stage reward screen. Other stages go through ShowOpenRedUI, which reads the sub item's
 * reward_cash, wraps it as a RedPacket reward and calls show. The packet is granted by
 * getRedReward: directly for stage 1 when FIRST_RED_SHOW_AD is false, and otherwise after the
 * reward ad callback. Once show has run, closeUI advances the battle to the next stage.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打开红包界面
/// </summary>
public class UI_OpenRed : ABS_UI, ABS_AD_UI {
    #region 表示红包的属性
    private GzEventSystem eventSystem = new GzEventSystem();
    public ABS_Delay_Show delayShow; //用于延迟显示
    public int stageID = 1;
    public int stageSubID = 1;
    /// <summary>
    /// Integer amount that is displayed divided by 100, so 150 shows as "1.5".
    /// </summary>
    public int red_value = 0;
    public string str_red_value = "";

    public GameObject mainNode;
    public GameObject rewardValue;
    public Text txt_rewardValue;

    public GameObject mask_ad_txt;//这张图片表示屏蔽看广告可以得到红包的文字
    public Text txt_getRedValue;

    public GameObject ui_sub_close_tips;
    #endregion
    public override void init() {
        rewardValue.SetActive(false);
    }

    /// <summary>
    /// show sets this to true, and while it is true every closeUI calls battleOverWinNextStage.
    /// </summary>
    public bool runCloseLogic = false; //当关闭时执行逻辑

    /// <summary>
    /// Static, so it is shared by every instance. When false, stage 1 hides the ad wording, and
    /// opening the packet grants it without an ad.
    /// </summary>
    public static bool FIRST_RED_SHOW_AD = true;//玩家第一个红包界面不显示广告字样 用 true 和 false指定

    public void show(RewardItem value) {
        // A null reward returns before runCloseLogic or openUI are touched, so nothing is shown.
        if (value == null) {
            return;
        }

        runCloseLogic = true;
        rewardValue.SetActive(false);
        red_value = value.getRewardValueOfInt();
        str_red_value = (red_value / 100f).ToString();
        txt_rewardValue.text = str_red_value + "元";
        delayShow.delayShow();

        // 判断是否是第一个红包关卡
        if (stageID == 1 && !FIRST_RED_SHOW_AD) {
            mask_ad_txt.SetActive(true);
        } else {
            // With ads on, stage 1 shows the amount of the stage's last sub item; any other stage
            // clears the text.
            if (stageID == 1) {
                refreshRedValueWord();
            } else {
                txt_getRedValue.text = "";
            }
            mask_ad_txt.SetActive(false);
            AndroidGameManager.ShowBanner();
        }

		
		openUI();
	}

	public static void ShowOpenRed(int _stageID, bool isBoss, int _stageSubID)
	{
		if (IOS_Examine.IsIOSExamine()) {
			return;
		}
		// Only the boss branch shows the banner here; the normal branch gets its banner inside
		// show.
		if (isBoss) {
			UIManager.Instance.uiStageReward.show(_stageID, _stageSubID);
			AndroidGameManager.ShowBanner();
		} else {
			ShowOpenRedUI(_stageID, _stageSubID);
		}
    }

    public static void ShowOpenRedUI(int _stageID,int _stageSubID) {
        // stageID and stageSubID are written before show, so show, getRedReward and
        // refreshRedValueWord all read this stage.
        UIManager.Instance.uiOpenRed.stageID = _stageID;
        UIManager.Instance.uiOpenRed.stageSubID = _stageSubID;
        StageSubItem sei = StageManager.Instance().getDefaultStageSystem().getStageItem(_stageID).getItemOfKey(_stageSubID);
        RewardItem reward = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, CurrencyType.RedPacket, sei.reward_cash);
        UIManager.Instance.uiOpenRed.show(reward);
    }


    public override void openUI()
    {
        ui_sub_close_tips.SetActive(false);
        base.openUI();
        mainNode.SetActive(true);
    }

    public void btn_close() {
		// The close button only opens a confirm tips panel; the screen actually closes through
		// btn_closeOfTipsLogic.
		ui_sub_close_tips.SetActive(true);
        AndroidGameManager.closeBannerAd();
    }

    /// <summary>
    /// 这里是打开红包逻辑
    /// </summary>
    public void btn_openRed() {
		// Same condition as in show, so a stage 1 packet with the ad wording hidden opens without
		// an ad.
		if (stageID == 1 && !FIRST_RED_SHOW_AD) {
            getRedReward();
            return;
        }

        // 📣  这里打开广告领取红包
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, true)) {
            // The packet is granted later, in adReward, once the ad reports AD_T_OPEN_RED.
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_OPEN_RED, 0), false, true);
        }
    }

    //广告回调
    public void adReward(AD_Param param)
    {
        AD_ShowType st = param.ad_show_type;
        if (st  == AD_ShowType.AD_T_OPEN_RED) {
            getRedReward();
        }
    }

    public void getRedReward() {
        ui_sub_close_tips.SetActive(false);
        mainNode.SetActive(false);
        rewardValue.SetActive(true);
        // The whole red_value is added as a string, and the stage and sub stage are then reported
        // to the server.
        CurrencySystem.Instance().addValueOfIgnoreCurrencyType(CurrencyType.RedPacket, red_value.ToString());
        UI_Tips.ShowTips("恭喜获得" + str_red_value + "元红包");
        SendProtocolLogic.SendProtocol_GetBattleRedReward(stageID,stageSubID);
    }

    public void adOver()
    {

    }

    public void refreshRedValueWord() {
        // Uses the stage's last sub item, not stageSubID.
        StageSubItem sei = StageManager.Instance().getDefaultStageSystem().getStageItem(stageID).getLastItem();
        RewardItem reward = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, CurrencyType.RedPacket, sei.reward_cash);
        txt_getRedValue.text = "恭喜获得" + reward.getShowRMB() + "元红包";
    }

    //专用于隐藏提示
    public void btn_closeOfTipsLogic() {
        ui_sub_close_tips.SetActive(false);
        closeUI();
        AndroidGameManager.closeBannerAd();
    }

    public override void closeUI()
    {
        base.closeUI();
        if (runCloseLogic) {
            SingletonMono<ViewBattleManager>.Instance.battleOverWinNextStage();
        }
    }
    
}
