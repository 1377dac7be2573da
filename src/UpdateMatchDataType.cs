/// <summary>
/// 比赛数据上传的内容
/// </summary>
public enum UpdateMatchDataType
{
    T_CURRENCY,//比赛币
    T_SHOP,//商店
    T_COLUMN,//栏位
    T_MAXLV,//最高等级
    T_PROGRESS,//关卡进度
}
