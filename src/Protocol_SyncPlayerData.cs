/*
 * Sync reply that bundles many feature sub-replies into one payload, then splits them back into
 * per-protocol entries. Protocol_Data_SyncUserData holds one field per feature.
 * getAllCreateHttpParamList pairs each field with the protocol id of that feature's standalone
 * query, covering ranks, offline time, day data, adverts, invitations, the fund, tasks and more.
 * To add a feature, add a field to the data class and a matching entry in the list, or its data is
 * never passed on.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 
/// 
/// 同步玩家数据。
/// 
/// 之所以写成liststring methodname（网络数据）的形式，是因为希望，返回是在网络层就可以得到解析，而减少由网络层到游戏逻辑层的数据传送量。
/// 
/// </summary>
public class Protocol_SyncUserData : BaseProtocolContent
{
    /// <summary>
    /// Must be non-null before getAllCreateHttpParamList runs, since every entry reads one of its
    /// fields.
    /// </summary>
    public Protocol_Data_SyncUserData data;


    // 生成本协议的所有http 数据。
    public List<CreateHttpParam> getAllCreateHttpParamList()
    {
       
       
        // Builds 18 entries in a fixed order, and each of the 18 data fields appears exactly once.
        // Field names do not always match their ids, so pair each one by the constant it is listed
        // with.
        return new List<CreateHttpParam>()
               { 
                        CreateHttpParam.getCopy(ProtocolConstant.PID_ANIMAL_GET_UP_LV_PET,data.synthesispet),//合成仓鼠
                        CreateHttpParam.getCopy(ProtocolConstant.PID_GET_COMBO_RANK, data.rank),//得到连击排行榜
                        CreateHttpParam.getCopy(ProtocolConstant.PID_GET_MATCH_RANK, data.matchRank),//得到单曲排行榜
                       CreateHttpParam.getCopy(ProtocolConstant.PID_GET_USER_MATCH_RANK_INFO, data.getMatchRank),  //得到玩家本次排行信息
                       CreateHttpParam.getCopy(ProtocolConstant.PID_GET_MATCH_FRONT_RANK, data.previousMatchRank),//得到上一次玩家的信息

                        CreateHttpParam.getCopy(ProtocolConstant.PID_GET_OFF_LINE, data.getUserOfflineTime),
                       CreateHttpParam.getCopy(ProtocolConstant.PID_GET_USER_CUR_DAY_DATA,data.getUserDayData),//当天数据  
                       CreateHttpParam.getCopy(ProtocolConstant.PID_MATCH_GET, data.getmatch),//得到当前赛事        
                      CreateHttpParam.getCopy( ProtocolConstant.PID_GET_AD_COUNT, data.getAdCount),//得到看广告数据
                      CreateHttpParam.getCopy(ProtocolConstant.PID_GET_SHARE_RED_INFO, data.bonusdetail),//得到红包数据
                      CreateHttpParam.getCopy(ProtocolConstant.PID_GET_INVITATION_LOG,data.getinvitationlist),//得到邀请记录
                       CreateHttpParam.getCopy(ProtocolConstant.PID_THOUSANDFUND, data.thousandfund),//得到千元基金
                       CreateHttpParam.getCopy(ProtocolConstant.PID_GET_PHONE_ACTIVITY_DATA, data.getPhoneActivityData),//得到手机活动

                        CreateHttpParam.getCopy(ProtocolConstant.PID_GET_TURN_COUNT, data.getTurnTableCount),//得到转盘次数
                       CreateHttpParam.getCopy(ProtocolConstant.PID_GET_SHARE_RED_TIME, data.bonuscountdown),//得到红包倒计时
                      CreateHttpParam.getCopy( ProtocolConstant.PID_GET_USER_DONATION,data.getuserdonation),//获取翻牌数据
                       CreateHttpParam.getCopy(ProtocolConstant.PID_ACTIVE_GET,data.getuseractivity),//得到积分数据
                       CreateHttpParam.getCopy(ProtocolConstant.PID_TASK_GET,data.getusertask),//得到任务

                   
               };
    }

}
public class Protocol_Data_SyncUserData
{
    /// <summary>
    /// A bare int rather than a reply object, passed under the merge id. This matches
    /// Protocol_GetUpLvPet, whose data is also an int.
    /// </summary>
    public int synthesispet;//是否能升级
    public Protocol_GetOffLineTime getUserOfflineTime;//离线时间
    public Protocol_ShareRedInfo bonusdetail;//红包详细数据
    public Protocol_GetInvitationLog getinvitationlist;// 邀请记录
    public Protocol_ThousandFund thousandfund;//千元基金
    public Protocol_GetPhoneActivityData getPhoneActivityData;
    public Protocol_GetTurntableCount getTurnTableCount;
    public Protocol_Bonuscountdown bonuscountdown;

    /// <summary>
    /// Despite the name, this holds the combo ranking and is passed under PID_GET_COMBO_RANK.
    /// </summary>
    public Protocol_Rank_GetComboRank rank;
    public Protocol_Rank_GetMatchRank matchRank;
    /// <summary>
    /// Despite the name, this is the player's own rank snapshot, passed under
    /// PID_GET_USER_MATCH_RANK_INFO.
    /// </summary>
    public Protocol_Rank_GetUserMatchRankInfo getMatchRank;
    /// <summary>
    /// Same row type as matchRank, but passed as the previous-round ranking under
    /// PID_GET_MATCH_FRONT_RANK.
    /// </summary>
    public Protocol_Rank_GetMatchRank previousMatchRank;

    public Protocol_GetUserCurDayData getUserDayData;
    public Protocol_MatchGet getmatch;
    public Protocol_GetADCount getAdCount;
    public Protocol_GetUserDonation getuserdonation;
    public Protocol_ActivityGetData getuseractivity;
    public Protocol_TaskGet getusertask;


}
