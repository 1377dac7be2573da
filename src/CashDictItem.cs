/*
 * One cash-withdrawal tier: its amounts in fen, the pick type it belongs to, whether it is a
 * first-time tier, whether it has been taken, and its unlock conditions. getShowQuickTypeOfNew
 * reduces the unmet conditions to one condition type for display, and getIndex exposes RMB as the
 * order value.
 */
using UnityEngine;

public class CashDictItem : ABS_SystemItemDataOfLong, ABS_OrderByItem
{
    public int id;
    //unit:fen
    public int RMB;
    //unit:fen
    public int cost;
    public PickFirst firstType;
    public string showName;

    public PickType pickType;

    /// <summary>
    /// Set once the tier has been taken; CashDictManager.testClearAllFirstPickup resets it on every
    /// tier.
    /// </summary>
    public bool isBuyFlag = false;

    public PickUpCondition condition = new PickUpCondition();

    public long getKey()
    {
        return id;
    }
    public string getMessage()
    {
        return GzUnityTools.GetMessage(this);
    }

    public bool isBuy()
    {
        return isBuyFlag;
    }

    public PickUpConditionType getShowQuickType()
    {
        return getShowQuickTypeOfNew();
    }
    public PickUpConditionType getShowQuickTypeOfNew()
    {
        if (hasCondition())
        {

            // Each flag is true when that condition is not yet complete.
            var isSign = condition.isCompleteCondition(PickUpConditionType.PCT_SIGN) == false;
            var isActivity = condition.isCompleteCondition(PickUpConditionType.PCT_ACTIVITY) == false;
            var isFriend = condition.isCompleteCondition(PickUpConditionType.PCT_FRIEND) == false;
             
            // Priority is sign together with activity, then sign, then activity, then friend; for
            // example, unmet sign and friend gives PCT_SIGN.
            if (isSign && isActivity)
            {
                return PickUpConditionType.PCT_ACTIVITY_AND_SIGN;
            }

            if (isSign)
            {
                return PickUpConditionType.PCT_SIGN;
            }

            if (isActivity)
            {
                return PickUpConditionType.PCT_ACTIVITY;
            }

            if (isFriend)
            {
                return PickUpConditionType.PCT_FRIEND;
            }

            return PickUpConditionType.PCT_NULL;
        }
        else
        {
            return PickUpConditionType.PCT_NULL;
        }
    }

    public string getShowQuickTitle()
    {
        return showName + "提现说明";
    }
    public string getShowQuickMsg()
    {
        return getShowQuickMsgOfNew();
    }
    public string getShowQuickMsgOfNew()
    {
        return condition.getAllConditionContent();
    }


    /// <summary>
    /// Reads the sign-in count from GameSignManager, not from this tier.
    /// </summary>
    public static int getPickUpCashSingleDay()
    {
        return GameSignManager.Instance.curSignCount;
    }
    public string getShowCanNotPickUpOfNeedPickUpFirst()
    {
        // Fixed texts for ids 2 and 3; every other id gets the generic text.
        if (id == 2)
        {
            return "提现1元需要先提现0.3元";
        }
        else if (id == 3)
        {
            return "提现10元需要先提现1元";
        }
        else
        {
            return "请先提现前面的选项";
        }
    }
    public bool isFirst()
    {
        return firstType == PickFirst.PF_FIRST;
    }
    public bool isDefaultPick()
    {
        return pickType == PickType.PT_DEFAULT;
    }
    public bool isTurnPick()
    {
        return pickType == PickType.PT_TURN;
    }
    public bool hasCondition()
    {
        return condition.conditionList.Count>0;
    }
    /// <summary>
    /// Returns RMB in fen, so a tier worth 100 fen reports 100.
    /// </summary>
    public int getIndex()
    {
        return RMB;
    }
}
