/*
 * Tracks a lucky box that refills one open every maxTime seconds, up to a configured maximum.
 * checkData restores the count and timer from GameCountData and credits the whole periods that
 * passed while the game was away; updateLogic adds opens while it runs, and getReward spends one.
 * The timer start is held in DateTime ticks but saved as seconds since midnight, so checkData
 * rebuilds it through TimeTools. rewardIndex holds the rolled reward, where 0 means none and any
 * other value is a 1-based index into LuckyBoxSystem.
 */
using UnityEngine;
using System;

public class GameBoxData : Singleton<GameBoxData>
{
    //最大倒计时时间
    public int maxTime = 600;
    //上次开始的时间
    public long curBeginTime;
    //当前个数
    public int boxCanOpenCount;
    //获得数值的类型(获得前为0,生成后为getNewValue 值)
    public int rewardIndex;
    //循环计数,每30次保存一次
    public int loopIndex = 0;



    /// <summary>
    /// Editor test switches: Update runs the matching test once and clears the flag.
    /// </summary>
    public bool testTime = false;
    public bool testToTime = false;
    public string testStr = "10";

    public int getCurDayDataOfNumber()
    {
        int dayNum = TimeTools.getDayOfNumber();
        Debug.Log("日 数字是" + dayNum);
        return dayNum;
    }

    public void SaveDayData()
    {
        Singleton<GameCountData>.Instance.setCount(CountType.CT_LUCKY_TIME, getSaveCurBeginTime(), true);
        Singleton<GameCountData>.Instance.setCount(CountType.CT_LUCKY_CUR_COUNT, boxCanOpenCount, true);
        Singleton<GameCountData>.Instance.setCount(CountType.CT_LUCKY_VALUE, rewardIndex, true);
    }
    //检查数据
    public void checkData()
    {
        StringBuffer sb = new StringBuffer();

        // The saved time is seconds since midnight; a value of 0 or less is treated as never
        // started.
        boxCanOpenCount = Singleton<GameCountData>.Instance.getCount(CountType.CT_LUCKY_CUR_COUNT);
        int curBeginTimeSec = Singleton<GameCountData>.Instance.getCount(CountType.CT_LUCKY_TIME);
        rewardIndex = Singleton<GameCountData>.Instance.getCount(CountType.CT_LUCKY_VALUE);
        if (GzTest.TEST_LUCKY_BOX_DATA)
        {
            boxCanOpenCount = 0;
            curBeginTimeSec = 54000;
        }
        
        sb.append("读取到上次已经可以打开 " + boxCanOpenCount +" 次");
        sb.append("上次的时间为 " + curBeginTimeSec);

        // When the count is already full, curBeginTime is not rebuilt; getReward restarts the
        // timer once an open is spent.
        if (boxCanOpenCount >= GetMaxOpenCount())
        {
            sb.append("已经满了,不管");
        }
        else
        {
            sb.append("没满 ");
            if (curBeginTimeSec <= 0)
            {
                curBeginTimeSec = 0;
                sb.append("首次打开,不管");
                clearTime();
            }
            else
            {
                // The saved seconds are turned back into ticks; if the result lies after now, the
                // start must have been on the previous day, so one day is taken off.
                long datetime = TimeTools.GetCurDateTimeOfSec(curBeginTimeSec);
                if (datetime > System.DateTime.Now.Ticks)
                {
                    datetime -= System.TimeSpan.TicksPerDay;
                }
                // Dividing ticks by 10,000,000 gives whole seconds.
                int totalSec = (int)((System.DateTime.Now.Ticks - datetime) / 1000 / 10000);

                sb.append("累计过了" + totalSec + "秒");
                sb.append("每" + maxTime + "秒为一次" );

                // Counts whole periods, e.g. totalSec 1500 with maxTime 600 gives (1500 - 300) /
                // 600 = 2 extra opens.
                int tempInt = (totalSec - (totalSec % maxTime)) / maxTime;
                sb.append("可以额外增加" + tempInt + "次");

                boxCanOpenCount += tempInt;

                // Clamped to the maximum, and the timer restarts from now because nothing more can
                // accrue.
                if (boxCanOpenCount >= GetMaxOpenCount())
                {
                    boxCanOpenCount = GetMaxOpenCount();
                    datetime = System.DateTime.Now.Ticks;
                }
                else
                {
                    // Moves the start forward by the credited periods at 10,000,000 ticks per
                    // second, so in the example the 300 leftover seconds still count toward the
                    // next open.
                    datetime = datetime + (10000000L * maxTime * tempInt);
                    sb.append("时间累计增加");
                }

                curBeginTime = datetime;
                sb.append("新的时间应为" + TimeTools.getShortTimeStrOfClientTime(curBeginTime));

                sb.append("最终变为" + boxCanOpenCount + "次");
            }
        }

        // Saved on every path, including the full and first-run ones.
        SaveDayData();
    }

    /// <summary>
    /// 返回当前已经等了多久了
    /// </summary>
    /// <returns></returns>
    public int getCurTime()
    {
        int curTime = 0;
        // Seconds since curBeginTime, capped at maxTime so the countdown never goes below zero,
        // e.g. 450 elapsed shows 150 left as MM:SS.
        curTime = (int)((System.DateTime.Now.Ticks - curBeginTime) / 1000 / 10000);
        if (curTime > maxTime)
        {
            curTime = maxTime;
        }

        return curTime;
    }

