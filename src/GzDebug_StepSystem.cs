/*
 * A lazily created store of step-log entries numbered from a running counter. Add always stores
 * the entry; Exclude only decides whether the caller gets back the raw message or the formatted,
 * coloured line.
 */
using System.Collections.Generic;

public class GzDebug_StepSystem : ABS_SystemOfVectorOfLongT<GzDebug_StepItem>
{
    public bool print = false;
    int index = 0;
    static GzDebug_StepSystem instance;

    public static GzDebug_StepSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GzDebug_StepSystem();
            }
            return instance;
        }
    }

    /// <summary>
    /// LAll matches every level; any other level keeps only exact matches, e.g. (T_BATTLE, L1)
    /// skips T_BATTLE entries at other levels.
    /// </summary>
    public List<GzDebug_StepItem> getAllItemOfType(LOG_TYPE type, LOG_LEVEL level = LOG_LEVEL.LAll)
    {
        List<GzDebug_StepItem> list = new List<GzDebug_StepItem>();
        for (int i = 0; i < size(); i ++)
        {
            if (this.getItemOfIndex(i).type == type)
            {
                if (LOG_LEVEL.LAll == level)
                {
                    list.Add(this.getItemOfIndex(i));
                }
                else
                {
                    if (level == this.getItemOfIndex(i).getLevel())
                    {
                        list.Add(this.getItemOfIndex(i));
                    }
                }
            }
        }
        return list;
    }

    public static string Add(string title, string message, LOG_TYPE type = LOG_TYPE.LT_NULL, LOG_LEVEL lv = LOG_LEVEL.L1)
    {
        GzDebug_StepItem item = new GzDebug_StepItem(Instance.nextID(), title, message, type, lv);
        Instance.putData(item);
        // T_ANI and T_BATTLE entries are still stored above, but the caller gets only their raw
        // message.
        if (Exclude(type))
        {
            return message;
        }
        return item.getLogMessage();
    }

    /// <summary>
    /// Takes the title from GetTitleOf, so all entries of one type share a title.
    /// </summary>
    public static string Add(LOG_TYPE type, string message, LOG_LEVEL lv)
    {
        return Add(GzDebug_Constant.GetTitleOf(type), message, type, lv);
    }

    public static void Add(string message, LOG_TYPE type = LOG_TYPE.LT_NULL, LOG_LEVEL lv = LOG_LEVEL.L1)
    {
        Add(null, message, type, lv);
    }

    /// <summary>
    /// Pre-increment, so the first id is 1.
    /// </summary>
    protected int nextID()
    {
        index++;
        return index;
    }

    public void clearIndex()
    {
        // Only the counter resets; stored entries keep their ids, so new ids can repeat existing
        // keys.
        index = 0;
    }

    public static bool Exclude(LOG_TYPE type)
    {
        List<LOG_TYPE> list = new List<LOG_TYPE>();
        list.Add(LOG_TYPE.T_ANI);
        list.Add(LOG_TYPE.T_BATTLE);
        list.Add(LOG_TYPE.T_BATTLE);
        for (int i = 0; i < list.Count; i ++)
        {
            if (type == list[i])
            {
                return true;
            }
        }
        return false;
    }
}
