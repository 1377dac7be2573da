/*
 * Reply carrying the current day's counters as a string-to-int map, with a text dump for logging.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public class Protocol_GetUserCurDayData : BaseProtocolContent
{

    public Protocol_Data_GetUserCurDayData data;


}

public class Protocol_Data_GetUserCurDayData
{
    public Dictionary<string, int> dataMap;


    /// <summary>
    /// Appends the entry count, then one "key is … value is …" fragment per key. dataMap must be
    /// set, or reading Values throws.
    /// </summary>
    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("map中共" + dataMap.Values.Count);
        foreach (string key in dataMap.Keys)
        {
            sb.append("key is " + key + " value is " + dataMap[key]);
        }

        return sb.getMessage();
    }
}
