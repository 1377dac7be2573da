/*
 * One prize slot of the lucky box, keyed by index; LuckyBoxSystem.randomIndex tests a draw against
 * its start to end range, and iconType starts at 3.
 */
using UnityEngine;


/// <summary>
/// 幸运宝箱子项
/// </summary>
public class LuckyBoxItem : ABS_SystemItemDataOfLong
{
    //当前索引
    public int index;

    //当前id
    public int id;


    //当前值
    public int value;

    //当前名称
    public string title;

    //当前权重
    public int weight;

    //当前区间 start end
    public int start;

    public int end;

    //当前icon类型 0 宝箱 1钻石 2 金币 3 扭蛋
    public int iconType = 3;

    public long getKey()
    {
        return this.index;
    }

    public string getMessage()
    {
        return "第" + this.index + " : " + this.title + "时长"+this.value+" 权重"+this.weight+" s "+ start+" : "+end;
    }

    public int getIconType()
    {
        return this.iconType;
    }

}
