using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

//获取微信授权相关
/// <summary>
/// 游戏sdk接口
/// </summary>
public class SYRODOR_SDK{
    
    public static void GetWXToken() {
        AndroidGameManager.OpenWeiXin();
    }

    public static void testGetWXToken(bool success) {
        Debug.LogError("假的微信绑写成功");
        if (success) {
            Singleton<GameServerData>.Instance.gsLoginData.wxInfo = new Protocol_Data_WXInfo();
            Singleton<GameServerData>.Instance.gsLoginData.wxInfo.nickname = "有风度的疯子";
            Singleton<GameServerData>.Instance.gsLoginData.SetWXCode("aSdfasdfasdf");
        } else {
            Singleton<GameServerData>.Instance.gsLoginData.SetWXCodeError();
        }
    }


    public static void SetADUserID() {

    }


    public static void RegisterPhone(){
        AndroidGameManager.LoginSecVerify();
    }
    public static void PhoneMessageSuccess(string optoken,string token,string operatorStr)
    {
        Debug.LogError("验证成功 准备登录");
        Tips.ShowTips("验证成功,准备登录");
        Singleton<GameTempData>.Instance.opToken = optoken;
        Singleton<GameTempData>.Instance.token = token;
        Singleton<GameTempData>.Instance.operatorvalue = operatorStr;
        SendProtocolLogic.SendProtocol_MobileLogin();
    }
    public static void PhoneMessageFail() {
        Tips.ShowTips("请关闭wifi,打开手机移动网络权限后再进行手机登录");
    }

	/// <summary>
	/// 
	/// </summary>
	/// <param name="hasUnity">
	/// 	填写是为了更加明确使用范围 做联网但是没有unity时 填写true
	/// </param>
	/// <returns></returns>
	public static bool IsIOS(bool hasUnity = true) {
		if(!hasUnity) {
			IsUNITY();
			return false;
		}
		return false;
	}

