/*
 * Data for one lucky box wheel slot, keyed by index; getMessage joins the index and name.
 */
using UnityEngine;

public class OpenBoxItem : ABS_SystemItemDataOfLong
{
    /// <summary>
    /// 表示当前下标
    /// </summary>
    public  int index;
    /// <summary>
    /// 表示当前名字
    /// </summary>
    public  string name;
    /// <summary>
    /// 显示的值
    /// </summary>
    public int value;

    /// <summary>
    /// 类型
    /// </summary>
    public int iconType;
    public long getKey()
    {
        return index;
    }

    public string getMessage()
    {
        return "顺序"+index+"名字"+name;
    }
}
