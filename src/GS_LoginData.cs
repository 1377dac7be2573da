/*
 * Holds one player's login record: login type, token, user id, WeChat profile, head image size and
 * ID verification status. It is saved as JSON through GzSave under the key from
 * GameConstant.GetUserJsonSaveKey. Parse rebuilds a record and throws it away unless
 * isHasLoginData passes, so a saved record is usable only once loginType is no longer LT_NULL and
 * token is non-empty. The WeChat code callbacks read GameTempData.bindingWXcallBackSta, which
 * GameTempData.bindingWX sets before asking the SDK for a token, to choose between a login request
 * and a binding request. clearLogin drops the in-memory flag and WeChat info and deletes the saved
 * JSON.
 */
using UnityEngine;

//登录数据
public class GS_LoginData
{

    /// <summary>
    /// Private, so JsonMapper.ToJson in encode does not write it; a record loaded back from JSON
    /// starts logged out until setLogin runs.
    /// </summary>
    private bool isLoginFlag;
    /// <summary>
    /// Starts at -1, the value of GameConstant.LT_NULL, so a record whose type was never assigned
    /// fails isHasLoginData.
    /// </summary>
    public int loginType = -1;

    public string wxLoginCode = "";

    public string phone_num = "13800138000";

    public string token = "";

    public string userId = "";

    /// <summary>
    /// Width and height used by GameServerData when it rebuilds the cached head texture;
    /// saveImageToLocal overwrites them with the downloaded texture's size before saving.
    /// </summary>
    public int imgW = 100;
    public int imgH = 100;
    
    public Protocol_Data_WXInfo wxInfo;

    /// <summary>
    /// isFirstLogin treats exactly 1 as the first login; 0 or any higher count is not.
    /// </summary>
    public int loginCount = 0;
    public bool isCurDayReg = false;
    

    /// <summary>
    /// Compared with GameConstant.ID_SIGNING and ID_NO_SIGNING; the middle value ID_SIGNING_ING
    /// satisfies neither isSigning nor isNoSigning.
    /// </summary>
    public int cardStatus = GameConstant.ID_NO_SIGNING;
    public string encode()
    {
        return LitJson.JsonMapper.ToJson(this);
    }


    public bool isHasLoginData()
    {
        bool result = false;
        try
        {
            result = loginType != GameConstant.LT_NULL && token != null && token.Length > 0;
        }
        catch(System.Exception)
        {
            result = false;
        }
        return result;
    }


    /// <summary>
    /// 是否可以执行 token
    /// </summary>
    /// <returns></returns>
    public int getCanLoginType()
    { 
            // Returns LT_TOKEN whatever the stored record holds.
            return GameConstant.LT_TOKEN;
    }


    

    /// <summary>
    /// Json转数据对象
    /// </summary>
    /// <param name="jsonData"></param>
    /// <returns></returns>
    public static GS_LoginData Parse(string jsonData)
    {
        GS_LoginData data = null;
        // Null or empty input returns null without parsing.
        if (jsonData != null && jsonData.Length > 0)
        {
            data = LitJson.JsonMapper.ToObject<GS_LoginData>(jsonData);
            // A parsed record with no login type or no token counts as no saved data.
            if (!data.isHasLoginData())
            {
                data = null;
            }
        }
        return data;
    }

    public string getRegisterNum()
    {

        System.DateTime now = System.DateTime.Now;
        // The "y" specifier gives the year modulo 100 with no leading zero. For a two-digit value
        // the string has 12 characters, and Substring(1) keeps the last year digit plus MMddHHmmss
        // (11 characters). A one-digit year is dropped entirely, leaving 10 characters.
        string time = now.ToString("yMMddHHmmss");
        time = time.Substring(1, time.Length - 1);
        // Side effect: the generated number replaces phone_num.
        phone_num = time;
        
        return time;
        
    }

