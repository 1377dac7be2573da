/*
 * Claim type entry keyed by get_type, with desc as its message.
 */
using UnityEngine;

public class PickUpLogTypeDicItem : ABS_SystemItemDataOfLong
{
    public  int get_type;//获取类型
    public  string desc;

    public long getKey()
    {
        return get_type;
    }

    public string getMessage()
    {
        return desc;
    }
}
