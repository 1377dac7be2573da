/*
 * One player's match state: pets and shop as JSON strings, plus progress, offline time, match
 * coins and maximum level.
 */
using UnityEngine;

public class Protocol_MatchUserGet : BaseProtocolContent {
    public Protocol_Data_MatchUserGet data ;
}

public class Protocol_Data_MatchUserGet {
    public long matchId ;
    public string petListJson ; //ownerPetData
    public double progress ;
    public string shopJson ;
    public int offlineTime ;
    /// <summary>
    /// The default comes from CurrencySystem.DefaultMatchCoin, so an unset value follows that
    /// constant.
    /// </summary>
    public string coinStr = CurrencySystem.DefaultMatchCoin;// 竞赛币
    public int maxLev ;
    
}