    /// <summary>
    /// 是否存储了 头像
    /// </summary>
    /// <returns></returns>
    public bool hasHandIcon()
    {
        return wxInfo != null && wxInfo.headimgurl != null && wxInfo.headimgurl.Length > 0;
    }
    /// <summary>
    /// 存储数据
    /// </summary>

    public void saveLocalData()
    {
        
        GzSave.SaveDataOfJson(GameConstant.GetUserJsonSaveKey() , encode());
    }


    /// <summary>
    /// 删除数据
    /// </summary>
    public void delLocalData()
    {
        GzSave.DeleteKey(GameConstant.GetUserJsonSaveKey());
    }
    

    /// <summary>
    /// 获取昵称
    /// </summary>
    /// <returns></returns>
    public string getName()
    {
        // nickname is read only when wxInfo exists; otherwise the name is empty.
        if (isBindingWX())
        {
            return wxInfo.nickname;
        }
        return "";
    }


    public string getFriendCode()
    {
        return Singleton<GameTempData>.Instance.inviteCode;
    }


    public void SetWXCode(string param)
    {
        Debug.LogError("设置微信参数SetWXCode");
        // The branch below reads GameTempData.bindingWXcallBackSta, set by GameTempData.bindingWX,
        // to turn this code into either a WeChat login request or a binding request.
        wxLoginCode = param;

        //MainLogic中，如果是微信登录就会发送微信登录协议，

        
        if (Singleton<GameTempData>.Instance.bindingWXcallBackSta == GameConstant.BDWXT_LOGIN)
        {
            SendProtocolLogic.SendProtocol_WXLogin();
        }
        else
        {
            SendProtocolLogic.SendProtocol_BingingWX();
        }
    }

    public void SetWXCodeError()
    {

        if (Singleton<GameTempData>.Instance.bindingWXcallBackSta == GameConstant.BDWXT_LOGIN)
        {


            // In login mode the login UI is told of the failure; in binding mode a failure event
            // is raised instead.
            UIManager.Instance.uiLogin.loginFail();
            UI_Tips.ShowTips("微信登录失败");
        }
        else
        {
            GzEventManager.Instance().triggerEvent(EventKeyConstant.EVENT_BINGDING_WX_FAIL);
            UI_Tips.ShowTips("微信绑定失败");
            
        }
    }



    public string GetWxCode()
    {
        return wxLoginCode;
    }

    public bool isSigning()
    {
        return cardStatus == GameConstant.ID_SIGNING;
    }



    public bool isNoSigning()
    {
        return cardStatus == GameConstant.ID_NO_SIGNING;
    }
    
    public bool isBindingWX()
    {
        return wxInfo != null;
    }


    //存储当前玩家登录信息，包括当前登录状态，玩家基本信息
    public void setLogin()
    {
        Debug.LogError("设置登录");
        isLoginFlag = true;
    }

    public void clearLogin()
    {
        Debug.LogError("设置登出");
        isLoginFlag = false;
        // With wxInfo null, isBindingWX, getName and hasHandIcon all report no WeChat data.
        wxInfo = null;
        // Deletes the saved JSON, so the next GameServerData.loadLocalLogic finds no valid record
        // and turns on the guide.
        delLocalData();
    }





    /// <summary>
    /// 获取当前登录状态
    /// </summary>
    /// <returns></returns>
    public bool isLogin()
    {

        return isLoginFlag;

    }

    public string getJumpWWWSignPath()
    {
        return Singleton<GameTempData>.Instance.www_signing_path;
    }

    /// <summary>
    /// 首次登陆
    /// </summary>
    /// <returns></returns>
    public bool isFirstLogin()
    {
        return loginCount == 1;
    }

    /// <summary>
    /// 一个逻辑日内登陆，如果时间改前到昨天且未覆盖下载update.apk，判定客户端重新运行
    /// </summary>
    /// <returns></returns>
    public bool isCurDayRegLogic()
    {
        return isCurDayReg;
    }
}
