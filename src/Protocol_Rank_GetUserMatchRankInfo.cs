/*
 * Player's rank snapshot: the current and previous rank, a status and the previous score.
 */
using UnityEngine;
using LitJson;

public class Protocol_Rank_GetUserMatchRankInfo : BaseProtocolContent
{
    public Protocol_Data_Rank_GetUserMatchRankInfo data;

    
}

public class Protocol_Data_Rank_GetUserMatchRankInfo
{
    /// <summary>
    /// Both ranks start at -1, which stands for no rank until a value is set.
    /// </summary>
    public int rank = -1 ;
    public int previousRank = -1;
    public int status ;
    public int previousScore;

  
}
