/// <summary>
/// 一个广告位及其加载状态 (IOS)
/// </summary>
public class AD_Sta_Item : ABS_SystemItemData
{
    //广告位ID
    public string ad_id;

    public AD_TYPE ad_type;

    /// <summary>
    /// A new slot starts unloaded. AD_IOS_SYRODOR moves it to loading, then to loaded or failed,
    /// and showRewardAD returns it to unloaded.
    /// </summary>
    public AD_STA ad_sta = AD_STA.S_NO_LOAD;

    public AD_Sta_Item(string _ad_id, AD_TYPE _ad_type)
    {
        ad_id = _ad_id;
        ad_type = _ad_type;
    }

    public string getKey()
    {
        return ad_id;
    }

    public string getMessage()
    {
        return "广告位 " + ad_id + " 类型 " + ad_type + " 状态 " + ad_sta;
    }
}