	/// <summary>
	/// 
	/// </summary>
	/// <param name="hasUnity">
	/// 	填写是为了更加明确使用范围 做联网但是没有unity时 填写true
	/// </param>
	/// <returns></returns>
	public static bool IsAndroid(bool hasUnity) {
		if(!hasUnity) {
			if(IsUNITY()) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// 是否为手机设备
	/// 现在因为平板电脑也被当做手机设备了 所以改成 模拟器模式和游戏逻辑模式就返回太
	/// </summary>
	/// <returns></returns>
	public static bool IsPhone() {
		//测试服用
        return true;
	}

	public static bool IsUNITY() {
		return false;
    }

    //是否为ipad
    public static bool isIPAD() {
        if (SystemInfo.deviceModel.ToLower().Trim().StartsWith("ipad")) {
            return true;
        }
        float width  = Screen.width;
        float height = Screen.height;

        float rate = width / height;
       
        if (rate >= 0.74f && rate <= 0.76f) {
            return true;
        }

        return false;
    }

	 

    public static void WX_ShareImage(string fileName,bool isFriend) {
        Debug.LogError("分享文件名为"+ fileName +"的图片到"+ (isFriend?"微信好友":"朋友圈"));
        AndroidGameManager.ShareImg(fileName, isFriend);
    }
     
    public static void OpenInstall_GetInstall() {
        UnityEngine.Debug.LogError("openinstall调用 Android ");
        AndroidGameManager.GetInstall();
    }
     
    /// <summary>
    /// 安智渠道存入买量信息
    /// </summary>
    /// <param name="item"></param>
    public static void SetOpenInstallCallback(OpenInstallItem item) {
        StringBuffer sb = new StringBuffer();
        sb.append("收到 openInstall 回调");
        if (item == null) {
            item = new OpenInstallItem();
            sb.append("内容为空");
        }
         
        try {
            string s = item.code;    //获取当前的 openinstall SDK获取的邀请码
            if (s!=null) {
                ABS_SYRODOR_TK.TKEventOfValue(GzTkConstant.OPEN_INSTALL_NEW, ABS_SYRODOR_TK.getChannelID());
                Singleton<GameTempData>.Instance.recommendId = s;
                sb.append("说明 是被 " + s + "推荐的 发送协议确认推荐关系");
                SendProtocolLogic.SendProtocol_AddInvitation(s);
                Singleton<GameServerData>.Instance.saveAddReferrer();
            } else {
                sb.append("说明 不是被推荐的,保存空即可");
                Singleton<GameTempData>.Instance.recommendId = "-1";
                Singleton<GameServerData>.Instance.saveAddReferrer();
            }
        } catch(Exception e) {
            Debug.LogException(e);
            sb.append("出错");
        }
        Debug.LogError(sb.getMessage());
    }

   
    
    public static void DebugLog(string str) {
        GzAndroid.DebugLog(str);
    }

    //上报游戏时长
    public static void SetGameTime(long gameTime) {
        SYRODOR_ReYun.setGameTime(gameTime);
    }
}

public class OpenInstallItem {
    //网络状态
    public string channelStr;
    //额外信息
    public string codeStr;
    //code
    public string code;
    //解析 额外信息 得到 code值
    public static OpenInstallItem Parse(string str) {
        //分割通知消息 和 openinstall信息
        OpenInstallItem item = new OpenInstallItem();
        try {
            string[] strArr = str.Split(';');
            item.channelStr = strArr[0];
            item.codeStr = strArr[1];
            item = JsonMapper.ToObject<OpenInstallItem>(item.codeStr);
        } catch(Exception) {
            item = new OpenInstallItem();
        }
        return item;
    }
}
//talkingdata
public class ABS_SYRODOR_TK{
    private static string ad_only_id;
    /// <summary>
    /// talkingData 账号
    /// </summary>
    public static TDGAAccount account;
    public static bool LOG_TK = false;
   //初始化talkingdata
   public static void init(string key,bool logOpen = true) {
        LOG_TK = logOpen;
        if (!SYRODOR_Drive.isTestDevice()) {
            LOG_TK = false;
        }
        if (LOG_TK) {
            Debug.LogError("初始化talkingdata" + key);
        }
        TalkingDataGA.OnStart(key, getChannelID());
        setAccount();
    }

    /// <summary>
    /// 把帐号登陆报给TalkingData
    /// </summary>
    private static void setAccount() {
       //unity 暂时无法使用
       account = TDGAAccount.SetAccount(getAccountId());
        //获取游戏版本号。非dll版本号
        account.SetGameServer(Application.version);
    }

    public static void SetLv(int lv) {
        if (account != null) {
            if (LOG_TK) {
                Debug.LogError("上报等级"+lv);
            }
            account.SetLevel(lv);
        }
    }

    /// <summary>
    /// 获取游戏唯一标识
    /// </summary>
    /// <returns></returns>
    public static string getAccountId() {
        return TalkingDataGA.GetDeviceId();
    }

    /// <summary>
    ///获取渠道标识
    /// </summary>

    /// <returns></returns>
    public static string getChannelID() {
        string cid = "unity";
#if !GS_YM
        cid = Singleton<GzAndroid>.Instance.GetChannel();
#endif
        return cid;
    }



    /// <summary>
    ///计数事件
    /// </summary>
    /// <param name="eventKey"></param>
    public static void TKEvent(string eventKey) {
        Dictionary<string, object> values = new Dictionary<string, object>();
        TKEvent(eventKey,values);
    }

    /// <summary>
    /// 不一定是计数事件 Key1是服务器看到的
    /// </summary>
    /// <param name="eventKey">key1数组</param>
    /// <param name="map">key2数组</param>
    public static void TKEvent(string eventKey, Dictionary<string, object> map) {
        if (LOG_TK) {
            Debug.Log("产生事件" + eventKey);
        }
        TalkingDataGA.OnEvent(eventKey, map);
    }


    /// <summary>
    ///可以使用同一个key 对应多个不同的值
    /// </summary>
    /// <param name="eventKey">服务器key</param>
    /// <param name="value">服务器值</param>
    public static void TKEventOfValue(string eventKey, string value) {
         if (LOG_TK) {
            Debug.Log("产生事件"+ eventKey+ " 参数 "+value +" : "+value.Length);
         }
        Dictionary<string, object> values = new Dictionary<string, object>();
        if (value == null) {
            value = eventKey;
        }
        values.Add(eventKey, value);
        TalkingDataGA.OnEvent(eventKey, values);
    }

    /// <summary>
    /// 可以使用同一个key 对应多个值
    /// </summary>
    /// <param name="eventKey"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void TKEventOfMap(string eventKey, string key, string value) {
        if (LOG_TK) {
            Debug.Log("产生事件" + eventKey);
        }
        Dictionary<string, object> values = new Dictionary<string, object>();
        values.Add(key, value);
        TalkingDataGA.OnEvent(eventKey, values);
    }


    /// <summary>
    /// 可以让同一个key 对应多个值
    /// </summary>
    /// <param name="eventKey"></param>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public static void TKEventOfInt(string eventKey, string key, int value) {
        if (LOG_TK) {
            Debug.Log("产生事件" + eventKey);
        }
        Dictionary<string, object> values = new Dictionary<string, object>();
        values.Add(key, value);
        TalkingDataGA.OnEvent(eventKey, values);
    }
    //发出客户端错误信息
    public static void TKEventOfClientError(string key, string param) {
        TKEventOfMap("CLIENT_ERROR_GZTK", key, param);
    }

