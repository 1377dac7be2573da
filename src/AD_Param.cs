/// <summary>
/// 一次激励视频的参数: 看广告的原因、附带参数 (宝箱栏位、研究所类型、转盘倍数)，
/// 以及开始与结束的时间 (GameAD 按广告用时补发产出)
/// </summary>
public class AD_Param
{
    public AD_ShowType ad_show_type = AD_ShowType.AD_NULL;

    public int param;

    //开始与结束时间 (客户端时间 Ticks)
    private long startTime;
    private long endTime;

    /// <summary>
    /// The meaning of param depends on the show type: the BuffType index for a research upgrade,
    /// the multiplier for the turntable, and 0 when unused.
    /// </summary>
    public AD_Param(AD_ShowType type, int _param = 0)
    {
        ad_show_type = type;
        param = _param;
    }

    public static AD_Param GetADParam(AD_ShowType type, int param = 0)
    {
        return new AD_Param(type, param);
    }

    //货币不足时看广告得货币
    public static AD_Param GetCurrencyParam()
    {
        return new AD_Param(AD_ShowType.AD_T_BUY_ANIMAL);
    }

    //离线收益 (调用处只传 null，参数不使用)
    public static AD_Param GetOffLineCoinParam(object extra)
    {
        return new AD_Param(AD_ShowType.AD_T_OFF_LINE);
    }

    //研究所随机升级
    public static AD_Param GetResearch(BuffType bt)
    {
        return new AD_Param(AD_ShowType.AD_T_RESEARCH, (int)bt);
    }

    //转盘增加次数
    public static AD_Param GetTurnAddCountParam()
    {
        return new AD_Param(AD_ShowType.AD_TURN_ADD_COUNT);
    }

    //转盘倍数
    public static AD_Param GetTurnMultiple(int multiple)
    {
        return new AD_Param(AD_ShowType.AD_TURN_MULTIPLE, multiple);
    }

    public void setStartAD()
    {
        startTime = TimeTools.getTimeOfClientTime();
        // endTime is reset together with startTime, so a started ad whose setEndAD is never called
        // reports zero duration rather than a leftover end from an earlier ad.
        endTime = startTime;
    }

    public void setEndAD()
    {
        endTime = TimeTools.getTimeOfClientTime();
    }

    //广告用时 整秒
    public int getADAllTime()
    {
        // Returns 0 when setStartAD was never called (startTime still 0) or when the end is not
        // after the start, for example if setEndAD was skipped.
        if (startTime <= 0 || endTime <= startTime)
        {
            return 0;
        }
        return TimeTools.getTimeOfSec(endTime - startTime);
    }
}
