/// <summary>
/// 战斗动作事件 (使用时转为 int)
/// </summary>
public enum GzEvent
{
    OPEN_SKILL_INTRODUCTION = GzEventConstant.E_LOGIC_USE_SKILL,//显示技能 参数为攻击角色
    CLOSE_SKILL_INTRODUCTION = GzEventConstant.E_LOGIC_HIDE_USE_SKILL,//隐藏技能
    W_E_GAME_PASS_BATTLE = GzEventConstant.E_LOGIC_BATTLE_ENEMY_DIE,//敌方死亡
    E_CHANGE_NEW_ROLE_LOOK = GzEventConstant.E_LOGIC_REFRESH_BATTLE_ROLE,//阵型变更 参数为 List<BattleModeVarRoleData>
}
