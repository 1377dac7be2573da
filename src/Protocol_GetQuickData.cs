/*
 * Reply for the speed-up bonus: the current server time and the expiry time, both as strings, plus
 * the multiplier.
 */
using UnityEngine;
using LitJson;


public class Protocol_GetQuickData : BaseProtocolContent
{

    public Protocol_Data_GetQuickData data;


}

public class Protocol_Data_GetQuickData
{
    public string currentTime;//	string	当前时间
    public string expireTime;//	string	加成过期时间 2017-12-14 19:53:12
    public int multiple;// 	int	双倍的倍数

}
