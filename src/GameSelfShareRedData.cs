/*
 * Tracks a cash payout, counted in cents, that is credited up front while its display value
 * catches up over a refill window. addLastTime opens or extends that window, stored as a start
 * tick and a length in ticks. getLastTime and isTimeOut read the window against DateTime.Now.
 * getCurShowGetAllShareRed subtracts the value still to accrue from the credited total.
 * setTestData credits a number of minutes' worth of value and then extends the window by the same
 * span, logging the state before and after.
 */
using System;
using UnityEngine;

public class GameSelfShareRedData {
    public int self_share_red_value;
    /// <summary>
    /// Length of the refill window in DateTime ticks, where 10,000 ticks make a millisecond; zero
    /// or less means no window is open.
    /// </summary>
    public long lastTime = 0;  // 剩余多少时间就回满24小时( 以10000采量为单位)
    /// <summary>
    /// DateTime.Now.Ticks taken when the current window was opened, so the expiry is this plus
    /// lastTime.
    /// </summary>
    public long lastTimeOfClientTime;// 客户端记录的开始时间

    public const int OneShareRedTime = 10;                     // 注意: 不能修改,除非截断问题. 每10秒针产分红一次

    /// <summary>
    /// Static, so every instance shares this rate; the per-minute and per-tick values below are
    /// derived from it.
    /// </summary>
    public static int day_share_red_value = 17280;             // 日产(以分为单位 17280)

    /// <summary>
    /// 添加时间
    /// </summary>
    /// <param name="sec"></param>
    public void addLastTimeOfSec(int sec) {
        // Non-positive second counts are ignored.
        if (sec > 0) {
            addLastTime(sec * 1000L * 10000);
        }
    }
    /// <summary>
    /// 添加时间
    /// </summary>
    /// <param name="_lastTime"></param>
    public void addLastTime(long _lastTime) {
        // With no open window or an expired one, a new window starts now with the given length;
        // otherwise the length is added to the running window, which pushes its expiry later by
        // that amount.
        if (lastTime <= 0) {
            lastTimeOfClientTime = DateTime.Now.Ticks;
            this.lastTime = _lastTime;
        } else {
            if (isTimeOut()) {
                this.lastTime = _lastTime;
                this.lastTimeOfClientTime = DateTime.Now.Ticks;
            } else {
                this.lastTime += _lastTime;
            }
        }
        Debug.LogError("当前时间" + lastTimeOfClientTime);
    }

    public void setTestData(int  time = 3) {
        StringBuffer msg = new StringBuffer();
        msg.append("设置获得"+time+"分钟");
        msg.append("每分钟获得"+getOneMinuteShareRedValue());
        // With the default rate of 12 per minute and time 3, this credits 36 before the window is
        // extended.
        int _add = getOneMinuteShareRedValue() * time;
        msg.append("本次累计应获得" + _add);
        msg.append("原应到帐" + self_share_red_value);
        self_share_red_value += _add; ;
        msg.append("现最终原应到帐" + self_share_red_value);
        bool isTimeOut = this.isTimeOut();
        msg.append("原时间是否到期" + isTimeOut);

        if (!isTimeOut) {
            msg.append("未到期,需要累计计算");
            string v1 = TimeTools.getFullDateTime(new DateTime(getTimeOutTime()));
            msg.append("原到期时间应是"+v1);

            string v2 = TimeTools.getFullTime(getTimeOutTime() - DateTime.Now.Ticks);
            msg.append("剩余" + v2);
        }

        // For time 3 this is 1,800,000,000 ticks, which is 180 seconds.
        this.addLastTime(time*60*1000*10000);

        string v = TimeTools.getFullDateTime(new DateTime(getTimeOutTime()));
        msg.append("最终到期时间应为" + v);

        string v_ = TimeTools.getFullTime(getTimeOutTime() - DateTime.Now.Ticks);
        msg.append("最终剩余时间为" + v_);

        Debug.Log(msg.getMessage());
    }

    /// <summary>
    /// 获得剩余时间/S,负数为已回满
    /// </summary>
    public int getLastTime() {
        int v = 0;
        if (lastTime > 0) {
            // Ticks are divided by 10,000 and then 1,000 to give whole seconds; an expired window
            // clamps to 0.
            v = (int)((getTimeOutTime() - DateTime.Now.Ticks) / 10000 / 1000);
            if (v < 0) {
                v = 0;
            }
        } 
        return v;
    }

    /// <summary>
    /// 是否已过期,是就应回满 
    /// </summary>
    public bool isTimeOut() {
        // A window with no length counts as expired.
        if (lastTime > 0) {
            long timeOut = getTimeOutTime();
            long now = DateTime.Now.Ticks;
            if (now >= timeOut) {
                return true;
            }
        } else if(lastTime <= 0) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获得超时时间
    /// </summary>
    public long getTimeOutTime() {
        return lastTimeOfClientTime + lastTime;
    }

    /// <summary>
    /// 计算当前每次产出的值
    /// </summary>
    public int getOneShareRedValue() {
        // 17280 / 24 = 720 per hour, / 60 = 12 per minute, / 12 = 1; integer division drops any
        // remainder.
        return (day_share_red_value/ 24 /60/ 12);
    }

    /// <summary>
    /// 计算当前每分钟的值
    /// </summary>
    public static int getOneMinuteShareRedValue() {
        return (day_share_red_value / 24 / 60 );  // 1天= 24小时=24*60 分
    }

    /// <summary>
    /// 获得当前显示的总钱数,应 当 前我自己存的钱-= 一天/24小时/60分10信针/6{每分钟照产出,}*6 (剩余时间/30)分钟)
    /// </summary>
    public int getCurShowGetAllShareRed() {
        int curGetAll = 0;

        var msg = new StringBuffer();
        msg.append("最终应到" + self_share_red_value);
        int lastTime = getLastTime();
        // Example: total 500 with 300 s left gives 12 * 300 / 60 = 60 still to accrue, so 440 is
        // shown.
        if (lastTime > 0) { // // 实际还有多少未到账
            msg.append("有剩余时间,也就是应有未到账的钱 剩余"+ lastTime +"秒");
            msg.append("当前日产为" + day_share_red_value);
            int curMinuteV = getOneMinuteShareRedValue();
            msg.append("每分钟产" + curMinuteV);
            int miuteExp = curMinuteV * lastTime / 60;
            msg.append("剩于约要产出" + miuteExp);                  // 剩余未算钱
            curGetAll = self_share_red_value - miuteExp;       // 当前应取的钱
            if (curGetAll < 0) {
                curGetAll = 0;
                msg.append("修正时间为0");
            }
            msg.append("最前应是" + curGetAll + "钱");
        } else {
            msg.append("无剩余时间,也就是都应到账");
            curGetAll = self_share_red_value;
        }
        Debug.LogError(msg.getMessage());
        return curGetAll;
    }

    /// <summary>
    /// 获得最终到帐金额现实
    /// </summary>
    public string getPickupValueOfShow() {
        // Cents to units, so 440 becomes "4.4".
        return ((float)getCurShowGetAllShareRed() / 100).ToString();
    }
}
