/*
 * One shop offer keyed by level; its index sets the weight used in the best-value comparison.
 */
using System;
using UnityEngine;

[Serializable]
public class ShopVarItem : ABS_SystemItemDataOfLong, ABS_OrderByItem
{
    public int default_mutip_value = 1;

    public int lv;

    public string value;

    private int index;

    public float multip_value;

    public float count_multip_value;

    public long getKey()
    {
        return (long)this.lv;
    }

    public string getMessage()
    {
        return "lv " + this.lv + " : " + this.value;
    }

    /// <summary>
    /// Returns 100 divided by count_multip_value; with multiplier 1 and weight 4 that is 400.
    /// </summary>
    public int getIndex()
    {
        return (int)(1f / this.count_multip_value * 100f);
    }

    /// <summary>
    /// The weight is 2 to the power of the index: 1, 2, 4, 8, 16.
    /// </summary>
    public void setIndex(int value)
    {
        this.index = value;
        if (value == 0)
        {
            this.default_mutip_value = 1;
        }
        else
        {
            this.default_mutip_value = (int)Mathf.Pow(2f, (float)value);
        }
    }

    public void setMultip(float value)
    {
        this.multip_value = value;
        this.count_multip_value = this.multip_value / (float)this.default_mutip_value;
    }
}
