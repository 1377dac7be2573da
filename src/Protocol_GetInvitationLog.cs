/*
 * Reply for invitation history: friend entries, plus the bonus-turntable count and the effective
 * and total invitation counts.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public class Protocol_GetInvitationLog : BaseProtocolContent
{

    public Protocol_Data_GetInvitationLog data;

 
}

public class Protocol_Data_GetInvitationLog
{
    public List<InvitationLogItem> friendList = new List<InvitationLogItem>() ;
    public int bonusTurntableNum ;
    public int effInvitationNum;
    public int totalInvitationNum ;

    /// <summary>
    /// Returns the whole payload as JSON through LitJson, including every friend entry, which is
    /// useful for logging.
    /// </summary>
    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }
}
