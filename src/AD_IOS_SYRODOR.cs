using UnityEngine;

/// <summary>
/// IOS 广告接口。原生层不在本工程中，这里只记录调用 (同 GzIOSLogic)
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
}
