/*
 * Singleton registry of currency balances keyed by CurrencyType. The stage currency is chosen on
 * every call from StageTempSystem: Coin in ordinary mode and Match in any other mode. Changes go
 * to the item first, then raise a refresh event and, where asked, send data through
 * SendProtocolLogic. Int helpers use the int accessors and the diamond methods go through them;
 * string helpers use StringMath on the string accessors.
 */
using UnityEngine;

public class CurrencySystem : ABS_SystemOfVectorOfLongT<ABS_CurrencyItem>
{
    public static string DefaultMatchCoin = "8000";

    private static CurrencySystem instance = null;
    public static CurrencySystem Instance()
    {
        if (instance == null)
        {
            instance = new CurrencySystem();
        }
        return instance;
    }

    private CurrencySystem()
    {
        SystemName = "货币系统";
    }

    public void setValueOfType(CurrencyType ct, string value)
    {
        // A null value is replaced with DefaultMatchCoin for any currency type, not only Match.
        if (value == null)
        {
            value = DefaultMatchCoin;
        }

        getItemOfKey((int)ct).setValue(value);
    }
    public void setValueOfType(CurrencyType ct, int value)
    {
        getItemOfKey((int)ct).setValue(value);
    }
    /// <summary>
    /// GameCoinCurrencyType
    /// </summary>
    public CurrencyType getCurStageCurrencyType()
    {
        if (StageTempSystem.Instance().getCurStageModeType() == ModeType.MT_ORDINARY)
        {
            return CurrencyType.Coin;
        }
        else
        {
            return CurrencyType.Match;
        }

    }
    /// <summary>
    /// GameCoinCurrencyValue
    /// </summary>
    public string getCurStageCurrencyValue()
    {
        if (StageTempSystem.Instance().getCurStageModeType() == ModeType.MT_ORDINARY)
        {
            return getItemOfKey((long)(CurrencyType.Coin)).getValueOfProtocol();
        }
        else
        {
            return getItemOfKey((long)(CurrencyType.Match)).getValueOfProtocol();
        }
    }
    /// <summary>
    /// GameCoinCurrencyValueOfShow
    /// </summary>
    public string getCurStageCurrencyShowValue()
    {
        // Formats whichever of Coin or Match the stage uses through StringMath.
        return StringMath.getShowString(getCurStageCurrencyValue());
    }
    public bool subDiamondCurrency(int value)
    {
        // The refresh event and the diamond-consumption task fire even when the balance was too
        // low and nothing was subtracted.
        var canBuyFlag = this.subValueOfCurrencyType(CurrencyType.Diamonds, value);
        GzEventManager.Instance().triggerEvent(21006, null);
        Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_CONSUME_DIAMONDS);
        return canBuyFlag;
    }
    public bool subValueOfCurrencyType(CurrencyType ct, int value)
    {
        var CurrencyItem = getItemOfKey((long)ct);
        // Subtracts only when the balance covers the amount: a balance of 50 against a cost of 60
        // returns false and stays at 50.
        if (CurrencyItem.isBig(value))
        {
            CurrencyItem.sub(value);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 增加当前使用的货币 并 触发事件
    /// </summary>
    public void addCurStageCurrency(string value, bool updateToProtocol = true, bool triggerRefreshEvent = true, bool popCoinText = false)
    {
        var curStageMoneyType = CurrencyType.Coin;
        if (StageTempSystem.Instance().getCurStageModeType() == ModeType.MT_ORDINARY)
        {
            curStageMoneyType = CurrencyType.Coin;
        }
        else
        {
            curStageMoneyType = CurrencyType.Match;
        }
        // Uses the string overload of add, so the stage currency item must accept string amounts.
        getItemOfKey((long)curStageMoneyType).add(value);

        if (triggerRefreshEvent)
        {
            GzEventParam eventParam = null;
            // With popCoinText the added amount travels on the event; otherwise the event carries
            // no parameter.
            if (popCoinText)
            {
                eventParam = GzEventParam.GetParam(value);
            }
            GzEventManager.Instance().triggerEvent(21001, eventParam);
        }

        // The protocol send comes after the local change, so any state it reads already includes
        // the added amount.
        if (updateToProtocol)
        {
            SendProtocolLogic.SendProtocol_SetCurStageCurrencyData();
        }

    }
    /// <summary>
    /// 减少当前使用的货币 并 触发事件
    /// </summary>
    public void subCurStageCurrency(AnimalVarItem avi)
    {
        var curStageMoneyType = CurrencyType.Coin;
        if (StageTempSystem.Instance().getCurStageModeType() == ModeType.MT_ORDINARY)
        {
            curStageMoneyType = CurrencyType.Coin;
        }
        else
        {
            curStageMoneyType = CurrencyType.Match;
        }
        // No balance check is made here; canBuyOfCurStageCurrency is the matching test.
        getItemOfKey((long)curStageMoneyType).sub(avi.curBuyGameCoin);
        SendProtocolLogic.SendProtocol_SetCurStageCurrencyData();
    }
    /// <summary>
    /// 查看当前货币 是否能购买传入的对象
    /// </summary>
    public bool canBuyOfCurStageCurrency(AnimalVarItem avi)
    {
        CurrencyType curStageMoneyType = CurrencyType.Coin;
        if (StageTempSystem.Instance().getCurStageModeType() == ModeType.MT_ORDINARY)
        {
            curStageMoneyType = CurrencyType.Coin;
        }
        else
        {
            curStageMoneyType = CurrencyType.Match;
        }
        var curMoneyValue = getItemOfKey((int)curStageMoneyType).getValueOfProtocol();
        // Returns false only when StringMath.isBigger reports the price above the held balance.
        if (StringMath.isBigger(avi.curBuyGameCoin, curMoneyValue))
        {
            return false;
        }
        return true;
    }
    public bool hasDiamond(int diamondValue)
    {
        return hasCurrencyOfInt(diamondValue, CurrencyType.Diamonds);
    }
    public bool hasCurrencyOfInt(int value, CurrencyType ct)
    {
        // Inclusive: holding 10 passes a request for 10.
        return getItemOfKey((int)ct).getValueOfInt() >= value;
    }
    public bool hasCurrencyOfString(string value, CurrencyType ct)
    {
        // Passes the requested value first and the held value second to StringMath.isBigger.
        return !StringMath.isBigger(value, getItemOfKey((int)ct).getValueOfString());
    }
    public int getCurrencyValueOfInt(CurrencyType ct)
    {
        return getItemOfKey((int)ct).getValueOfInt();
    }
    /// <summary>
    /// old getString
    /// </summary>
    public string getCurrencyValueOfString(CurrencyType ct)
    {
        // Works for both kinds, since the item picks its int or string accessor.
        return getItemOfKey((int)ct).getValueOfIgnoreCurrencyType();
    }
    public int getDiamondValue()
    {
        return getCurrencyValueOfInt(CurrencyType.Diamonds);
    }
    public string getCurrencyValueOfProtocol(CurrencyType ct)
    {
        return getItemOfKey((int)ct).getValueOfProtocol();
    }
    public void setValueOfIgnoreCurrencyType(CurrencyType ct, string value)
    {
        getItemOfKey((int)ct).setValueOfIgnoreCurrencyType(value);
        // Every direct set raises the same refresh event as the add and sub paths below.
        GzEventManager.Instance().triggerEvent(21005, null);
    }
    public void addValueOfIgnoreCurrencyType(CurrencyType ct, string value, bool sendProtocol = true)
    {
        var csi = getItemOfKey((int)ct);
        // Int-backed items get the text parsed with int.Parse, which throws on non-numeric input;
        // other items take the string unchanged.
        if (csi is CurrencyItemOfInt)
        {
            csi.add(int.Parse(value));
        }
        else
        {
            csi.add(value);
        }

        GzEventManager.Instance().triggerEvent(21005, null);

        if (sendProtocol)
        {
            // Only Coin and Match are sent, and the amount sent is the added value, not the new
            // total.
            if (ct == CurrencyType.Coin || ct == CurrencyType.Match)
            {
                SendProtocolLogic.SendProtocol_SetCurrencyData(ct, value);
            }
        }

    }
    public void subValueOfIgnoreCurrencyType(CurrencyType ct, string value)
    {
        var csi = getItemOfKey((int)ct);
        if (csi is CurrencyItemOfInt)
        {
            csi.sub(int.Parse(value));
        }
        else
        {
            csi.sub(value);
        }

        // Unlike the add path, nothing is sent through the protocol, and no balance check is made.
        GzEventManager.Instance().triggerEvent(21005, null);
    }

    /// <summary>
    /// 获得类型名称
    /// </summary>
    public string getCurStageCurrencyName()
    {
        return getItemOfKey((int)getCurStageCurrencyType()).currency_name;
    }
    /// <summary>
    /// 获得匹配币
    /// </summary>
    public string getMatchCoin()
    {
        return getItemOfKey((long)CurrencyType.Match).getValueOfProtocol();
    }
    public string getPickupValueOfShow()
    {
        // RedPacket is read as an int amount in fen and formatted as money.
        return GzUnityTools.GetRMBOfFen(getCurrencyValueOfInt(CurrencyType.RedPacket));
    }
}
