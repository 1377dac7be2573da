/// <summary>
/// 审核版本检测状态 (ExamineLogic)
/// </summary>
public enum Sta_Examine
{
    S_EXAMINE_ING,//正在检测
    S_EXAMINE_OVER,//检测结束
    S_START_GAME,//进入游戏
}
