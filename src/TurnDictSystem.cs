/// <summary>
/// 转盘系统
/// </summary>
public class TurnDictSystem : ABS_SystemOfVectorOfLongT<TurnDictItem>,ABS_SystemItemDataOfLong
{
    /// <summary>
    /// The wheel type, used as this system's key inside TurnDictManager.
    /// </summary>
    private int turn_type_id;

    public TurnDictSystem(int type)
    {
        turn_type_id = type;
    }

    public long getKey()
    {
        return turn_type_id;
    }

    public string  getMessage()
    {
        return getBaseMessage();
    }

    /// <summary>
    /// 根据显示index获取 对应索引的数据
    /// </summary>
    /// <param name="showIndex"></param>
    /// <returns></returns>
    public TurnDictItem getItemOfShowIndex(int showIndex)
    {
        // A linear scan that returns the first item with that slot, or null when none matches.
        for (int i = 0; i < size(); i++)
        {
            var tdi = getItemOfIndex(i);
            if (tdi.showIndex == showIndex)
            {
                return tdi;
            }
        }

        return null;
    }

}
