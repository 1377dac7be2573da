/*
 * A debug panel for the step log. Each inspector toggle is cleared in Update and then runs its
 * action once, printing through Debug.LogError. It reads GzDebug_StepSystem.Instance, so it shows
 * only entries already added there. It can also dump match data or compare server and client time
 * conversions.
 */
using System.Collections.Generic;
using UnityEngine;

public class GzDebug_Mono : SingletonMono<GzDebug_Mono>
{
    public bool showAll = false;
    public bool showCurStage = false;
    public LOG_TYPE logType;
    public bool showLogType = false;
    public bool showLine = false;
    public bool showMatchData = false;
    public bool testTime = false;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (showAll)
        {
            showAll = false;
            showAllLogic();
        }

        if (showCurStage)
        {
            showCurStage = false;
            showCurStageLogic();
        }

        if (showLogType)
        {
            showLogType = false;
            showLogTypeLogic();
        }

        if (showLine)
        {
            showLine = false;
            StringBuffer buff = new StringBuffer();
            buff.append("------------------------------------------------------");
            Debug.Log(buff.getMessage());
        }

        if (showMatchData)
        {
            showMatchData = false;
            showMatchDataLogic();
        }

        if (testTime)
        {
            testTime = false;
            testTimeLogic();
        }
    }

    public void showAllLogic()
    {
        // The base message comes first, then every entry in stored order with its time and colour
        // markup.
        Debug.LogError(GzDebug_StepSystem.Instance.getBaseMessage());
        for (int i = 0; i < GzDebug_StepSystem.Instance.size(); i ++)
        {
            Debug.LogError(GzDebug_StepSystem.Instance.getItemOfIndex(i).getLogMessage());
        }
    }

    public void showCurStageLogic()
    {

    }

    public void showLogTypeLogic()
    {
        // Filters by the logType field at any level and prints the plain form, without colour or
        // time.
        List<GzDebug_StepItem> itemList = GzDebug_StepSystem.Instance.getAllItemOfType(logType);
        for (int i = 0; i < itemList.Count; i ++)
        {
            Debug.LogError(itemList[i].getMessage());
        }
    }

    public void showMatchDataLogic()
    {
        Debug.LogError(Singleton<GameMatchData>.Instance.getMessage());
        Debug.LogError(Singleton<GameMatchData>.Instance.getMessageOfMatchUserData());
    }

    public void testTimeLogic()
    {
        // A fixed server timestamp, used only to show what getTimeOfClientTime returns for it.
        long serverTime = 1593619320;

        long clientTime = TimeTools.getTimeOfClientTime(serverTime);

        long serverTime_1 = TimeTools.getTimeOfServerTime();
        // DateTime.Ticks counts 100-nanosecond intervals, so this value is on a different scale
        // from a seconds-based timestamp such as serverTime.
        long clientTime_1 = System.DateTime.Now.Ticks;

        StringBuffer info = new StringBuffer();
        info.append("服务器时间" + serverTime);
        info.append("转换成客户端时间为" + clientTime);

        info.append("客户端时间为" + clientTime_1);
        info.append("客户端转为服务器时间为" + serverTime_1);

        Debug.LogError(info.getMessage());
    }
}
