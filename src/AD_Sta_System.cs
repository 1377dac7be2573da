/// <summary>
/// 同一类型的广告位
/// </summary>
public class AD_Sta_System : ABS_SystemOfVectorT<AD_Sta_Item>, ABS_SystemItemData
{
    public AD_TYPE ad_type;

    public AD_Sta_System(AD_TYPE _ad_type)
    {
        ad_type = _ad_type;
        SystemName = "广告位 " + _ad_type;
    }

    public string getKey()
    {
        return ad_type.ToString();
    }

    /// <summary>
    /// 取一个已加载完成的广告用于播放，播放后需要重新加载。没有加载好的返回 null
    /// </summary>
    public AD_Sta_Item showRewardAD()
    {
        // Scans the slots in stored order and hands out the first loaded one, recording it as
        // AD_CSJ.curShowRewardAD.
        for (int i = 0; i < size(); i++)
        {
            AD_Sta_Item item = getItemOfIndex(i);
            if (item.ad_sta == AD_STA.S_LOAD_OVER)
            {
                // The state is reset before returning, so the same slot is not handed out twice
                // and counts as unloaded for the next reload.
                item.ad_sta = AD_STA.S_NO_LOAD;
                AD_CSJ.curShowRewardAD = item;
                return item;
            }
        }
        return null;
    }

    public string getMessage()
    {
        return getBaseMessage();
    }
}
