/*
 * Measures elapsed milliseconds between two reads of TimeTools.getTimeOfServerTime. Construction
 * or reStart stores start, setEnd stores end, and getDiffTime subtracts the two. end is 0 until
 * setEnd runs, so a difference read before then is negative.
 */
using UnityEngine;

public class TimeToolsItem
{
    /// <summary>
    /// 临时计数器
    /// </summary>
    long start;
    long end;
    string name = "";
    public TimeToolsItem()
    {
        // setStart is virtual, so a subclass override runs here, before that subclass's own
        // constructor body.
        setStart();
    }
    public TimeToolsItem(string _name)
    { 
        name = _name;

        setStart();
    }

    public void setStart(long time)
    {
        start = time;
    }
    public virtual void setStart()
    {
        start = TimeTools.getTimeOfServerTime();
    }
    public void setEnd()
    {
        end = TimeTools.getTimeOfServerTime();
    }

    public long getDiffTime()
    {
        return end - start;
    }
    /// <summary>
    /// Example: started at 1000 ms and called at 1250 ms, this records end as 1250 and returns 250.
    /// </summary>
    public long getDiffTimeOfEndLogic()
    {
        setEnd();
        return end - start;
    }

    public void print(string str)
    {
        Debug.LogError(name + "间隔时间" + getDiffTime()+":"+str);
    }
    public void print()
    {
        print("");
    }



    public string getMessage()
    {
        return getMessage("");
    }
    public string getMessage(string str)
    {
        return name + "间隔时间" + getDiffTime() + ":" + str;
    }


    public virtual void reStart()
    {
        setStart();
    }
    /// <summary>
    /// Supports lap timing: the last end becomes the new start, so the next setEnd measures from
    /// that point.
    /// </summary>
    public void endToStart(){
        start = end;
    }
    public long getStartTime(){
        return start;
    }
    public long getEndTime(){
        return end;
    }
}
