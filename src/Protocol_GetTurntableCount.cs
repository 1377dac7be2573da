/*
 * Reply with turntable spin counts: spins earned by video, a flag for a claimable extra spin, and
 * bonus spins.
 */
using UnityEngine;
using LitJson;


public class Protocol_GetTurntableCount : BaseProtocolContent
{

    public Protocol_Data_GetTurntableCount data;
}

public class Protocol_Data_GetTurntableCount
{

    public int turntableCount;//转盘次数（看视频可获得的次数）
  /// <summary>
  /// 1 means the extra spin can be claimed, and 0 means it cannot.
  /// </summary>
  public int addTunrtableCount ;//		int	可领取加次，1表示可领取，0表示不可领取
     public  int bonusTurntableCount ;// 次数（每次领取成功就加一次）
}
