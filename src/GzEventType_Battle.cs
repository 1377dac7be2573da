/// <summary>
/// 战斗回合事件 (使用时转为 int)
/// </summary>
public enum GzEventType_Battle
{
    BattleRoleOverAction = GzEventConstant.E_LOGIC_ROUND_ROLE_OVER,//角色行动结束
}
