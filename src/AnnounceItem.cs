/*
 * Builds the display text of one server announcement from the template for its type, and keys the
 * announcement by its creation time.
 */
using System;

public class AnnounceItem : ABS_SystemItemDataOfLong
{
    public int announceType;
    public long createtime;
    public string userNickName;
    public long nowtime;

    public string getShowString()
    {
        // An unknown type falls back to the first template and shows a debug tip; each "##" in the
        // template becomes the user's nickname.
        AnnounceDictItem announceDictItem = AnnounceDictSystem.Instance.getItemOfKey(this.announceType);
        if (announceDictItem == null)
        {
            announceDictItem = AnnounceDictSystem.Instance.getItemOfIndex(0);
            UI_Tips.ShowDebugOfClient("错误的公告类型" + this.announceType);
        }
        return announceDictItem.desc.Replace("##", this.userNickName);
    }

    public long getKey()
    {
        return this.createtime;
    }

    public string getMessage()
    {
        return this.getShowString();
    }
}
