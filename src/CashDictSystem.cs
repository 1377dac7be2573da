/*
 * Holds the withdrawal tiers of one pick type, keyed by that type's enum value. Each query builds
 * a new list filtered by the first-time and purchase flags, so callers can change the list without
 * touching the system. Condition clearing and checking are passed on to each tier's condition.
 */
using System.Collections.Generic;

public class CashDictSystem : ABS_SystemOfVectorOfLongT<CashDictItem>, ABS_SystemItemDataOfLong
{
    public PickType type = PickType.PT_DEFAULT;

    public CashDictSystem(PickType _type)
    {
        type = _type;
    }

    public long getKey()
    {
        return (int)type;
    }
    public string getMessage()
    {
        return base.getBaseMessage();
    }


    public List<CashDictItem> getShowQuickItem()
    {
        List<CashDictItem> list = new List<CashDictItem>();
        for (int i = 0; i < size(); i++)
        {
            var item = getItemOfIndex(i);

            // First-time tiers drop out once bought; getNoQuickItem keeps non-first tiers whether
            // bought or not.
            if (item.isFirst()&&( item.isBuy() == false))
            {
                list.Add(getItemOfIndex(i));
            }
        }
        return list;
    }

    public List<CashDictItem> getNoQuickItem()
    {
        List<CashDictItem> list = new List<CashDictItem>();
        for (int i = 0; i < size(); i++)
        {
            if (getItemOfIndex(i).isFirst() == false)
            {
                list.Add(getItemOfIndex(i));
            }
        }
        return list;
    }

    public List<CashDictItem> getNoBuy()
    {
        List<CashDictItem> list = new List<CashDictItem>();
        for (int i = 0; i < size(); i++)
        {
            if (getItemOfIndex(i).isBuy()==false)
            {
                list.Add(getItemOfIndex(i));
            }
        }
        return list;
    }

    public void clearAllCondition()
    {
        for (int i = 0; i < size(); i++)
        {
            // Clears every tier's condition state through testClearConditionAll.
            getItemOfIndex(i).condition.testClearConditionAll();
        }
    }
    public void checkAllCondition()
    {
        for (int i = 0; i < size(); i++)
        {
            getItemOfIndex(i).condition.checkAllCondition();
        }
    }
}
