/*
 * Spin result reply: landing index, prize id and amount, lastNum, table id and advert and spin
 * counts.
 */
using UnityEngine;
using LitJson;


public class Protocol_Turntable : BaseProtocolContent
{

    public Protocol_Data_Turntable data;

  
}

public class Protocol_Data_Turntable {
   

    public int adCount;
    public int index;//索引
   public int lastNum;
    public int propId;
    public int rewardNum;
   /// <summary>
   /// Starts at 1 when not set.
   /// </summary>
   public int tableId = 1;
    public int zhuanpanCount;

    /// <summary>
    /// Encodes only this payload, unlike the envelope's encode, which also writes code and msg.
    /// </summary>
    public string encode()
    {
        return JsonMapper.ToJson(this);
    }
}
