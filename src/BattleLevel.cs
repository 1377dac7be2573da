/*
 * Holds the current level and sub-state; getMaxState always returns 0, whatever those fields hold.
 */
using LitJson;
using UnityEngine;
/// <summary>
/// 战斗等级
/// </summary>
public class BattleLevel
{
    /// <summary>
    /// 当前等级
    /// </summary>
    public int cur_level;
    /// <summary>
    /// 当前子状态
    /// </summary>
    public int cur_sub_state;

    /// <summary>
    /// 获取最大的状态
    /// </summary>
    /// <returns></returns>
    public int getMaxState()
    {
        return 0;
    }
}
