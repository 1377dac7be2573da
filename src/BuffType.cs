/// <summary>
/// 研究所加成类型。数值是 BattleResearchVarData 数组的下标，顺序同 UI_ResearchShop.researNameStrList，
/// 前 4 个是战斗加成 (BT_ATTACK_ADD 到 BT_CRI_ADD 之前)
/// </summary>
public enum BuffType
{
    BT_NULL = -1,
    BT_ATTACK = 0,//攻击训练
    BT_BLOOD = 1,//身体训练
    BT_DAMAGE_REDUCTION = 2,//减伤强化
    BT_CRIT = 3,//暴击强化
    BT_LUCK_COMBO = 4,//幸运合体
    BT_RETAIN_ROLE = 5,//勤俭节约
    BT_OFF_LINE = 6,//离线增益
    BT_PRODUCE = 7,//提高产能
    BT_MAX = 8,

    BT_ATTACK_ADD = BT_ATTACK,
    BT_CRI_ADD = BT_LUCK_COMBO,
    BT_DOUBLE_RATE = BT_RETAIN_ROLE,
}
