/*
 * Reply describing the current match: its id and its start and end stamps, all as longs.
 */
using UnityEngine;

public class Protocol_MatchGet  : BaseProtocolContent {
    public Protocol_Data_MatchGet data;    
}

public class Protocol_Data_MatchGet {

    public long matchid ;
    public long startdate ;
    public long enddate ;

}
