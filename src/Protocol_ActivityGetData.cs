/*
 * Reply for the points query, giving the completed-task count, the reward limit and the current
 * points.
 */
using UnityEngine;

public class Protocol_ActivityGetData : BaseProtocolContent
{

    public Protocol_Data_ActivityGetData data ;


}

public class Protocol_Data_ActivityGetData
{

    public int activeCount = 0; //完成任务次数
    public int activeCountMax;//可在开始奖励次数。
    /// <summary>
    /// A separate JSON key from userActive despite the near-identical name. Renaming either one
    /// changes what encode writes.
    /// </summary>
    public int useActive;
    public int userActive;//当前积分。
    


}
