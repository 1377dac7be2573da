/*
 * Lazily created singleton that stores one CashDictSystem per PickType, keyed by the enum value.
 * Lookups return null, or a fixed name, when the type or index is missing. The purchase reset and
 * the condition check fan out to every system.
 */
using UnityEngine;

/// <summary>
/// 提现类型总库
/// </summary>
public class CashDictManager : ABS_SystemOfVectorOfLongT<CashDictSystem>
{
    static CashDictManager instance;
    public static CashDictManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CashDictManager();
            }
            return instance;
        }
    }

    public CashDictSystem getSystemOfDefault() {
        return getItemOfKey((long)PickType.PT_DEFAULT);
    }
    public CashDictSystem getSystemOfShareRedt()
    {
        return getItemOfKey((long)PickType.PT_TURN);
    }
    public CashDictSystem getCashDictSystem(PickType pt)
    {
        return getItemOfKey((int)pt);
    }

    /// <summary>
    /// 按照可提现顺序排序的获取方式，为什么需要按照这样获取呢？ 因为 一块钱要大于0.3元，而四十块要比1块钱要大
    /// </summary>
    public CashDictItem getCashDictItemOfFirstCashIndex(PickType pt, int index) {
        int j = 0;
        var cs = getItemOfKey((int)pt);
        if (cs != null && cs.size() > index)
        {
            for (int i = 0; i < cs.size(); i++)
            {
                if (cs.getItemOfIndex(i).isFirst())
                {
                    if (j==index)
                    {
                        return cs.getItemOfIndex(i);
                    }
                    else
                    {
                        j++;
                    }
                }
            }
        }
        return null;
    }


    /// <summary>
    /// 原有方式 获取下标的个数
    /// </summary>
    public CashDictItem getCashDictItemOfIndex(PickType pt, int index)
    {
        var cs = getItemOfKey((int)pt);
        if (cs != null && cs.size() > index)
        {
            // Raw position in the system's list, with no filtering.
            return cs.getItemOfIndex(index);
        }
        return null;
    }

    /// <summary>
    /// 获得额度名字
    /// </summary>
    public string getCashName(PickType pt, int index)
    {
        var cs = getItemOfKey((int)pt);
        if (cs != null && cs.size() > index)
        {
            return cs.getItemOfIndex(index).showName;
        }
        // Returned in place of a name when the type is missing or the index is out of range.
        return "溢出";
    }

    public void testClearAllFirstPickup()
    {
        for (int i = 0; i < this.size(); i++)
        {
            var cs = getItemOfIndex(i);
            for (int j = 0; j < cs.size(); j++)
            {
                // Resets the purchase flag of every tier in every pick type.
                cs.getItemOfIndex(j).isBuyFlag = false;
            }
        }
    }

    public void checkAllCondition()
    {
        for (int i = 0; i < size(); i++)
        {
            getItemOfIndex(i).checkAllCondition();
        }
    }

}