    public static void TKEventOfClientError(string key, int param) {
        TKEventOfMap("CLIENT_ERROR_GZTK", key, param.ToString());
    }

    //发送堆栈消息 自己转 
    public static void TKEventOfCurStackTrace(string errorMessage = null) {
        if (errorMessage == null) {
            errorMessage = GzUnityTools.GetStackTraceModelName();
        }
        TKEventOfValue("CLIENT_ERROR_STACK_TRACE", errorMessage);
    }

    //发送异常消息 对应捕获的异常
    public static void TKEventOfException(string errorMessage) {
        TKEventOfValue("CLIENT_ERROR_EXCEPTION", errorMessage);
    }

    public static void TKEventOfException(Exception errorMessage) {
        TKEventOfValue("CLIENT_ERROR_EXCEPTION", errorMessage.StackTrace);
    }



    /// <summary>
    /// 充值前调用订单等信息
    /// </summary>
    /// <param name="orderid"> 使用者自己的订单号</param>
    /// <param name="key_id">游戏内的道具ID</param>
    /// <param name="value">数量</param>
    /// <param name="COIN_TYPE">币种类型</param>
    /// <param name="virtualCurrencyAmount">道具的对应价格 游戏币的比例价格</param>
    /// <param name="paymentType">支付方式</param>
	public static void OnChargeRequest(string orderid, string key_id, int value = 1, string COIN_TYPE = "CNY",int virtualCurrencyAmount=1,string paymentType="") {
        
        if (LOG_TK) {
            Debug.LogError("设置充值订单"+orderid);
        }
        TDGAVirtualCurrency.OnChargeRequest(orderid, key_id, value, COIN_TYPE, virtualCurrencyAmount, paymentType);
    }


    /// <summary>
    /// 充值成功后调用
    /// </summary>
    /// <param name="orderid"></param>
    public static void OnChargeSuccess(string orderid) {
        if (LOG_TK) {
            Debug.LogError("设置充值成功" + orderid);
        }
        TDGAVirtualCurrency.OnChargeSuccess(orderid);
    }



    /// <summary>
    /// 发出客户端错误信息
    /// </summary>
    /// <param name="e"></param> 由代码捕捉的信息
    public static void TKE_ErrorStack(Exception e) {
        TKE_ErrorStack(e.StackTrace);
    }

    public static void TKE_ErrorStack(string str) {
        TKEventOfValue("CLIENT_ERROR_STACK_TRACE", GzUnityTools.GetShortErrorStack(str));
    }

    /// <summary>
    /// 设置 unix 时间戳 形式 
    /// </summary>
    /// <returns></returns>
    public static string createAD_OnlyID() {
        ad_only_id = TimeTools.getTimeOfServerTime() + "";
        return ad_only_id;
    }

    public static string getAD_OnlyID() {
        return ad_only_id;
    }
    public static void clearAD_OnlyID() {
        ad_only_id = "-1";
    }
    
    
}
