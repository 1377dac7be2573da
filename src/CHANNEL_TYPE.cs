/// <summary>
/// 渠道名 (ToString 与渠道号比较)
/// </summary>
public enum CHANNEL_TYPE
{
    yyb,//应用宝
}
