/*
 * Login reply: a new-user flag, login count, user id, token, and a profile with nickname and
 * avatar.
 */
using UnityEngine;

public class Protocol_WXLogin : BaseProtocolContent {
  
    /// <summary>
    /// Created non-null, so its fields can be read before any assignment.
    /// </summary>
    public Protocol_Data_Login data = new Protocol_Data_Login();
    
}

public class Protocol_Data_Login {
     public int newuserflag;
    public int loginCount;
    public string userId;
    public string token ;
    public Protocol_Data_WXInfo wxUserInfo ;
}


public class Protocol_Data_WXInfo {
    public string nickname;
    public string headimgurl ;


}
