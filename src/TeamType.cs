/// <summary>
/// 战斗队伍。数值是 view_team 与 BattleManager 中队伍的下标
/// </summary>
public enum TeamType
{
    TT_NULL = -1,
    TT_SELF = 0,//我方
    TT_ENEMY = 1,//敌方
}
