/// <summary>
/// 广告计数事件键
/// </summary>
public static class GzEvenType
{
    public const int ADDailyTask = 54001;//看完一次广告
    public const int AFTER_INIT_GAME_DATA = 10031;//比赛广告次数增加
}
