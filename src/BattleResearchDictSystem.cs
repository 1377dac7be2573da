/// <summary>
/// Lazily created single store of research levels, each a BattleResearchDictItem keyed by lv. It
/// also prints every level and sorts buff types into display groups for filtering.
/// </summary>
public class BattleResearchDictSystem : ABS_SystemOfVectorOfLongT<BattleResearchDictItem>
{
    public const int MAX_PROPERTY = 8;

    private static BattleResearchDictSystem instance;
    public static BattleResearchDictSystem Instance()
    {
        if (instance == null)
        {
            instance = new BattleResearchDictSystem();
        }
        return instance;
    }

    public string getMessageOfShow()
    {
        StringBuffer sb = new StringBuffer();
        for(int i = 0 ; i < size();i++)
        {
            sb.append(getItemOfIndex(i).getMessageOfShow());
        }
        return sb.getMessage();
    }

    /// <summary>
    /// A needType of -1 shows every buff. Otherwise the buff's group from getShowTypeOfBuff must
    /// match it.
    /// </summary>
    public bool getCanShow(BuffType type,int needType)
    {
        if (needType == -1)
            return true;
        return getShowTypeOfBuff(type) == needType;
    }


    /// <summary>
    /// Group 1 covers types from BT_ATTACK_ADD up to but not including BT_CRI_ADD. All other types
    /// are group 0.
    /// </summary>
    public int getShowTypeOfBuff(BuffType bt)
    {
        if (bt >= BuffType.BT_ATTACK_ADD && bt < BuffType.BT_CRI_ADD)
        {
            return 1;
        }
        return 0;
    }

}
