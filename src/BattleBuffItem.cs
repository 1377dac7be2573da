/*
 * A buff record keyed by buff_id whose value BattleBuffSystem adds up by buff type; its message is
 * the LitJson text of the whole object.
 */
using UnityEngine;

/// <summary>
/// buff信息
/// </summary>
public class BattleBuffItem : ABS_SystemItemDataOfLong
{
   public int buff_id;
    public int lv;
    public int value;
    public BuffType buffType;
    public long getKey()
    {
        return buff_id;
    }
    public string encode()
    {
        return LitJson.JsonMapper.ToJson(this);
    }
    public string getMessage()
    {
        return encode();
    }
    public int getValue()
    {
        return value;
    }
    public BuffType getPropertyType()
    {
        return buffType;
    }
}
