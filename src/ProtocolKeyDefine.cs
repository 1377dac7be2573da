/// <summary>
/// 协议处理的键 (NetManagerSubLogic 中按协议号分发)，每个值取自 ProtocolConstant
/// </summary>
public static class ProtocolKeyDefine
{
    //店铺
    public const int SHOP_GET = ProtocolConstant.PID_SHOP_GET;
    /// <summary>
    /// SET names here alias the UPDATE constants in ProtocolConstant, so tracing a shop update
    /// means searching for both SHOP_SET and PID_SHOP_UPDATE.
    /// </summary>
    public const int SHOP_SET = ProtocolConstant.PID_SHOP_UPDATE;

    //仓鼠栏
    public const int ANIMALCOLUMN_GET = ProtocolConstant.PID_ANIMAL_COLUMN_GET;
    public const int ANIMALCOLUMN_SET = ProtocolConstant.PID_ANIMAL_COLUMN_UPDATE;
    /// <summary>
    /// Has no paired SET key in this class; it aliases PID_ANIMAL_GET_UP_LV_PET.
    /// </summary>
    public const int ANIMALCOLUMN_GET_UPLV_PET = ProtocolConstant.PID_ANIMAL_GET_UP_LV_PET;

    //货币
    public const int CURRENCY_GET = ProtocolConstant.PID_CURRENCY_GET;
    public const int CURRENCY_SET = ProtocolConstant.PID_CURRENCY_UPDATE;

    //关卡
    public const int STAGE_GET = ProtocolConstant.PID_STAGE_GET;
    public const int STAGE_SET = ProtocolConstant.PID_STAGE_UPDATE;
    /// <summary>
    /// Aliases PID_GET_DEFAULT_BATTLE_STAGE_RED_REWARD despite the SET in its name; look it up by
    /// the constant, not by the verb.
    /// </summary>
    public const int STAGE_SET_DEFAULT_BOSS_REDREWARD = ProtocolConstant.PID_GET_DEFAULT_BATTLE_STAGE_RED_REWARD;

    //研究所
    public const int RESEARCH_GET = ProtocolConstant.PID_RESEARCH_GET;
    public const int RESEARCH_SET = ProtocolConstant.PID_RESEARCH_UPDATE;

    //任务 活跃
    public const int TASK_GET = ProtocolConstant.PID_TASK_GET;
    public const int TASK_UPDATE = ProtocolConstant.PID_TASK_UPDATE;
    /// <summary>
    /// GETREWARD aliases PID_TASK_RECEIVE while ACTIVE_GETREWARD below aliases
    /// PID_ACTIVE_GET_REWARD, so the two reward keys follow differently named constants.
    /// </summary>
    public const int TASK_GETREWARD = ProtocolConstant.PID_TASK_RECEIVE;
    public const int ACTIVE_GET = ProtocolConstant.PID_ACTIVE_GET;
    public const int ACTIVE_GETREWARD = ProtocolConstant.PID_ACTIVE_GET_REWARD;

    //钻石购买
    public const int SHOP_DIAMOND_ANIMAL_BUY = ProtocolConstant.PID_BUY_ANIMAL_DIAMOND;

    //比赛
    public const int MATCH_GET = ProtocolConstant.PID_MATCH_GET;
    /// <summary>
    /// The user's current match data has a fetch key, an update key and an offline-time key, each a
    /// separate ProtocolConstant value.
    /// </summary>
    public const int USER_CUR_MATCH_DATA_GET = ProtocolConstant.PID_MATCH_USER_GET;
    public const int USER_CUR_MATCH_DATA_SET = ProtocolConstant.PID_MATCH_USER_UPDATE;
    public const int USER_CUR_MATCH_OFFLINE_TIME = ProtocolConstant.PID_MATCH_OFF_LINE_TIME;

    //排行榜
    public const int USER_MATCH_RANK_GET = ProtocolConstant.PID_GET_USER_MATCH_RANK_INFO;
    public const int MATCH_GET_REWARD = ProtocolConstant.PID_GET_MATCH_REWARD;
    public const int MATCH_RANK_GET = ProtocolConstant.PID_GET_MATCH_RANK;
    /// <summary>
    /// MATCH_UPDATE aliases PID_UPDATE_MATCH_RANK, a rank constant, and is a different key from
    /// USER_CUR_MATCH_DATA_SET above.
    /// </summary>
    public const int MATCH_UPDATE = ProtocolConstant.PID_UPDATE_MATCH_RANK;
    public const int COMBO_RANK_GET = ProtocolConstant.PID_GET_COMBO_RANK;
    public const int MATCH_FRONT_RANK_GET = ProtocolConstant.PID_GET_MATCH_FRONT_RANK;

