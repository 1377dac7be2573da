/// <summary>
/// 服务器协议返回后触发的事件键 (NetManagerSubLogic)
/// </summary>
public static class IxrerenMessageType
{
    public const int HTTP_GET_PROTOCOL = GzEventConstant.E_RECEIVE_PROTOCOL_OF_WAIT_SERVER;//收到协议 参数为协议号
    public const int HTTP_LOGIN_SUCCESS = GzEventConstant.E_SERVER_LOGIN_SUCCESS;//登录成功
    public const int USER_DATA_UPDATE = GzEventConstant.E_REFRESG_BANGDING_WX;//绑定微信或签到后 刷新提现条件
    /// <summary>
    /// Unlike the others these are literals; under the 1xxxx grouping in GzEventSystemType both
    /// fall in the server-result system.
    /// </summary>
    public const int UPDATE_RANK_INFO = 10040;//普通模式排名
    public const int ANIMAL_DALAY_DATA_UPDATE = 10041;//加速更新成功
    public const int GAME_TURN_ENT = GzEventConstant.E_LOGIC_TURN_FAIL;//转盘失败
    /// <summary>
    /// Same value as GzEventKey.Event_S_LuckDraw, and the next line shares Event_F_LuckDraw's, so
    /// listeners registered under either name get the same events.
    /// </summary>
    public const int ON_LUCK_DRAW_CALLBACK = GzEventConstant.E_LOGIC_LUCK_DRAW_SUCCESS;//分红抽中
    public const int ON_LUCK_DRAW = GzEventConstant.E_LOGIC_LUCK_DRAW_FAIL;//分红没有抽中
    /// <summary>
    /// This and the phone-activity keys below alias E_UI_ constants rather than refresh or logic
    /// ones.
    /// </summary>
    public const int THOUSAND_FUND_UPDATE = GzEventConstant.E_UI_THOUSAND_FUND;//千元基金
    public const int WIN_PHONE_DATA_UPDATE = GzEventConstant.E_UI_GET_PHONE_ACTIVITY_DATA;//手机活动数据
    public const int WIN_PHONE_SIGN_CALLBACK = GzEventConstant.E_UI_GET_PHONE_SIGN;//手机活动签到
    public const int WIN_PHONE_TURNTABLE_CALLBACK = GzEventConstant.E_UI_GET_PHONE_TURNTABLE;//手机活动转盘
    /// <summary>
    /// Same value as GzEventKey.Event_C_SubCurrency, so diamond-spend and diamond-refresh listeners
    /// receive each other's events.
    /// </summary>
    public const int UI_UPADTE_DIMOND = GzEventConstant.E_REFRESH_CURRENCY_DIAMOND;//刷新钻石
    public const int UI_UPADTE_REDPACK = GzEventConstant.E_REFRESH_CURRENCY_ALL;//刷新货币
    public const int PICK_UP_RESULT = GzEventConstant.E_REFRESH_GET_MONEY_LOGIC;//提现结果 参数 1 提现中 2 成功
    public const int PICK_UP_LOG_DATAUPDATE = GzEventConstant.E_UI_PICK_UP_LOG;//提现记录
}
