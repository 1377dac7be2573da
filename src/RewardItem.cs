/// <summary>
/// 奖励信息
/// </summary>
public class RewardItem
{
    public RewardType rewardType;
    public CurrencyType currencyType;
    /// <summary>
    /// Raw value as given: either an integer or a StringMath numeric string.
    /// </summary>
    private string rewardValue;
    public bool canDouble = true;
    //计算后的最终奖励值
    private string finalRewardValue = "";

    public static RewardItem GetRewardItem(RewardType type, string value)
    {
        // In this overload, currencyType stays at the enum default.
        RewardItem ri = new RewardItem();
        ri.rewardType = type;
        ri.rewardValue = value;
        return ri;
    }

    public static RewardItem GetRewardItem(RewardType type, int value)
    {
        return GetRewardItem(type, value.ToString());
    }

    public static RewardItem GetRewardItem(RewardType type, CurrencyType ct, string value)
    {
        RewardItem ri = new RewardItem();
        ri.rewardType = type;
        ri.currencyType = ct;
        ri.rewardValue = value;
        return ri;
    }

    /// <summary>
    /// 直接给定最终值的奖励
    /// </summary>
    public static RewardItem GetRewardItemOfTrueValue(RewardType type, CurrencyType ct, string value)
    {
        RewardItem ri = new RewardItem();
        ri.rewardType = type;
        ri.currencyType = ct;
        ri.rewardValue = value;
        // Presetting the final value makes checkRewardOfGameCurrency return it unscaled.
        ri.finalRewardValue = value;
        return ri;
    }

    public static RewardItem GetRewardItem(RewardType type, CurrencyType ct, int value)
    {
        return GetRewardItem(type, ct, value.ToString());
    }

    public int getRewardValueOfInt()
    {
        // Throws when rewardValue is not a plain int.
        return int.Parse(rewardValue);
    }

    //奖励值以分计算 转成元显示
    public string getShowRMB()
    {
        // Divides as a float, so 150 shows as 1.5.
        return (getRewardValueOfInt() / 100f).ToString();
    }

    public string getMessage()
    {
        string str = "";
        switch (rewardType)
        {
            case RewardType.RT_ANIMAL:
                str = "动物";
                break;
            case RewardType.RT_CURRENCY:
                str = "货币" + CurrencySystem.Instance().getItemOfKey((int)currencyType).currency_name;
                // For Coin and Match, the per-second production of the default or match column
                // system goes before the value, giving name, rate, " * ", value.
                if (currencyType == CurrencyType.Coin)
                {
                    str = str + ColumnManager.Instance().getDefaultStageColumnSystem().getCurProduceOfSecOfMinOne() + " * ";
                }
                else if (currencyType == CurrencyType.Match)
                {
                    str = str + ColumnManager.Instance().getMatchStageColumnSystem().getCurProduceOfSecOfMinOne() + " * ";
                }
                break;
            case RewardType.RT_TURNTABLE_MULTIPLE:
                str = "转盘翻倍";
                break;
            case RewardType.RT_SHARE_RED:
                str = "分红";
                break;
            default:
                str = "其他" + rewardType.ToString();
                break;
        }
        str += rewardValue;
        return str;
    }

    public RewardItem getCopy()
    {
        RewardItem ri = new RewardItem();
        ri.rewardType = rewardType;
        ri.currencyType = currencyType;
        ri.rewardValue = rewardValue;
        ri.canDouble = canDouble;
        // The cached final value is copied too, so a copy is not rescaled.
        ri.finalRewardValue = finalRewardValue;
        return ri;
    }

    public static RewardItem getRewardOfGameLogic(RewardItem ri)
    {
        return null;
    }

    public string getRewardIcon()
    {
        return null;
    }

    public string getRewardOfShow()
    {
        return null;
    }

    public string getRewardOfShowAndCoinName()
    {
        return StringMath.getShowString(checkRewardOfGameCurrency());
    }

    /// <summary>
    /// 计算游戏货币的最终奖励值 金币类奖励乘以当前每秒产金
    /// </summary>
    /// <returns></returns>
    public string checkRewardOfGameCurrency()
    {
        // Only the first call computes the value. Coin and Match values are multiplied by the
        // current column system's per-second production, so "60" at "25" per second becomes
        // "1500"; other currencies keep the raw value. Later calls return the cached string even
        // if production changes.
        if (finalRewardValue.Length == 0)
        {
            finalRewardValue = rewardValue;
            if (currencyType == CurrencyType.Coin || currencyType == CurrencyType.Match)
            {
                finalRewardValue = StringMath.Multiply(rewardValue, ColumnManager.Instance().getCurColumnSystem().getCurProduceOfSecOfMinOne());
            }
        }
        return finalRewardValue;
    }

    public string getCurrencyRewardOfShowString()
    {
        return CurrencySystem.Instance().getItemOfKey((int)currencyType).currency_name + checkRewardOfGameCurrency();
    }

    public string getRewardValueOfString()
    {
        return rewardValue;
    }

    public AnimalDictItem getRewardOfAnimal()
    {
        // Parses rewardValue as an animal id; int.Parse throws on anything else.
        return AnimalDictSystem.Instance().getAnimalItemOfID(int.Parse(rewardValue));
    }
}
