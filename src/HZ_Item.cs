/*
 * Defines the analytics event payloads. The base constructor fills the account, game, channel,
 * platform, app version and device fields, and each subclass adds the fields for one event and
 * fixes its type. encode serializes the whole object with LitJson and Base64-encodes it for the
 * data parameter; getEventID gives the event number, which is sent separately.
 */
using LitJson;


/// <summary>
/// hz item
/// </summary>
public class BaseHZ_Item
{


    public string accountID;
    public int gameID;
    public string plat;
    public string os;
    public string version;
    /// <summary>
    /// Protected, so LitJson leaves it out of the JSON; it reaches the server only through
    /// getEventID.
    /// </summary>
    protected HZ_EVENT_TYPE eventType = HZ_EVENT_TYPE.NULL;

    public string device = "";
    public string osVer = "1";

    public BaseHZ_Item(HZ_EVENT_TYPE e_type)
    {
        eventType = e_type;

        // Depends on gsLoginData being set when an item is built.
        accountID = Singleton<GameServerData>.Instance.gsLoginData.userId;

        gameID = HZ_Logic.GameID;

        plat = ABS_SYRODOR_TK.getChannelID();

        os = "1";
        ///发送版本号
        version = UnityEngine.Application.version;

        device = UnityEngine.SystemInfo.deviceModel + "_" + UnityEngine.SystemInfo.deviceName;
        osVer = UnityEngine.SystemInfo.operatingSystem;
        // Caps the OS string at 15 characters; a 30-character description keeps only its first 15.
        if (osVer.Length > 15)
        {
            osVer = osVer.Substring(0, 15);
        }


    }




    /// <summary>
    /// 根据不同的数据创建data
    /// </summary>
    /// <returns></returns>
    public string encode()
    {
        // Each call serializes the current field values, including every public field of the
        // subclass.
        return HZ_Logic.strConvertBase(JsonMapper.ToJson(this));
    }

    public string getEventID()
    {
        // The enum's numeric value as text; for example, a value of 3 is sent as "3".
        return ((int)eventType).ToString();
    }


}

public class HZ_RegItem : BaseHZ_Item
{
    /// <summary>
    /// 账号创建时间戳
    /// </summary>
    public long accountCreated;


    public HZ_RegItem() : base(HZ_EVENT_TYPE.accountReg)
    {
        accountCreated = TimeTools.getTimeOfServerTime();
    }
}

public class HZ_LoginItem : BaseHZ_Item
{
    /// <summary>
    /// 日志时间戳 上下线的时间
    /// </summary>
    public string logTime;

    /// <summary>
    /// 1:上线 2：下线
    /// </summary>
    public int action;

    public string createToday = "";

    /// <summary>
    /// 默认登录
    /// </summary>
    public HZ_LoginItem(bool isLogin = true) : base(HZ_EVENT_TYPE.accountLogin)
    {

        logTime = TimeTools.getTimeOfServerTime().ToString();
        // createToday is sent as the text "true" or "false", not as a JSON boolean.
        if (Singleton<GameServerData>.Instance.gsLoginData.isCurDayRegLogic())
        {
            createToday = "true";
        }
        else
        {
            createToday = "false";
        }

        if (isLogin)
        {
            action = 1;
        }
        else
        {
            action = 2;
        }
    }
}

public class HZ_OnLineItem : BaseHZ_Item
{
    /// <summary>
    /// 时间戳
    /// </summary>
    public string logTime;

    /// <summary>
    /// 在线时长
    /// </summary>
    public long onlineTimeSecond;

    public string createToday = "";

    public HZ_OnLineItem(long sec) : base(HZ_EVENT_TYPE.OnlinetimeDaily)
    {
        onlineTimeSecond = sec;
        logTime = TimeTools.getTimeOfServerTime().ToString();
        if (Singleton<GameServerData>.Instance.gsLoginData.isCurDayRegLogic())
        {
            createToday = "true";
        }
        else
        {
            createToday = "false";
        }
    }
}

public class HZ_ADItem : BaseHZ_Item
{
    /// <summary>
    /// 时间戳
    /// </summary>
    public string logTime;

    /// <summary>
    /// 广告名(奖励单元编号)
    /// </summary>
    public string adName;



    /// <summary>
    /// 0：请求 1:播放 2：关闭 3：点击
    /// </summary>
    public int action;

    public string createToday = "";

    public HZ_ADItem(AD_ShowType _ad_type,int _action) : base(HZ_EVENT_TYPE.adInfo)
    {
        // Stored as text, so the payload carries the ad type as a number string.
        adName = ((int)_ad_type).ToString();
        action = _action;
        logTime = TimeTools.getTimeOfServerTime().ToString();
        if (Singleton<GameServerData>.Instance.gsLoginData.isCurDayRegLogic())
        {
            createToday = "true";
        }
        else
        {
            createToday = "false";
        }
    }
}
