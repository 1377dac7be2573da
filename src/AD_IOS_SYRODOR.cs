/*
 * Tracks iOS reward-ad slot states. LoadExpressRewardAd marks a slot as loading and logs the
 * request. The native callbacks RewardAdLoaded and RewardAdLoadError then look the slot up by id
 * in MaoMaoAD_Manager and set it to loaded or failed. The feed and banner calls only log.
 */
using UnityEngine;

/// <summary>
/// IOS 广告接口。原生层不在本工程中，这里记录调用 (同 GzIOSLogic)，并接收原生层的加载结果
/// </summary>
public class AD_IOS_SYRODOR : Singleton<AD_IOS_SYRODOR>
{
    //信息流广告
    public void LoadExpressFeedAd()
    {
        Debug.LogError("AD_IOS_SYRODOR.LoadExpressFeedAd");
    }

    //Banner 广告
    public void LoadExpressBannerAd()
    {
        Debug.LogError("AD_IOS_SYRODOR.LoadExpressBannerAd");
    }

    //加载激励视频，状态改为加载中 等待原生层回调
    public void LoadExpressRewardAd(AD_Sta_Item item)
    {
        item.ad_sta = AD_STA.S_LOADING;
        Debug.LogError("AD_IOS_SYRODOR.LoadExpressRewardAd " + item.getKey());
    }

    //原生层回调: 激励视频加载完成，可以播放
    public void RewardAdLoaded(string ad_id)
    {
        setRewardAdSta(ad_id, AD_STA.S_LOAD_OVER);
    }

    //原生层回调: 激励视频加载失败，AD_Update_Logic 会重新加载
    public void RewardAdLoadError(string ad_id)
    {
        setRewardAdSta(ad_id, AD_STA.S_LOADERROR);
    }

    void setRewardAdSta(string ad_id, AD_STA sta)
    {
        AD_Sta_Item item = MaoMaoAD_Manager.Instance().getAD_StaItemOfKey(ad_id);
        // An id with no registered slot is logged and ignored, so a callback for an unknown slot
        // changes no state.
        if (item == null)
        {
            Debug.LogError("AD_IOS_SYRODOR 没有这个广告位 " + ad_id);
            return;
        }
        item.ad_sta = sta;
    }
}
