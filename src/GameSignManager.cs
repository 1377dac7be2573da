/*
 * Tracks the sign-in streak and the yearly activity count, each as a current and a best value, in
 * one shared instance created on first use of Instance. addSign moves both streak values, and
 * checkRedDot reads them together with the signed-today flag. The activity getters combine the
 * stored count with today's active value from GameTaskVarManager and the daily threshold from
 * HotDownConfig. The getters for conditions return the best value once it reaches the asked
 * amount, and the current one otherwise.
 */
using UnityEngine;

public class GameSignManager
{
    //连续签到天数
    public int curSignCount;

    //连续最大签到天数
    public int signCountMax;

    //是否签到过标志
    public bool signFlag = false;

    private static GameSignManager instance;

    public static GameSignManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameSignManager();
            }
            return instance;
        }
    }
    /// <summary>
    /// 增加签到天数
    /// </summary>
    public void addSign()
    {
        // The best value only rises: current 4 and best 4 give 5 and 5, while current 2 and best 9
        // give 3 and 9.
        curSignCount++;
        if (curSignCount >= signCountMax)
        {
            signCountMax = curSignCount;
        }
    }

    public void checkRedDot()
    {
        // The hint under key 7 shows only while today is unsigned and the best streak is below 10.
        RedDotVatSystem.GetInstance().setRedDotValue(7L, !signFlag&& signCountMax<10);
    }

    public int getCurActivityCount()
    {
        //今日已经签到了
        if (activityFlag)
        {
            return curActivityCount;
        }
        else
        {
            //今日满足了签到要求 签到次数加一
            if (GameTaskVarManager.Instance().curDayActiveValue >= getOneDayNeedActivity())
            {
                return curActivityCount+1;
            }
            else
            {
                return curActivityCount;
            }
        }
    }

    public int getOneDayNeedActivity()
    {
        return Singleton<HotDownConfig>.Instance.oneDayActivityValue;
    }

    public int getActivityCountOfCondition(int value)
    {
        // Once the best count meets the asked value it is returned, so a met goal stays met: best
        // 7 and value 5 give 7, while best 3 falls back to the current count.
        if (activityCountMax>=value)
        {
            return activityCountMax;
        }
        return getCurActivityCount();
    }

    public int getSignCountOfCondition(int value)
    {
        if (signCountMax>=value)
        {
            return signCountMax;
        }
        return curSignCount;
    }

    public void testAddSign()
    {
        signCountMax++;
        curSignCount++;
    }

    public void testSubSign()
    {
        signCountMax--;
        curSignCount --;
        // Both counters are floored at zero after the decrement.
        if (curSignCount <0)
        {
            curSignCount = 0;
        }
        if (signCountMax<0)
        {
            signCountMax = 0;
        }
    }

    public void testAddActivity()
    {
        activityCountMax++;
        curActivityCount++;
    }

    public void testSubActivity()
    {
        activityCountMax--;
        curActivityCount--;
        if (curActivityCount<0)
        {
            curActivityCount = 0;
        }
        if (activityCountMax<0)
        {
            activityCountMax = 0;
        }
    }


    public void testAddFriend()
    {
        InvitationLogItem itemLog = new InvitationLogItem();
        itemLog.effective = 0;
        Singleton<GameShareRedData>.Instance.invitationLogSystem.putData(itemLog);
    }

    public void testSubFriend()
    {
        if (Singleton<GameShareRedData>.Instance.invitationLogSystem.size()>0)
        {
            Singleton<GameShareRedData>.Instance.invitationLogSystem.removeOfIndex( Singleton<GameShareRedData>.Instance.invitationLogSystem.size()-1);
        }
    }

    //年活动签到次数
    public int curActivityCount;
    //最大年活动签到次数
    public int activityCountMax;
    //本日已经签到过了
    public bool activityFlag;
}