    //玩家数据
    public const int OFF_LINE_DATA_GET = ProtocolConstant.PID_GET_OFF_LINE;
    /// <summary>
    /// SIGN_DATA_GET and SIGN_DATA_SET alias the current-day user data constants, while SIGN_ADD
    /// alone aliases PID_USER_SIGN.
    /// </summary>
    public const int SIGN_DATA_GET = ProtocolConstant.PID_GET_USER_CUR_DAY_DATA;
    public const int SIGN_DATA_SET = ProtocolConstant.PID_SET_USER_CUR_DAY_DATA;
    public const int SIGN_ADD = ProtocolConstant.PID_USER_SIGN;
    public const int USER_DATA_GET = ProtocolConstant.PID_GET_USER_DATA;
    public const int OFF_LINE_DATA_BACK_GET = ProtocolConstant.PID_GET_OFF_LINE_OF_BACK_RUN;
    /// <summary>
    /// The only camelCase name in this class; it aliases PID_SYNC_USER_DATA.
    /// </summary>
    public const int syncUserData = ProtocolConstant.PID_SYNC_USER_DATA;

    //转盘 广告
    public const int TURNTABLE_TURN_GET = ProtocolConstant.PID_TURN;
    /// <summary>
    /// TURNTABLE_ADD_COUNT aliases PID_LOOK_AD and TURNTABLE_TURN_EXT aliases PID_GET_TURN_COUNT,
    /// so these turntable names do not match their constant names.
    /// </summary>
    public const int TURNTABLE_ADD_COUNT = ProtocolConstant.PID_LOOK_AD;
    public const int TURNTABLE_AD_GET = ProtocolConstant.PID_GET_AD_COUNT;
    public const int TURNTABLE_TURN_EXT = ProtocolConstant.PID_GET_TURN_COUNT;
    public const int UPDATE_AD_UUID = ProtocolConstant.PID_UPDATE_AD_UUID;

    //加速
    public const int QUICK_ADD = ProtocolConstant.PID_UPDATE_QUICK_DATA;
    /// <summary>
    /// QUICK_ADD above aliases PID_UPDATE_QUICK_DATA; this fetch key aliases PID_GET_QUICK_DATA.
    /// </summary>
    public const int QUICK_GET = ProtocolConstant.PID_GET_QUICK_DATA;

    //分享红包
    public const int SHARE_RED_INFO_GET = ProtocolConstant.PID_GET_SHARE_RED_INFO;
    public const int LUCK_DRAW = ProtocolConstant.PID_LUCK_DRAW;
    public const int SHARE_RED_COUNTDOWN_TIME = ProtocolConstant.PID_GET_SHARE_RED_TIME;

    //邀请
    public const int INVITATION_LOG_GET = ProtocolConstant.PID_GET_INVITATION_LOG;
    public const int INVITATION_ADD = ProtocolConstant.PID_ADD_INVITATION;

    //千元基金 捐赠
    public const int THOUSAND_FUND_GET = ProtocolConstant.PID_THOUSANDFUND;
    public const int USER_DONATION_GET = ProtocolConstant.PID_GET_USER_DONATION;

    //手机活动
    public const int PHONE_ACTIVITY_DATA_GET = ProtocolConstant.PID_GET_PHONE_ACTIVITY_DATA;
    /// <summary>
    /// WIN_PHONE_SIGN aliases the general PID_SIGN, not a phone-named constant like its neighbours.
    /// </summary>
    public const int WIN_PHONE_SIGN = ProtocolConstant.PID_SIGN;
    public const int WIN_PHONE_TURNTABLE_TURN = ProtocolConstant.PID_WIN_PHONE_TURNTABLE;

    //记录 公告 提现
    public const int RECORD_LIST_GET = ProtocolConstant.PID_MONEY_LOG;
    /// <summary>
    /// FLOAT_ANNOUNCE aliases PID_ANNOUNCE, and RECORD_LIST_GET above aliases PID_MONEY_LOG.
    /// </summary>
    public const int FLOAT_ANNOUNCE = ProtocolConstant.PID_ANNOUNCE;
    public const int GET_MONEY = ProtocolConstant.PID_GET_MONEY_LOGIC;

    //服务端
    public const int SERVER_EXAMINE_VER = ProtocolConstant.PID_GET_SERVER_EXAMINE_VER;
    /// <summary>
    /// All keys here are const, so their values are compiled into each use site; a changed
    /// ProtocolConstant value needs every user recompiled.
    /// </summary>
    public const int SERVER_HOT_DOWN_FILE = ProtocolConstant.PID_GET_HOT_DOWN_FILE;
}
