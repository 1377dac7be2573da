/// <summary>
/// 货币、商店、分红抽奖的事件键
/// </summary>
public static class GzEventKey
{
    public const int Event_C_CurrencyValue_ADD = GzEventConstant.E_REFRESH_CURRENCY_COIN;//增加当前货币
    public const int Event_C_CurrencyValue_Change = GzEventConstant.E_LOGIC_BUY;//购买动物 参数为动物ID
    public const int Event_C_SubCurrency = GzEventConstant.E_REFRESH_CURRENCY_DIAMOND;//消耗钻石
    public const int Event_S_ChangeStageMode = GzEventConstant.E_LOGIC_CHANGE_STAGE_MODE;//切换关卡模式
    public const int Event_S_LuckDraw = GzEventConstant.E_LOGIC_LUCK_DRAW_SUCCESS;//抽中 参数为 Protocol_Data_Turntable
    public const int Event_F_LuckDraw = GzEventConstant.E_LOGIC_LUCK_DRAW_FAIL;//没有抽中 参数为提示
    public const int RESEARCH_SHOP_REFRESH = GzEventConstant.E_CHANGE_RESEARCH;//研究所升级
}
