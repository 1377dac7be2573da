/*
 * Guest login reply that reuses Protocol_Data_Login, the same payload Protocol_WXLogin carries.
 */
using UnityEngine;

public class Protocol_Tourist : BaseProtocolContent {
    public Protocol_Data_Login data;  
}
