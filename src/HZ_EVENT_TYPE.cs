/// <summary>
/// 日志上报事件编号 (HZ_Item.getEventID)
/// </summary>
public enum HZ_EVENT_TYPE
{
    NULL = 0,
    accountReg = 1,//注册
    accountLogin = 2,//登录
    OnlinetimeDaily = 3,//在线时长
    adInfo = 4,//广告
}
