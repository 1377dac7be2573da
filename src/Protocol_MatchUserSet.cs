/*
 * Reply for the match update, whose data is a plain string.
 */
using UnityEngine;

public class Protocol_MatchUserSet : BaseProtocolContent {
    public string data ;
    
}
