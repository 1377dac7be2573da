/// <summary>
/// 步骤日志等级。数值是 GzDebug_Constant.LOG_LV_COLOR 的下标 (2 到 4 未使用)
/// </summary>
public enum LOG_LEVEL
{
    LAll = 0,//查询时表示所有等级
    L1 = 1,
    L5 = 5,
}
