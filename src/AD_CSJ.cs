/*
 * Gates rewarded videos on a daily count and a readiness check, then shows them and pays the
 * reward once a view ends. showRewardAd mutes game audio, and AD_RewardLogic turns it back on, so
 * the two calls bracket every view. When GzDebug.NOT_AD is set, showRewardAd skips the video and
 * runs AD_RewardLogic at once. AD_RewardLogic moves the newest unwatched server record to watched,
 * pays through GameAD, then queues a fresh record for the next view.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

public class AD_CSJ
{
    public static AD_Sta_Item curShowRewardAD=null;

    #region Inst
    private static AD_CSJ instance;
    /// <summary>
    /// Builds the single instance lazily on first call and returns that same object after that.
    /// </summary>
    public static AD_CSJ Instance()
    {
        if (instance == null)
        {
            instance = new AD_CSJ();
        }
        return instance;
    }
    #endregion
    //初始化广告
    public void initAD() {
            GameAD.ReLoadADReward();//加载激励视频
    }
    public void create()
    {
    }

    //判断是否有广告可看
    public bool isPrepareRewardAD(GzAdEventSta adEventSta, bool showTips = true, bool isNeedShow = false)
    {
        ReturnData rd = isPrepareRewardADLogic(showTips, isNeedShow);
        // The failure code reaches the event object only when one is given and the check failed.
        // On success, adEventSta is left as it was.
        if (adEventSta != null && rd.isFail())
        {
            adEventSta.setIsFail(rd);
        }
        return rd.isSuccess();
    }

    //判断是否有广告可看
    public bool isPrepareRewardADOfTest(bool showTips = true, bool isNeedShow = false)
    {
        // Gives the same yes or no result as isPrepareRewardAD, but reports no failure code to any
        // event object.
        return isPrepareRewardADLogic(showTips, isNeedShow, false).isSuccess();
    }

    private ReturnData isPrepareRewardADLogic(bool showTips = true, bool isNeedShow = false, bool triggerEvent = true)
    {
        ReturnData rd = new ReturnData();
        rd.setSuccess();
        // The daily cap is checked before readiness. For example, with a cap of 10 and 10 views
        // counted, this returns code 1000 without asking the ad SDK.
        if (Singleton<GameADCount>.Instance.allADCount >= GameConfig.GetOneDayMaxShowRewardCount())
        {
            if (showTips)
            {
                UI_Tips.ShowTips(Singleton<GameWord>.Instance.AD_COUNT_OUT);
            }
            return rd.setFAIL(1000);
        }

        bool flag = AndroidGameManager.canShowVideo(isNeedShow);
        // In test mode, the real readiness result is replaced by one of two test flags, picked by
        // isNeedShow.
        if (GzTest.TEST_AD_FLAG)
        {
            if (isNeedShow)
            {
                flag = GzTest.TEST_AD_PRAPARE_OF_CSJ;
            }
            else
            {
                flag = GzTest.TEST_AD_PRAPARE_OF_OTHER;
            }
        }
        if (!flag)
        {
            if (showTips)
            {
                UI_Tips.ShowTips(Singleton<GameWord>.Instance.AD_NOT_PREPARE);
            }
            // Code 1001 marks an ad that is not ready, apart from 1000 for the daily cap.
            rd.setFAIL(1001);
            return rd;
        }
        else { rd.setSuccess(); }
        return rd;
    }
    /// <summary>
    /// 加载激励视频广告
    /// </summary>

    public void loadAD_Reward()
    {
        Debug.LogError("调用加载奖励视频 ");
        GzIOSLogic.IOS_Logic_1(1);
    }
    public void showRewardAd( bool isNeedPd)
    {
        Debug.LogError("=======topon 广告 开始执行了==1111111=====");
        // Audio stays off until AD_RewardLogic turns it back on.
        GzSound.setPlayAudio(false);
        if (GzDebug.NOT_AD)
        {
            AD_RewardLogic();
            return;
        }
        Debug.LogError("=======topon 广告 开始执行了====22222222===");
        AndroidGameManager.showVideo(isNeedPd);
    }
    public void ShowNativeNannerAd() {
    }
    public void ShowExpressBannerAd()
    {
        AndroidGameManager.showInfoAd(600);
    }
    /// <summary>
    /// 关闭广告
    /// </summary>
    public void destroyExpressBannerAD() {
        AndroidGameManager.closeInfoAd();
    }


    public static AD_To_Server_Param AD_RewardLogic()
    {
        Debug.LogError("topon=========AD_RewardLogic==111111111111");
        GzSound.setPlayAudio(true);
        Debug.LogError("topon=========AD_RewardLogic==22222222222");
        AD_To_Server_Param param = null;
        param = Singleton<AD_To_Server_Manager>.Instance.getLastNoLook();
        Debug.LogError("topon=========AD_RewardLogic==3333333");
        Debug.LogError("topon=========AD_RewardLogic==6666666");
        // If no unwatched record exists, nothing is marked and the reward gets an empty key.
        if (param != null)
        {
            param.isLook = true;
            Singleton<AD_To_Server_Manager>.Instance.addLook(param);
        }
            Debug.LogError("topon=========AD_RewardLogic==7777777777");
            Debug.LogError("topon=========AD_RewardLogic==88888888");
        // On iOS the key is always empty, even when a record was marked above.
        if (SYRODOR_SDK.IsIOS(true))//此处处理IOS 里面不结算
        {
            Debug.LogError("topon=========AD_RewardLogic==12010110100");
            Debug.LogError("topon=========AD_RewardLogic==99999999999");
            GameAD.ShowRewardAD_SuccessCallBack("");
        }
        else {
                GameAD.ShowRewardAD_SuccessCallBack(param != null ? param.key : "");
        }
        Debug.LogError("topon=========AD_RewardLogic==131313131313131313");
        // The returned param is the new record registered here, not the one just marked as
        // watched.
        param = Singleton<GameServerData>.Instance.getNewADExtraParam();
        Debug.LogError("topon=========AD_RewardLogic==141414141414");
        Singleton<AD_To_Server_Manager>.Instance.addInit(param);
        Debug.LogError("topon=========AD_RewardLogic==1515151515151515");
        return param;
    }

}

public class AD_SYRODOR_Constant
{
}
