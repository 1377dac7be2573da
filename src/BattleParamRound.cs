/*
 * Holds one round's list of BattleParam entries and is keyed by round_index, so a stage can keep
 * rounds in its own keyed list. getMessage puts the round number in front of the base listing.
 */
using UnityEngine;

/// <summary>
/// 战斗回合信息
/// </summary>
public class BattleParamRound : ABS_SystemOfVectorOfLongT<BattleParam>, ABS_SystemItemDataOfLong
{
    //关卡信息 回合信息 自由信息

    /// <summary>
    /// 回合信息
    /// </summary>
    public int round_index;

    /// <summary>
    /// 构造函数 (必须)
    /// </summary>
    /// <param name="_round_index"></param>
    public BattleParamRound(int _round_index)
    {
        round_index = _round_index;
    }

    public long getKey()
    {
        return round_index;
    }
    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("回合" + round_index);
        sb.append(getBaseMessage());
        return sb.getMessage();
    }
}
