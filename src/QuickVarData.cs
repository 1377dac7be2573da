/*
 * Holds the speed-up state: remaining boosted time in seconds, a boost level from 0 to 4, and the
 * resulting game Speed of 1 or 2. addQuickLogic adds time locally, and setQuickData sets it from
 * server data; both fire event 42000 and call checkSpeed. updateLogic counts the time down by
 * Time.deltaTime. When the time runs out, it drops Speed back to 1 and fires event 42001.
 */
using UnityEngine;



public class QuickVarData : Singleton<QuickVarData>
{
    public int Speed = 1;
    public StageModeType smt;
    public float surplusQuickTime;
    public int quickLv;
    public long serverSurplusQuickTime;
    

    public QuickVarData()
    {
        
    }

    /// <summary>
    /// Raises the level by one, up to 4, and adds one hour of time capped at four hours. For
    /// example, 12000 seconds left becomes 15600 and is then capped to 14400.
    /// </summary>
    public void addQuickLogic()
    {
        if (quickLv < 4)
        {
            quickLv++;
        }
        surplusQuickTime += 3600 * 1;
        if (surplusQuickTime >= 3600 * 4)
        {
            surplusQuickTime = 3600 * 4;
        }
        Debug.LogError("奖励事件1.1");
        GzEventManager.Instance().triggerEvent(42000, null);
        Debug.LogError("奖励事件1.2");
        checkSpeed();
        Debug.LogError("奖励事件1.3");
    }

    /// <summary>
    /// Speed is reset only when the count goes below zero, and the value is then held at 0. A
    /// negative value set from outside is also clamped and stopped.
    /// </summary>
    public void updateLogic()
    {
        if (surplusQuickTime > 0)
        {
            surplusQuickTime -= Time.deltaTime;
            if (surplusQuickTime < 0)
            {
                surplusQuickTime = 0;
                stopQuickLogic();
            }
        }
        else if (surplusQuickTime < 0)
        {
            surplusQuickTime= 0;
            stopQuickLogic();
        }
    }

    public bool isQuickSta()
    {
        return surplusQuickTime > 0;
    }

    void stopQuickLogic()
    {
        Speed = 1;
        GzEventManager.Instance().triggerEvent(42001, null);
    }


    public void setQuickData(Protocol_Data_GetQuickData data)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("设置加速数据");
        //获取数据
        if (data == null)
        {
            surplusQuickTime = 0;
            quickLv = 0;
            sb.append("加速数据不存在 默认为0");
        }
        else
        {


            // Remaining time is the gap between the server's current and expiry times.
            // TimeTools.getTimeOfSec converts that tick difference to seconds, and the result is
            // truncated to whole seconds. An expiry at or before the current time leaves 0.
            long startTime = TimeTools.getDateTimeOfString(data.currentTime).Ticks;
            long endTime = TimeTools.getDateTimeOfString(data.expireTime).Ticks;
            long dValue = 0;
            sb.append("当前时间 " + startTime + " : " + endTime);

            // The server's multiple becomes the level that getQuickMultiple and
            // getQuickMultipleShowValue read.
            quickLv = data.multiple;

            if (endTime > startTime)
            {
                dValue = (endTime - startTime);
                sb.append("时间差值" + dValue);
                dValue = TimeTools.getTimeOfSec((long)(dValue));
                sb.append("转换为秒" + dValue);
                surplusQuickTime = (int)dValue;
            }
            else
            {
                sb.append("加速已经到期");
                surplusQuickTime = 0;
            }
        }

        GzEventManager.Instance().triggerEvent(42000, null);
        checkSpeed();
    }

    public void checkSpeed()
    {
        if (surplusQuickTime > 0)
        {
            Speed = 2;
        }
        else
        {
            Speed = 1;
        }
    }

    /// <summary>
    /// Multiplier text on a scale where 10000 is 1x, matching getQuickMultipleShowValue: level 2
    /// gives 20000 and X200%. Level 0 and any value outside 1 to 4 fall through to the default.
    /// </summary>
    public string getQuickMultiple()
    {
        switch (quickLv)
        {
            case 1:
                return "15000";
            case 2:
                return "20000";
            case 3:
                return "25000";
            case 4:
                return "30000";
            default:
                return "10000";
        }
    }

    public string getQuickMultipleShowValue()
    {
        switch (quickLv)
        {
            case 1:
                return "X150%";
            case 2:
                return "X200%";
            case 3:
                return "X250%";
            case 4:
                return "X300%";
            default:
                return "X100%";
        }
    }


    public string getShowTime()
    {
        // Whole seconds are multiplied by 1000 and then 10000, which is 10,000,000 per second, the
        // .NET tick rate. For example, 90 seconds becomes 900,000,000.
        return TimeTools.getString_MMSS_OfClientTime(((int)surplusQuickTime) * 1000 * 10000L);
    }


    /// <summary>
    /// Speed keeps its value until checkSpeed runs.
    /// </summary>
    public void clearData()
    {
        surplusQuickTime = 0;
        quickLv = 0;
        serverSurplusQuickTime = 0;
    }
}
