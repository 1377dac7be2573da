/*
 * Reply to the speed-up change. Its payload type declares no fields.
 */
using UnityEngine;

public class Protocol_UpdateQuick : BaseProtocolContent {
    public Protocol_Data_UpdateQuick data;    
}

public class Protocol_Data_UpdateQuick {}
