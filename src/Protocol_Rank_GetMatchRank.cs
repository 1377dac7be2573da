/*
 * Match ranking reply: a list of rows, each holding an avatar link, a name, a number, a rank and a
 * user id.
 */
using System.Collections.Generic;
using UnityEngine;

public class Protocol_Rank_GetMatchRank : BaseProtocolContent
{
    public List<Protocol_Data_Rank_GetMatchRank> data ;   
    
}

public class Protocol_Data_Rank_GetMatchRank
{
    public string headImageUrl ;
    public string name ;
    public int num ;
    public int rank ;
    public string userId ;
}