    /// <summary>
    /// 返回当前的等待时间
    /// </summary>
    /// <returns></returns>
    public string getCurTimeOfShow()
    {
        var tempSec = maxTime - getCurTime();
        if (tempSec < 0)
        {
            tempSec = 0;
        }

        return TimeTools.getString_MMSS_OfSec(tempSec);
    }

    /// <summary>
    /// 是否可以打开宝箱
    /// </summary>
    /// <returns></returns>
    public bool canOpenLuckyBox()
    {
        return boxCanOpenCount > 0;
    }

    public void updateLogic()
    {
        bool needSave = false;
        // The timer only accrues while the count is below the maximum; reaching maxTime adds one
        // open, restarts the timer and saves at once instead of waiting for the 30-call save.
        if (!isFullCount() && getCurTime() >= maxTime)
        {
            boxCanOpenCount++;
            clearTime();
            needSave = true;
        }
        
        //每30次保存一次
        loopIndex++;
        if (loopIndex >= 30) needSave = true;

        if (needSave)
        {
            loopIndex = 0;
            //保存数据
            SaveDayData();
        }
    }

    public int getNewValue()
    {
        // The random index is stored plus one, so 0 stays free to mean no reward.
        rewardIndex = LuckyBoxSystem.Instance.randomIndex() + 1;
        Singleton<GameCountData>.Instance.setCount(CountType.CT_LUCKY_VALUE, rewardIndex);
        return rewardIndex;
    }

    public void getReward()
    {
        if (boxCanOpenCount > 0)
        {
            // Leaving the full state restarts the timer, which updateLogic ignores while full,
            // e.g. with max 3 and count 3 the timer starts and the count drops to 2.
            if (boxCanOpenCount == GetMaxOpenCount())
            {
                startCountTime();
            }

            boxCanOpenCount--;

            clearRewardValue();
            //保存数据
            SaveDayData();
        }
    }

    public bool hasRewardValue()
    {
        return rewardIndex != 0;
    }

    public int getRewardIconType()
    {
        return LuckyBoxSystem.Instance.getItemOfIndex(rewardIndex-1).getIconType();
    }

    public void clearRewardValue()
    {
        rewardIndex = 0;
        Singleton<GameCountData>.Instance.setCount(CountType.CT_LUCKY_VALUE, rewardIndex);
    }

    public string getRewardValue()
    {
        new StringBuffer();
        
        // Only a rolled, in-range index gives a value: the default stage's per-unit production
        // times the item value via StringMath.Mult, then adjusted by the quick multiple while
        // quick state is active; anything else returns "0".
        if (rewardIndex>0&&rewardIndex <= LuckyBoxSystem.Instance.size())
        {
            var item = LuckyBoxSystem.Instance.getItemOfIndex(rewardIndex - 1);

            var baseValue = ColumnManager.Instance().getDefaultStageColumnSystem().getCurProduceOfSecOfMinOne();

            var rewardValue = StringMath.Mult(baseValue,item.value.ToString());

            string showValue = rewardValue;
            if (Singleton<QuickVarData>.Instance.isQuickSta())
            {
                showValue = StringMathTools.calc_Percentage(rewardValue, Singleton<QuickVarData>.Instance.getQuickMultiple());
            }
            Debug.Log("未加成前"+ rewardValue+"加成后"+ showValue);
            return showValue;
        }

        return "0";
    }

    public string getRewardValueOfShow()
    {
        return StringMath.getShowString(getRewardValue());
    }

    /// <summary>
    /// 返回最大可打开次数,调后台可以配置
    /// </summary>
    /// <returns></returns>
    public int GetMaxOpenCount()
    {
        // Read from GameTempData's CDN_Data on every call rather than cached.
        return Singleton<GameTempData>.Instance.CDN_Data.luckyBoxCount; ;
    }

    public int getCanGetValue()
    {
        return this.boxCanOpenCount;
    }

    public void startCountTime()
    {
        curBeginTime = System.DateTime.Now.Ticks;
    }

    public bool isFullCount()
    {
        return boxCanOpenCount >= GetMaxOpenCount();
    }



    public void clearTime()
    {
        //当前时间
        curBeginTime = System.DateTime.Now.Ticks;
    }

    public int getSaveCurBeginTime()
    {
        // Keeps only the time of day, e.g. 13:05:20 saves 20 + 5*60 + 13*3600 = 47120; the date is
        // dropped, and checkData infers it.
        System.DateTime dt = new System.DateTime(curBeginTime);

        //小时,分钟乘60
        Debug.Log(dt.Hour + " : " + dt.Minute+":"+dt.Second);
        int totalSec = dt.Second + (dt.Minute * 60) + (dt.Hour * 60 * 60);
        Debug.Log("总秒数" + dt.Second);
        Debug.Log("获得保存时间" + totalSec + "秒");
        return totalSec;
    }

    public void Update()
    {
        if (testTime)
        {
            testTime = false;

            testTimeLogic();
        }

        if (testToTime)
        {
            testToTime = false;

            testToTimeLogic();
        }
    }

    public void testTimeLogic()
    {
        var sec = getSaveCurBeginTime();
    }

    public void testToTimeLogic()
    {
        long dd = TimeTools.GetCurDateTimeOfSec(long.Parse(testStr));

        System.DateTime dt = new System.DateTime(dd);
    }

    public string getRewardOfTitle()
    {
        return LuckyBoxSystem.Instance.getItemOfIndex(rewardIndex-1).title;
    }
}
