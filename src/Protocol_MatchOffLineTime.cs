/*
 * Reply whose data is a bare integer holding the match offline time.
 */
using UnityEngine;

public class Protocol_MatchOffLineTime : BaseProtocolContent {
    public int data ;

    
}
