/*
 * Phone-activity draw result: landing index, prize id, reward amount, lastNum and advert count.
 */
using UnityEngine;
using LitJson;


public class Protocol_WinPhoneTurntable : BaseProtocolContent
{

    public Protocol_Data_WinPhoneTurntable data;


}

public class Protocol_Data_WinPhoneTurntable
{
    public int adCount;
    public int index;
    public int lastNum;
    public int propId;
    public int rewardNum;


    /// <summary>
    /// Writes these five fields as JSON through LitJson.
    /// </summary>
    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }
}
