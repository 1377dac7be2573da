/*
 * One step-log entry holding an ordering number, type, level, title and message. It prints either
 * as a plain line or as a timed line whose title and level carry HTML colour codes taken from
 * GzDebug_Constant's tables.
 */
using UnityEngine;

public class GzDebug_StepItem:ABS_SystemItemDataOfLong
{
    public int index;
    public LOG_TYPE type;
    public string message;
    public string title;
    public LOG_LEVEL logLevel;

    public long getKey()
    {
        return index;
    }

    public string getMessage()
    {
        return "类型" + type + " 顺序 " + index + "标题 " + title + " 信息 : " + message;
    }

    private string getColorOfLv()
    {
        // The level's integer value must index one of LOG_LV_COLOR's six entries.
        return ColorUtility.ToHtmlStringRGB(GzDebug_Constant.LOG_LV_COLOR[(int)logLevel]);
    }

    private string getColorOfType()
    {
        Color color;
        // Types outside the table fall back to entry 0; ToHtmlStringRGB yields six hex digits with
        // no '#', e.g. "FF0000" for red.
        if (((int)type) >= 0 && ((int)type) < GzDebug_Constant.LOG_TYPE_COLOR.Length)
        {
            color = GzDebug_Constant.LOG_TYPE_COLOR[(int)type];
        }
        else
        {
            color = GzDebug_Constant.LOG_TYPE_COLOR[0];
        }

        return ColorUtility.ToHtmlStringRGB(color);
    }

    public string getLogMessage(bool andTime = true)
    {
        StringBuffer buff = new StringBuffer();
        if (andTime)
        {
            // Time.time is the number of seconds since the game started.
            buff.append(Time.time + " ");
        }

        buff.appendOfColor(this.title, this.getColorOfType(), false);
        buff.appendOfColor(this.logLevel + "", this.getColorOfLv(), false);
        buff.appendNotChange(this.message);
        return buff.getMessage();
    }

    public GzDebug_StepItem(int _index, string _title, string _msg, LOG_TYPE _type = LOG_TYPE.LT_NULL, LOG_LEVEL _lv = LOG_LEVEL.L1)
    {
        this.index = _index;
        this.type = _type;
        this.message = _msg;
        this.title = _title;
        this.logLevel = _lv;
    }

    public LOG_TYPE getType()
    {
        return this.type;
    }

    public LOG_LEVEL getLevel()
    {
        return this.logLevel;
    }
}
