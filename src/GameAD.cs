/*
 * Drives rewarded ads through the static rewardParam. ShowRewardAD stores the request there,
 * reports it, checks the cooldown for its type and asks the SDK to play. On success,
 * ShowRewardAD_SuccessCallBackOfWait reads that same parameter to report the view, pay bonus
 * currency, hand the reward to the matching UI and register the cooldown. ReLoadADReward prepares
 * the next ad by creating a new server parameter and passing its key to the Android layer. A
 * second ShowRewardAD before completion replaces the stored parameter.
 */
using DG.Tweening;
using UnityEngine;

public class GameAD
{
    /// <summary>
    /// ShowRewardAD sets this and the success path reads it, so that path relies on ShowRewardAD
    /// having run first.
    /// </summary>
    public static AD_Param rewardParam;

    public static void ShowRewardAD_SuccessCallBack(string extraValue)
    {
        UIManager.Instance.startWaitOfADOver(extraValue);
    }

    public static void ShowRewardAD_SuccessCallBackOfWait(string extraValue)
    {
        // Each GzAdDebug.setStep call that returns true ends the method at that point and skips
        // every later step, so the numbered checks split the reward path into stages.
        if (Singleton<GzAdDebug>.Instance.setStep(1))
        {
            return;
        }
        Debug.LogError("ShowRewardAD_SuccessCallBack 广告播放成功 播放原因" + rewardParam.ad_show_type);
        // The look-ad protocol is skipped while the test flag is on, but the UUID update below is
        // sent either way.
        if (!GzTest.TEST_NOT_SEND_AD_COUNT)
        {
            SendProtocolLogic.SendProtocol_LookAD();
        }
        
        SendProtocolLogic.SendProtocol_UpdateADUUID();


        SYRODOR_SDK.DebugLog("视频返回");

        if (Singleton<GzAdDebug>.Instance.setStep(2)) { return; }
        Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_AD);
        ABS_AD_UI ui = null;
        // Marks the end on the same parameter whose start ShowRewardAD marked, then reads its
        // total time, which scales the bonus below.
        rewardParam.setEndAD();
        int adTime = rewardParam.getADAllTime();

        if (Singleton<GzAdDebug>.Instance.setStep(3)) { return; }
        // The bonus is the current column's per-unit production string combined with adTime
        // through StringMath.Mult, added to the current stage's currency.
        string str = ColumnManager.Instance().getCurColumnSystem().getCurProduceOfSecOfMinOne();
        var moveTo = StringMath.Mult(str, adTime.ToString());
        CurrencySystem.Instance().addCurStageCurrency(moveTo);

        Debug.Log("广告差值时间"+adTime+" 秒产值 "+str+"总额外获得"+moveTo);

        if (Singleton<GzAdDebug>.Instance.setStep(4)) { return; }
        // Chooses the UI that receives the reward from the ad type; several types share one
        // receiver, and the boss receiver is cleared while GzTest.NOT_BOSS_LOGIC is on.
        switch (rewardParam.ad_show_type)
        {
            case AD_ShowType.AD_TURN_ADD_COUNT:
            case AD_ShowType.AD_TURN_MULTIPLE:
                ui = UIManager.Instance.uiTurntable;
                break;
            case AD_ShowType.AD_T_OFF_LINE:
                ui = UIManager.Instance.uiOffLine;
                break;
            case AD_ShowType.AD_T_RESEARCH:
                ui = UIManager.Instance.uiResearchShop;
                break;
            case AD_ShowType.AD_T_BOSS:
                ui = SingletonMono<ViewBattleManager>.Instance.uiBattleBoss;
                if (GzTest.NOT_BOSS_LOGIC)
                {
                    ui = null;
                }
                break;
            case AD_ShowType.AD_T_BUY_ANIMAL:
                ui = ViewColumnSystem.Instance();
                break;
            case AD_ShowType.AD_T_DOUBLE_LV:
            case AD_ShowType.AD_T_SAVE_OLD:
            case AD_ShowType.AD_T_EGG_GET:
                ui = ViewColumnSystem.Instance();
                break;
            case AD_ShowType.AD_T_QUICK:
                ui = UIManager.Instance.uiQuick;
                break;
            case AD_ShowType.AD_T_WIN_PHONE_SIGN:
            case AD_ShowType.AD_T_WIN_PHONE_TURN:
                ui = UIManager.Instance.uiWinPhone;
                break;
            case AD_ShowType.AD_T_SHARE_RED:
                ui = UIManager.Instance.uiShareRed;
                break;
            case AD_ShowType.AD_T_OPEN_RED:
                ui = UIManager.Instance.uiOpenRed;
                break;
            case AD_ShowType.AD_T_GET_ACTIVE_REWARD:
                ui = UIManager.Instance.uiTask;
                break;

            case AD_ShowType.AD_T_SIGN:
            case AD_ShowType.AD_T_PICKUP:
                ui = UIManager.Instance.uiPickupCash;
                break;
            case AD_ShowType.AD_T_MATCH_RANK_REWARD:
                ui = UIManager.Instance.uiMatch.ui_getMatchReward;
                break;
            case AD_ShowType.AD_LUCKY_BOX:
                ui = UIManager.Instance.uiOpenBoxReward;
                break;
            case AD_ShowType.AD_T_RESEARCH_COIN:
                ui = UIManager.Instance.uiResearchShop;
                break;
            case AD_ShowType.AD_T_BOX:
                ui = ViewColumnSystem.Instance();
                break;
        }

