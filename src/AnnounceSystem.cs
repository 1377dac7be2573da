/*
 * Holds the current list of server announcements, picks which one to show first and schedules the
 * next fetch. setData replaces the list, takes the server clock from the first item, arms the
 * refresh deadline and sets the cursor; display code then walks the cursor with getCurItem, next
 * and isEnd. updateTime is polled and sends one list request once the deadline passes, then stays
 * disarmed until the next non-empty setData.
 */
using System;
using System.Collections.Generic;

public class AnnounceSystem : ABS_SystemOfVectorOfLongT<AnnounceItem>
{
    private static AnnounceSystem instance;

    public long server_create_time = -1L;

    public long server_create_time_OfClient = -1L;

    public long server_next_get_time = -1L;

    public float time;

    /// <summary>
    /// 300 seconds in DateTime ticks (100 ns each), the base wait before asking for announcements
    /// again.
    /// </summary>
    public long speac_time = 3000000000L;

    public static AnnounceSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AnnounceSystem();
            }
            return instance;
        }
    }

    public long server_now_time;

    public long server_now_timeOfClient;

    public int index;

    public void setData(List<AnnounceItem> items)
    {
        this.clear();
        this.index = 0;
        // An empty list only clears; the deadline is not re-armed and event 48000 is not fired, so
        // a disarmed refresh stays off.
        if (items.Count > 0)
        {
            for (int i = 0; i < items.Count; i++)
            {
                this.putData(items[i]);
            }
            AnnounceItem itemOfIndex = this.getItemOfIndex(0);
            this.server_now_time = itemOfIndex.nowtime;
            this.setServerTime(itemOfIndex.createtime);
            this.check();
            GzEventManager.Instance().triggerEvent(48000, null);
        }
    }

    /// <summary>
    /// Points the cursor at the item whose creation time is nearest the server's now; ties keep the
    /// earlier index. Example: times 100, 250, 400 with now 260 give gaps 160, 10, 140, so index 1.
    /// </summary>
    public void check()
    {
        StringBuffer stringBuffer = new StringBuffer();
        long gap = -1L;
        this.index = 0;
        long nearestGap = -1L;
        for (int i = 0; i < this.size(); i++)
        {
            AnnounceItem itemOfIndex = this.getItemOfIndex(i);
            gap = Math.Abs(itemOfIndex.createtime - this.server_now_time);
            if (nearestGap == -1L || nearestGap > gap)
            {
                nearestGap = gap;
                this.index = i;
            }
        }
    }

    public void setServerTime(long _serverTime)
    {
        this.server_create_time = _serverTime;
        this.server_create_time_OfClient = TimeTools.getTimeOfClientTime(this.server_create_time);
        // Random jitter of 0 to 59 seconds in ticks, so the next fetch lands 300 to 359 seconds
        // after the converted creation time.
        long jitter = GzUnityTools.r.Next(60) * 1000L * 10000L;
        this.server_next_get_time = this.server_create_time_OfClient + this.speac_time + jitter;
    }

    public bool isEnd()
    {
        return this.index >= this.size();
    }

    public void next()
    {
        this.index++;
    }

    public AnnounceItem getCurItem()
    {
        return this.getItemOfIndex(this.index);
    }

    public void updateTime()
    {
        if (this.server_next_get_time > 0L)
        {
            // Integer division turns the tick gap into whole seconds before the float cast and
            // truncates toward zero, so secondsPastDue becomes 0 once less than a second remains.
            float secondsPastDue = (float)((DateTime.Now.Ticks - this.server_next_get_time) / 1000L / 10000L);
            StringBuffer stringBuffer = new StringBuffer();
            stringBuffer.append("当前时间" + DateTime.Now.ToLongTimeString() + "  到期时间 " + TimeTools.getFullDateTime(this.server_next_get_time) + "差" + secondsPastDue + "秒");
            if (secondsPastDue >= 0f)
            {
                stringBuffer.append("请求新的公告");
                // Disarming before the send makes later polls skip until setServerTime runs again.
                this.server_next_get_time = -1L;
                SendProtocolLogic.SendProtocol_GetAnnounceList();
            }
            else
            {
                stringBuffer.append("时间未到,不请求" + secondsPastDue);
            }
        }
    }
}
