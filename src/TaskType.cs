/// <summary>
/// 任务类型。数值是 GameTaskDictManager 中系统的键
/// </summary>
public enum TaskType
{
    TT_NULL = -1,
    TT_DAY = 0,//每日任务
    TT_ACTIVE = 1,//活跃
}