        // A type missing from the switch leaves ui null, which only logs an error and shows a
        // debug tip; the cooldown and reporting steps below still run.
        if (ui != null)
        {
            ui.adReward(rewardParam);
        }
        else
        {
            Debug.LogError("没有捕捉的奖励广告完成事件"+rewardParam.ad_show_type);
            UI_Tips.ShowDebugTips("没有捕捉的奖励广告完成事件" + rewardParam.ad_show_type);
        }

        if (Singleton<GzAdDebug>.Instance.setStep(30)) { return; }
        // A type rewarded for the first time gets a new cooldown item registered here, so
        // ShowRewardAD finds it on the next request and enforces the wait.
        LookAdCDTimeItem item = LookAdCDTimeSystem.instance.GetLookAdCDTimeItemOfTyoe(rewardParam.ad_show_type);

        if (item == null)
        {
            item = new LookAdCDTimeItem();
            item.AD_param_type = rewardParam.ad_show_type;
            LookAdCDTimeSystem.instance.AddLoigc(item);
        }
        if (Singleton<GzAdDebug>.Instance.setStep(31)) { return; }
        item.SetIsAdTimeOverSta();

        if (Singleton<GzAdDebug>.Instance.setStep(32)) { return; }
        GzTK.EventOfAD_RewardOver(rewardParam.ad_show_type);

        if (Singleton<GzAdDebug>.Instance.setStep(33)) { return; }
        GzEventManager.Instance().triggerEvent(GzEvenType.ADDailyTask, null);

        Singleton<GameADCount>.Instance.allADCount++;

        if (Singleton<GzAdDebug>.Instance.setStep(34)) { return; }
        HZ_Logic.sendAD(rewardParam.ad_show_type, 3);
        if (Singleton<GzAdDebug>.Instance.setStep(35)) { return; }
        // Pairs with the OnChargeRequest that ShowRewardAD sends only when getLastNoLook returns
        // an entry.
        ABS_SYRODOR_TK.OnChargeSuccess(ABS_SYRODOR_TK.getAD_OnlyID());
    }

    /// <summary>
    /// Creates a fresh server ad parameter, records it in noLookList, and passes the user ID and
    /// its key to the Android ad setup; each call adds one entry.
    /// </summary>
    public static void ReLoadADReward()
    {
        AD_To_Server_Param param = Singleton<GameServerData>.Instance.getNewADExtraParam();
        Singleton<AD_To_Server_Manager>.Instance.addInit(param);
        AndroidGameManager.initAdLoigc(Singleton<GameServerData>.Instance.gsLoginData.userId,param.key);
    }

    /// <summary>
    /// 初始化的时候做的广告显示
    /// </summary>
    public static void LoadADOfInit()
    {
        ReLoadADReward();

        if (SYRODOR_SDK.IsIOS(false))
        {
            
            Singleton<AD_IOS_SYRODOR>.Instance.LoadExpressFeedAd();

            Singleton<AD_IOS_SYRODOR>.Instance.LoadExpressBannerAd();
        }
    }

    public static void ShowRewardAD(AD_Param param,bool quick=false, bool isNeedPd = false)
	{
        param.setStartAD();
        rewardParam = param;
		Debug.LogError("显示广告");



        // A charge request is opened only once getLastNoLook finds a parameter created through
        // addInit.
        if (Singleton<AD_To_Server_Manager>.Instance.getLastNoLook() != null)
        {
            ABS_SYRODOR_TK.OnChargeRequest(ABS_SYRODOR_TK.createAD_OnlyID(), rewardParam.ad_show_type.ToString(), 1, "CNY", 1, "");
        }

        Debug.LogError("=======topon 广告 开始执行了=======");
        // Codes 1 and 2 are reported before the cooldown check, so they are sent even when the tip
        // below blocks the ad.
        HZ_Logic.sendAD(param.ad_show_type, 1);
        HZ_Logic.sendAD(param.ad_show_type, 2);
        Debug.LogError("=======topon 广告 开始执行了====11111111===");
        // Cooldown rule: with no item for this type the ad is shown; with an item it is shown only
        // once IsAdCDTimeOver is true, otherwise a tip gives the remaining time truncated to an
        // int, e.g. 12.7 becomes 12.
        if (LookAdCDTimeSystem.GetInstance().GetLookAdCDTimeItemOfTyoe(rewardParam.ad_show_type) == null)
        {
            Debug.LogError("=======topon 广告 开始执行了====2222222===");
            AD_CSJ.Instance().showRewardAd(isNeedPd);
        }
        else
        {
            Debug.LogError("=======topon 广告 开始执行了====333333===");
            if (LookAdCDTimeSystem.GetInstance().GetLookAdCDTimeItemOfTyoe(rewardParam.ad_show_type).IsAdCDTimeOver())
            {
                AD_CSJ.Instance().showRewardAd(isNeedPd);
            }
            else
            {
                UI_Tips.ShowTips("广告冷却还剩" + ((int)LookAdCDTimeSystem.GetInstance().GetLookAdCDTimeItemOfTyoe(rewardParam.ad_show_type).GetLastTime()).ToString() + "s,请稍后重试");
            }
        }
    }
}
