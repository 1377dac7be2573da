/// <summary>
/// 步骤日志类型。数值是 GzDebug_Constant 标题与颜色的下标
/// (1 回合数据, 4 战斗步骤, 6 其他 未使用)
/// </summary>
public enum LOG_TYPE
{
    LT_NULL = 0,
    T_BATTLE = 2,//战斗
    T_POSITION = 3,//战斗: 站位数据
    T_ANI = 5,//战斗: 动作
}
