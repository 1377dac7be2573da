/*
 * Account-binding reply whose data is just a nickname and an avatar link.
 */
using UnityEngine;

public class Protocol_WXBinding : BaseProtocolContent {
    public Protocol_Data_WXInfo data;    
}
