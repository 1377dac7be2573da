/*
 * Reply wrapping a single offline-time integer from the server.
 */
using UnityEngine;

public class Protocol_GetOffLineTime : BaseProtocolContent {
    public Protocol_Data_GetOffLineTime data ;

    
}
public class Protocol_Data_GetOffLineTime {
    public int offlinetime ;

    

}
