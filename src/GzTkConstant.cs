/// <summary>
/// Event-name strings passed to the analytics calls in GzTK and GzAdEventSta. Each value is the
/// exact key that is sent, so changing a value changes what gets reported. SHOW_AD_SHOW_REWARD,
/// SHOW_AD_SHOW_REWARD_SUCCESS, GAME_USER_LV and GAME_USER_CAT end with a space, and that space is
/// part of the key. TKE_LOGIN_SUCCESS holds non-ASCII text. Every member is const except
/// OPEN_INSTALL_NEW, a static field that can be reassigned at run time and is not inlined into
/// callers.
/// </summary>
public class GzTkConstant
{
    public const string TKE_LOGIN_SUCCESS = "登录成功";
    public const string START_GAME = "START_GAME";

    public const string CLIENT_ERROR_GZTK = "CLIENT_ERROR_GZTK";
    public const string CLIENT_ERROR_STACK_TRACE = "CLIENT_ERROR_STACK_TRACE";

    public const string CLIENT_ERROR_EXCEPTION = "CLIENT_ERROR_EXCEPTION";





    /// <summary>
    /// GzTK 展示广告时 用户点击了”广告“按钮还是系统自动播放广告 与GzAD 结合
    /// </summary>
    public const string SHOW_AD_SHOW_REWARD_OF_BUTTON_TYPE = "SHOW_AD_SHOW_REWARD_OF_BUTTON_TYPE";


    ///与 GzAD建立对应关系
    public const string SHOW_AD_SHOW_REWARD = "SHOW_AD_SHOW_REWARD ";




    /// <summary>
    /// 广告次数超过最大限制
    /// </summary>
    public const string TK_AD_MAX_COUNT = "TK_AD_MAX_COUNT";

    ///与 GzAD建立对应关系
    public const string SHOW_AD_SHOW_REWARD_SUCCESS = "SHOW_AD_SHOW_REWARD_SUCCESS ";
    public const string SHOW_AD_SUCCESS_LV_AREA = "SHOW_AD_SUCCESS_LV_AREA";

    public const string TK_CLICK_FLY_BOX = "TK_CLICK_FLY_BOX";
    public const string TK_CLICK_SHAKE = "TK_CLICK_SHAKE";
    public const string TK_CLICK_ACCELERATE = "TK_CLICK_ACCELERATE";



    ///采集播放广告时失败的数据
    public const string TKE_PLAY_AD_VIDEO_FAIL = "TKE_PLAY_AD_VIDEO_FAIL";
    ///采集播放广告时用户点击的数据
    public const string TKE_CLICK_PLAY_AD_VIDEO = "TKE_CLICK_PLAY_AD_VIDEO";
    ///采集播放广告时用户点击并且可用的数据(与广告在服务器统计对应)
    public const string TKE_VALID_CLICK_PLAY_AD_VIDEO = "TKE_VALID_CLICK_PLAY_AD_VIDEO";
    ///采集播广告时失败的类型
    public const string TKE_PLAY_AD_FAIL_TYPE = "TKE_PLAY_AD_FAIL_TYPE";

    public const string TK_CLIENT_ERROR = "TK_CLIENT_ERROR";

    public const string TKCE_ERROR_TAKE_CASH_ERROR = "TKCE_ERROR_TAKE_CASH_ERROR";

    public const string SHOW_AD_INFO_SUCCESS = "SHOW_AD_INFO_SUCCESS";
    public const string SHOW_AD_INFO_FAIL = "SHOW_AD_INFO_FAIL";

    public const string GAME_USER_LV = "GAME_USER_LV ";
    public const string GAME_USER_CAT = "GAME_USER_CAT ";

    public const string TK_TAKE_CASH_ID = "TK_TAKE_CASH_ID";
    public const string TK_TAKE_CASH_CAT_VALUE = "TK_TAKE_CASH_CAT_VALUE";
    public const string TK_TAKE_CASH_ERROR = "TK_TAKE_CASH_ERROR";
    public const string TK_TAKE_CASH_SUCCESS = "TK_TAKE_CASH_SUCCESS";

    public const string IPV6 = "IPV6";

    public const string AD_LOAD_ERROR = "AD_LOAD_ERROR";



    public const string ERROR_LINK_EDITOR_TIME_OUT = "ERROR_LINK_EDITOR_TIME_OUT";



    public const string TK_EXAMINE_SUCCESS = "TK_EXAMINE_SUCCESS";
    public const string TK_EXAMINE_SUCCESS_OF_ERROR_COUNT = "TK_EXAMINE_SUCCESS_OF_ERROR_COUNT";
    public const string TK_EXAMINE_FAIL = "TK_EXAMINE_FAIL";



    public const string TKE_TURN_TABLE_BUFF_COUNT_ERROR = "TKE_TURN_TABLE_BUFF_COUNT_ERROR";
    public const string TKE_WAIT_SERVER_PROTOCOL_TIME_OUT = "TKE_WAIT_SERVER_PROTOCOL_TIME_OUT";


    public const string TKE_LOG_STACK_TRACE = "TKE_LOG_STACK_TRACE";
    //--------------------------texas---
    public const string TK_UI_SHOW_OF_OFF_LINE = "TK_UI_SHOW_OF_OFF_LINE";
    public const string TK_UI_SHOW_OF_OFF_LINE_DEFAULT = "TK_UI_SHOW_OF_OFF_LINE_DEFAULT";
    public const string TK_UI_SHOW_OF_OFF_LINE_MATCH = "TK_UI_SHOW_OF_OFF_LINE_MATCH";

    public const string TK_UI_SHOW_OF_BUY_COIN = "TK_UI_SHOW_OF_BUY_COIN";

    public const string TK_UI_SHOW_OF_TURN_DEFAULT = "TK_UI_SHOW_OF_TURN_DEFAULT";
    public const string TK_UI_SHOW_OF_TURN_SCORE = "TK_UI_SHOW_OF_TURN_SCORE";

    public const string TK_UI_SHOW_OF_IN_MATCH = "TK_UI_SHOW_OF_IN_MATCH";

    public const string TK_UI_OPEN = "TK_UI_OPEN";
    public const string TK_UI_OPEN_2 = "TK_UI_OPEN_2";
    public const string TK_UI_OPEN_3 = "TK_UI_OPEN_3";

    public const string CLIENT_ERROR_TURN_SHARE_RED = "CLIENT_ERROR_TURN_SHARE_RED";

    public static string OPEN_INSTALL_NEW = "OPEN_INSTALL_NEW";
}
