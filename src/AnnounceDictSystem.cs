/*
 * Stores announcement text entries keyed by their announce_type, with desc as the message, in a
 * lazily created singleton collection.
 */
using UnityEngine;

public class AnnounceDictItem : ABS_SystemItemDataOfLong
{
    public int announce_type = 0;
    public string desc;

    public long getKey()
    {
        return announce_type;
    }

    public string getMessage()
    {
        return desc;
    }
}

public class AnnounceDictSystem : ABS_SystemOfVectorOfLongT<AnnounceDictItem>
{
    private static AnnounceDictSystem instance;
    public static AnnounceDictSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AnnounceDictSystem();
            }
            return instance;
        }
    }
}
