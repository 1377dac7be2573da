//*****************
//测试类
//发布版本 和更新版本
//需要进行切换的控制
//*****************

public class GzDebug : GzBaseDebug
{
    //**************************
    //1.重发协议控制
    //**************************
    public static bool FLAG_PROTOCOL_ERROR_RE_SEND = true;

    //**************************
    //12.彻底不进行广告显示
    //**************************
    public static bool NOT_AD = false;

    /// <summary>
    /// Unlike the static switches above, which code can change at run time, const switches such as
    /// this one are fixed when the game is built.
    /// </summary>
    public const bool NEW_SHOW_RED_LOGIC = true;

    //**************************
    //50.协议头添加渠道
    //**************************
    public const bool FLAG_PROTOCOL_HEAD_ADD_CHANNEL = true;

    public const bool NEW_TURN_SHARE_RED_COUNT_LOGIC = true;

    public const bool NEW_CASH_FIRST_LIST_LOGIC = true;

    public const bool FLAG_AD_DELAY_SHOW_UI = true;

    public const bool FLAG_NEW_QUICK_LOGIC = true;

    public const bool FLAG_NEW_DEFAULT_STAGE_RED_BAG_LOGIC = true;

    public const bool FLAG_DEFAULT_STAGE_SEND_RANK = true;

    public const bool FLAG_FIX_SHOW_RED_BAG_ORDER = true;

    public const bool FLAG_MATCH_OFF_LINE_IS_IN_GAME_RUN = true;

    public const bool LOADING_SEND_PROTOCOL_LOGIC_NEW2 = true;

    public const bool LOADING_SEND_PROTOCOL_LOGIC_NEW = true;

    public const bool FLAG_QUICK_TO_MATCH = true;

    //**************************
    //66.是否去掉调试tips
    //**************************
    public const bool FLAG_NO_DEBUG_TIPS = true;

    public const bool RUN_CHANNEL = true;

    public const bool AD_CLOSE_RUN_REWARD = true;

    public const bool FLAG_MULTIPLE_ATTACK_FIX_TIME = true;

    //**************************
    //78.是否用新的37的buff
    //**************************
    public const bool FLAG_COMBO_37_LOGIC_BUFF = true;

    //**************************
    //79.是否用新的二维码逻辑
    //**************************
    public const bool FLAG_MIX_QRCODE_LOGIC_NEW = true;

    public const bool FLAG_MATCH_STAGE_NEW_LV_SHOW_UI = true;

    //**************************
    //81.没有加载更新title是否使用默认值
    //**************************
    public const bool FLAG_NO_AUDIO_USE_DEFAULT = true;
    //**************************
    //82.显示的向量行为半格
    //**************************
    public const bool FLAG_HELF_SPRITE = false;


    /// <summary>
    /// Always returns false; it does not read NOT_AD.
    /// </summary>
    public static bool Flag_NoAD()
    {
        return false;
    }

    //**************************
    //94.是否是正式服务器
    //用于关闭一些特权功能
    //**************************
    public static bool RUN_TEST_DEVICE = true;
    public static bool DEBUG_BATTLE_ATTACK_AUDIO_DELAY_TIME = false;

    public const bool DEBUG_NEW_BEST_BUY_ANI_LOGIC = true;
    /// <summary>
    /// Returns true unconditionally and does not read RUN_TEST_DEVICE.
    /// </summary>
    public static bool IsFormal()
    {
        return true;
    }
    public const bool DEBUG_TIPS = true;

    public const bool AUTO_LOAD_AD = false;

    public const bool AD_LOAD_ERROR_EVENT = true;

    //**************************
    //99.是否pc运行战斗
    //开启后 可以修改大绿的时间 运行速度等
    //**************************
    public static bool FLAG_RUN_BATTLE = true;

    public const bool IOS_EXAMINE = false;



    public const bool AutoLogin = true;
    //**************************
    //108.是否闯关副本战斗结束就送回合结束出发事件 用后台控制逻辑
    //**************************
    public const bool FLAG_BATTLE_WIN_IS_ROUND_OVER = true;


    //**************************
    //112.是否让刷新柱子生成
    //**************************
    public static bool FLAG_RUN_COLUMN_PRODUCE = true;


    //**************************
    //111.是否运行离线捡红包逻辑
    //**************************
    public static bool FLAG_RUN_OFF_LINE = true;
    public const bool FLAG_EVERY_CHANGE_COLUMN_UPDATE_TO_SERVER = true;


    //*****************
    //有错误就返回
    //*****************
    public static ReturnData HasError()
    {
        // The result starts as success, and each check below may overwrite it. The showReport
        // check runs last, so when both conditions hold, the final setFAIL call is the
        // "showReport" one.
        ReturnData result = new ReturnData();
        result.setSuccess();
        // Both SYRODOR_Drive checks are read on every call, so the result reflects the state at that
        // moment.
        if (SYRODOR_Drive.isTestLogic())
        {
            result.setFAIL("testLogic");
        }

        if (SYRODOR_Drive.IsShowReport())
        {
            result.setFAIL("showReport");
        }
        // Callers get success only when neither condition holds.
        return result;
    }




}
