/*
 * Static wrappers around the Tracking singleton that report startup, registration, login, custom
 * events, play time and orders. init must run first, because it clears RunRY when IsUNITY reports
 * true, and register and login do nothing while RunRY is false. setEvent, setGameTime and setOrder
 * call Tracking whatever the flag says. Register and login send the user id of the logged-in
 * account held in GameServerData.
 */
using UnityEngine;

public class SYRODOR_ReYun : Singleton<SYRODOR_ReYun> {

    /// <summary>
    /// Only init writes this flag, and only to false; UserRegister and UserLogin check it.
    /// </summary>
    public static bool RunRY = true;

    //热云 appKey
    public static string appKey = "YOUR_REYUN_APP_KEY";
    
    //游戏初始化
    public static void init() {
        if (SYRODOR_SDK.IsUNITY()) {
            RunRY = false;
        }
        SYRODOR_SDK.IsIOS(true);

        if (RunRY) {
            UnityEngine.Debug.LogError("unity 调用热云初始化");
            if (SYRODOR_Drive.isTestLogic()) {
                UnityEngine.Debug.LogError(" 热云渠道" + ABS_SYRODOR_TK.getChannelID() + ":" + appKey);
            }
            // Tracking is started with the app key and the channel id that ABS_SYRODOR_TK
            // reports, so channel data matches the TalkingData side.
            Tracking.Instance.init(appKey, ABS_SYRODOR_TK.getChannelID());
        }
	}


	//游戏初始化完成后  注册
    public static void UserRegister() {
        //热云SDK注册
        if (RunRY) {
            UnityEngine.Debug.LogError("unity 调用热云注册");
            Tracking.Instance.register(Singleton<GameServerData>.Instance.gsLoginData.userId);
        }
    }

    //登录
    public static void UserLogin() {
        if (RunRY) {
            UnityEngine.Debug.LogError("unity 调用热云登录");
            Tracking.Instance.login(Singleton<GameServerData>.Instance.gsLoginData.userId);
        }
    }


    public static void setEvent( string eventName ) {
        UnityEngine.Debug.LogError("调用热云事件"+ eventName);
        Tracking.Instance.setEvent(eventName);
    }

    public static void setGameTime(long time) {
        Tracking.Instance.setTrackAppDuration(time);
    }

    public static void setOrder(string transactionId, string currencyType, float currencyAmount) {
        Tracking.Instance.setDD(transactionId, currencyType, currencyAmount);
    }

    /// <summary>
    /// The client time string becomes the transaction id, and the currency field is built as
    /// channel-pickup_first_sta. For example, channel c1, enum names X and Y, and sta 2 give
    /// c1-X_Y_2; value is sent as the amount.
    /// </summary>
    public static void SetPickUp(PickType pickup_type, PickFirst firstType, float value,int sta) {
        string a = TimeTools.getTimeStrOfClientTime();
        string b = ABS_SYRODOR_TK.getChannelID();
        b += "-";
        b += pickup_type.ToString();
        b += "_";
        b += firstType.ToString();
        b +="_";
        b += sta;
        SYRODOR_ReYun.setOrder(a,b , value);
    }


    /// <summary>
    /// Ids 1, 2, 11, 3, 101 and 102 map in that order to event_7 through event_12. Any other id
    /// sends no event.
    /// </summary>
    public static void SetPickup( CashDictItem cdi) {
       switch (cdi.id ) {
            case 1:
                setEvent("event_7");
                break;
            case 2:
                setEvent("event_8");
                break;
            case 11:
                setEvent("event_9");
                break;
            case 3:
                setEvent("event_10");
                break;
            case 101:
                setEvent("event_11");
                break;
            case 102:
                setEvent("event_12");
                break;
        }
    }

}
