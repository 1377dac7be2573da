/// <summary>
/// 广告计数事件键
/// </summary>
public static class GzEvenType
{
    public const int ADDailyTask = 54001;//看完一次广告
    public const int AFTER_INIT_GAME_DATA = GzEventConstant.E_REFRESH_TURN_COUNT;//比赛广告次数增加 刷新比赛转盘次数
}
