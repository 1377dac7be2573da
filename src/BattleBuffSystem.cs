/*
 * Keeps the battle's buff items and totals their values for one buff type at a time; the damage
 * reduction is that total for BT_DAMAGE_REDUCTION.
 */
using UnityEngine;

/// <summary>
/// 战斗buff系统
/// </summary>
public class BattleBuffSystem : ABS_SystemOfVectorOfLongT<BattleBuffItem>
{
    /// <summary>
    /// 获取伤害减免
    /// </summary>
    /// <returns></returns>
    public int getDamageReductionValue()
    {
        return getValueOfBuffType(BuffType.BT_DAMAGE_REDUCTION);
    }
    /// <summary>
    /// 获取制定buf类型的值
    /// </summary>
    /// <param name="bt"></param>
    /// <returns></returns>
    public int getValueOfBuffType(BuffType bt)
    {
        // Every matching item is added, so two reduction buffs of 300 and 200 give 500, and no
        // match gives 0.
        int hasValue = 0;
        for (int i = 0; i < size(); i++)
        {
            BattleBuffItem item = getItemOfIndex(i);
            if(item.buffType==bt)
            {
                hasValue += item.getValue();
            }
        }
        return hasValue;
    }
}
