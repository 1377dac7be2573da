/*
 * Reply for the phone activity: phone and red-packet piece counts, the sign-in day and flag, and
 * total turntable spins.
 */
using UnityEngine;
using LitJson;


public class Protocol_GetPhoneActivityData : BaseProtocolContent
{

    public Protocol_Data_GetPhoneActivityData data;


}

public class Protocol_Data_GetPhoneActivityData
{
    public int phonePieceCount;//手机碎片
    public int redpacketPieceCount;
    public int signCount;////签到第几天
    public int signFlag;//今天是否签到
    public int turntableCount;//转盘总次数

    /// <summary>
    /// Serializes these five fields to JSON with LitJson, for display or logging.
    /// </summary>
    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }
}
