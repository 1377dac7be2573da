/*
 * Reply envelope carrying a login-style payload: a token, a user id, a protocol version and a
 * string map.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class Protocol_10:BaseProtocolContent{

    public Protocol_10_Content data; 

}

public class Protocol_10_Content {
    public Dictionary<string, string> content ;
    public string token ;
    public int userId;
    public int protocolVer;
    /// <summary>
    /// The note marks 0 as login. No other value is given a meaning here.
    /// </summary>
    public int key = 0;// 0 - login 
}
