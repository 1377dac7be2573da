/*
 * One sub-stage row from configuration, with its rewards, enemy role and stats. The reward helpers
 * turn the coin and cash fields into RewardItem values. The currency comes from the mode currently
 * selected in StageTempSystem, not from any field here.
 */
using LitJson;

public class StageSubItem : ABS_SystemItemDataOfLong
{
    public int id;//数据库ID
    public int stage_id;//关卡ID
    public int stage_sub_id;//子关卡ID

    public string reward_coin = "500";
    public int role_id;
    public int reward_cash = 1;
    public int boss_lv;

    public bool isBoss;

    public string attack_damage;
    public string blood;
    public string skill_damage;

    public long getKey()
    {
        return stage_sub_id;
    }

    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }


    /// <summary>
    /// 显示 远景 
    /// </summary>
    public string getFrontMapName()
    {
        return "battle_bg0";
    }

    /// <summary>
    /// 显示 背景 
    /// </summary>
    public string getBackMapName()
    {
        return "0";
    }


    public string getCurStageCurrencyValue()
    {
        return reward_coin;
    }


    /// <summary>
    /// The reward_coin amount is the same in both modes; only the currency changes, Coin in default
    /// mode and Match otherwise.
    /// </summary>
    public RewardItem getRewardItemOfDefaultCurrency()
    {
        RewardItem ri = null;
        if (StageTempSystem.Instance().isDefaultStage())
        {
            ri= RewardItem.GetRewardItemOfTrueValue(RewardType.RT_CURRENCY, CurrencyType.Coin, reward_coin);
        }else{

            ri= RewardItem.GetRewardItemOfTrueValue(RewardType.RT_CURRENCY, CurrencyType.Match, reward_coin);
        }
        return ri;
    }

    /// <summary>
    /// A red packet of reward_cash is given only for a boss sub-stage while default mode is
    /// current. Every other case returns null.
    /// </summary>
    public RewardItem getRewardItemOfSpecial()
    {
        RewardItem ri = null;
        if (isBoss)
        {
            if (StageTempSystem.Instance().isDefaultStage())
            {
                ri = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, CurrencyType.RedPacket, reward_cash);
            }
            else
            {
                ri = null;
            }
        }
        return ri;
    }

    /// <summary>
    /// reward_cash starts at 1, so a row that never sets it counts as having a red packet.
    /// </summary>
    public bool hasRed()
    {
        return reward_cash > 0;
    }
}
