/*
 * Combo ranking reply that reuses the match-rank row type for its entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class Protocol_Rank_GetComboRank : BaseProtocolContent
{
    public List<Protocol_Data_Rank_GetMatchRank> data ;
}
