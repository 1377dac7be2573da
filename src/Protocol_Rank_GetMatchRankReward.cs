/*
 * Reward reply with no payload of its own. Only the inherited code and msg apply.
 */
using UnityEngine;

public class Protocol_Rank_GetMatchRankReward : BaseProtocolContent
{
}
