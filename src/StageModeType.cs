/// <summary>
/// 关卡模式。数值是 StageTempSystem / AnimalVarManager / GameTempData 中的键与下标
/// </summary>
public enum StageModeType
{
    SMT_NULL = -1,//无 (表示当前模式)
    SMT_DEFAULT = 0,//普通关卡
    SMT_MATCH = 1,//比赛
    SMT_END = 2,//模式数量
    STAGE_MATCH = SMT_MATCH,
}
