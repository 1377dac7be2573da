using System;
using UnityEngine;

public class TimeTools
{

    public const int DEFAULT_SEC = 1000;
    public const int DEFAULT_MINUTE = DEFAULT_SEC * 60;




    /// <summary>
    /// 1970-01-01 0点(UTC) 在本地时钟上的时刻,单位: 毫秒
    /// </summary>
    /// <returns></returns>
    public static long C_JAVA_TIME(){
        return LocalEpochTicks() / 10000 +getTimeDiff();
    }

    /// <summary>
    /// c的1970-01-01 0点(UTC) 在本地时钟上的时刻
    /// </summary>
    /// <returns></returns>
    public static long C_C_TIME(){
        return LocalEpochTicks() + getTimeDiff();
    }

    /// <summary>
    /// The unix epoch as the local clock shows it, in ticks.
    /// </summary>
    static long LocalEpochTicks(){
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks + TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).Ticks;
    }
    /// <summary>
    /// 获取服务器时间,单位: 毫秒
    /// </summary>
    /// <returns></returns>
    public static long getTimeOfServerTime()
    {
        return (DateTime.Now.Ticks - C_C_TIME()) / 10000;
    }
    /// <summary>
    /// 服务器时间转换为客户端时间
    /// </summary>
    /// <param name="javaservertime"></param>
    /// <returns></returns>
    public static long getTimeOfClientTime(long javaservertime)
    {
        return javaservertime * 10000 + C_C_TIME();
    }
    /// <summary>
    /// 获取客户端现实时间
    /// </summary>
    /// <returns></returns>
    public static long getTimeOfClientTime()
    {
        return DateTime.Now.Ticks;
    }
    /// <summary>
    /// 获取客户端字符串
    /// </summary>
    /// <returns></returns>
    public static string getTimeStrOfClientTime()
    {
        DateTime dt = new DateTime(getTimeOfClientTime());
        return dt.ToString("dd HH:mm:ss");
    }

    /// <summary>
    /// 获取服务器时间文本
    /// </summary>
    /// <returns></returns>
    public static string getTimeStrOfServerTime()
    {
        return getTimeStrOfServerTime(getTimeOfServerTime());
    }


    /// <summary>
    /// 获取服务器时间文本
    /// </summary>
    /// <returns></returns>
    public static string getTimeStrOfServerTime(long javaservertime)
    {
        DateTime dt = new DateTime((javaservertime + C_JAVA_TIME()) * 10000);
        return dt.ToString("yyyy-MM-dd HH:mm:ss");
    }
    /// <summary>
    /// 获取年月日表述的宽字符串
    /// </summary>
    /// <returns>The time string of sever time_y_m_d.</returns>
    /// <param name="javaservertime">Javaservertime.</param>
    public static string getTimeStrOfSeverTime_y_m_d(long javaservertime)
    {
        DateTime dt = new DateTime((javaservertime + C_JAVA_TIME()) * 10000);
        return dt.ToString("yyyy-MM-dd");
    }
    public static string getTimeStrOfSeverTime_y_m_d(DateTime dt)
    {
        return dt.ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// 获取客户端的 小时 分钟 秒
    /// </summary>
    /// <returns>The time string of client time_H h_M mi_S sec.</returns>
    /// <param name="clienttime">Clienttime.</param>
    public static string[] getTimeStrOfClientTime_HH_mm_ss(long clienttime)
    {
        string[] str = new string[3];
        DateTime dt = new DateTime(clienttime);
        str[0] = dt.ToString("HH");
        str[1] = dt.ToString("mm");
        str[2] = dt.ToString("ss");
        return str;
    }

    /// <summary>
    /// 获取服务器时间文本
    /// </summary>
    /// <returns></returns>
    public static string[] getTimeStrOfServerTime_HH_mm_ss(long javaservertime)
    {
        string[] str = new string[3];
        DateTime dt = new DateTime((javaservertime + C_JAVA_TIME()) * 10000);
        str[0] = dt.ToString("HH");
        str[1] = dt.ToString("mm");
        str[2] = dt.ToString("ss");
        return str;
    }


    public static string getShortTimeStrOfServerTime(long javaservertime)
    {
        DateTime dt = new DateTime((javaservertime + C_JAVA_TIME()) * 10000);
        return dt.ToString("dd HH:mm:ss");
    }

    public static string getShortTimeStrOfClientTime(long clienttime)
    {
        DateTime dt = new DateTime(clienttime);
        return dt.ToString("dd HH:mm:ss");
    }
    public static string getTimeStrOfClientTime(long javaservertime)
    {
        DateTime dt = new DateTime((javaservertime + C_JAVA_TIME()) * 10000);
        return dt.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// 获取服务器时间和现在时间的差距
    /// </summary>
    /// <param name="javaservertime"></param>
    /// <returns></returns>
    public static float getTimeDelayFormNow(long javaservertime)
    {
        return (getTimeOfServerTime() - javaservertime) * (1f / 1000f);
    }

    public static int[] getCountTimeOf(long total)
    {
        int totalSec = (int)(total / 1000);
        int H = totalSec / 3600;
        int i = (totalSec - H * 3600) / 60;
        int S = totalSec % 60;
        return new int[] { H, i, S };
    }

    /// <summary>
    /// 获取客户端从1970 到现在的时间，单位 毫秒
    /// </summary>
    /// <returns></returns>
    public static long getClientTimeForm1970()
    {
        return (getTimeOfClientTime() - C_C_TIME())/10000;
    }
    /// <summary>
    /// 获取格式化的服务器时间
    /// </summary>
    /// <param name="javaservertime"></param>
    /// <returns></returns>
    public static long getFormatTimeOfServer(long javaservertime)
    {
        DateTime dt = new DateTime((javaservertime + C_JAVA_TIME()) * 10000);
        return dt.Ticks;
    }
    /// <summary>
    /// 差距时间
    /// </summary>
    static long timeDiff = -1;

    static long getTimeDiff()
    {
        if (timeDiff == -1)
        {
            timeDiff = 0;
        }
        return timeDiff;
    }

    //------工具

    /// <summary>
    /// 获取完整的时间
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static string getFullDateTime(DateTime dt)
    {
        return dt.ToString("yyyy-MM-dd HH:mm:ss");
    }
    /// <summary>
    /// 获取完整的时间
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static string getFullDateTime(long client_time)
    {
        DateTime dt = new DateTime(client_time);
        return dt.ToString("yyyy-MM-dd HH:mm:ss");
    }
    /// <summary>
    /// 获取完整的时间
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static string getFullTime(DateTime dt)
    {
        return dt.ToString("HH:mm:ss");
    }
    /// <summary>
    /// 获取时间的
    /// </summary>
    /// <param name="client_time"></param>
    /// <returns></returns>
    public static string getString_MMSS_OfClientTime(long client_time)
    {
        
        DateTime dt = new DateTime(client_time);
        return dt.ToString("HH:mm:ss");
    }
    public static string getString_MMSS_OfSec(long client_time)
    {
        
        DateTime dt = new DateTime(client_time* 1000 * TimeSpan.TicksPerMillisecond);
        return dt.ToString("mm:ss");
    }
    /// <summary>
    /// 获取完整的时间
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static string getFullTime(long time)
    {
        DateTime dt = new DateTime(time);
        return dt.ToString("HH:mm:ss");
    }
    /// <summary>
    /// 获取完整的时 简短
    /// </summary>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static string getFullDateTimeOfShortHH(long time)
    {
        DateTime dt = new DateTime(time);
        return dt.ToString("H:mm:ss");
    }


    /// <summary>
    /// 获取今天 用来 判定 跨天
    /// </summary>
    /// <returns></returns>
    public static int getDayOfNumber()
    {

        return int.Parse(DateTime.Now.ToString("yyMMdd"));


    }

    public static long getSurplusTimeToNextDay(){

        DateTime dt_now = DateTime.Now;

        long cur_day_time = (dt_now.Hour * 60 * 60 + dt_now.Minute * 60 + dt_now.Second)*1000* TimeSpan.TicksPerMillisecond;

        return TimeSpan.TicksPerDay - cur_day_time;



    }
    public static string getSurplusTimeToNextDayOfShow(){

        return getFullTime(new DateTime(getSurplusTimeToNextDay()));
    }
    public static bool IsSameDate(DateTime date1, DateTime date2){
        
        return date1.ToLongDateString() == date2.ToLongDateString();
    }

    /// <summary>
    /// 是否在date1的第二天
    /// </summary>
    /// <returns><c>true</c>, if next date was ised, <c>false</c> otherwise.</returns>
    /// <param name="date1">Date1.</param>
    /// <param name="date2">Date2.</param>
    public static bool IsNextDate(DateTime date1, DateTime date2) {
        return new DateTime (date2.Ticks + GetOneDayTicks ()).ToLongDateString () == date1.ToLongDateString ();
    }

    /// <summary>
    /// 获得一天的过期偏移值
    /// </summary>
    /// <returns></returns>
    public static long GetOneDayTicks ()
    {
        return TimeSpan.TicksPerDay;
    }

    
    /// <summary>
    /// 获取date 向前数几天的时间日期
    /// </summary>
    /// <param name="date"></param>
    /// <param name="day"></param>
    /// <returns></returns>
    public static DateTime GetSubDay(DateTime dt,int day ){
        return new DateTime(dt.Ticks - GetOneDayTicks() * day);
    }

    public static DateTime getDateTimeOfString(string str){
       return  DateTime.Parse(str);
    }

    public static int getTimeOfSec(long clientTime)
    {
        clientTime /= TimeSpan.TicksPerMillisecond;
        return (int)(clientTime / 1000);
    }
    /// <summary>
    /// 获取时间戳
    /// </summary>
    /// <returns></returns>
    public static long GetCurDateTimeOfSec(long add_sec)
    {
        DateTime dt = DateTime.Now;
        long cur_day_time = dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second ;
        return dt.Ticks - cur_day_time * (long)1000 * TimeSpan.TicksPerMillisecond + add_sec*1000* TimeSpan.TicksPerMillisecond;
    }
    /// <summary>
    /// 日期时间戳
    /// </summary>
	
    public static string getTimeStamp()
    {
        DateTime dt = DateTime.Now;
		UnityEngine.Debug.Log (dt.Ticks);
        return dt.ToString("yyyyMMddHHmmssfff");
    }
}
