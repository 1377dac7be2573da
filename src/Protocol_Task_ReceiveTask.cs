/*
 * Reply to a task claim. Its data type declares no fields.
 */
using UnityEngine;

public class Protocol_TaskRecevie : BaseProtocolContent {
    public Protocol_Data_TaskRecevie data ;

}

public class Protocol_Data_TaskRecevie {
    
}
