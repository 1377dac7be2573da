/*
 * Holds test switches and the values they carry. The static ones can be changed by code at run
 * time, while the const ones are fixed at build. Every value shown is the default the game starts
 * with.
 */
using UnityEngine;

///*******************
///测试数据
///直接运行 预先设置好一些数据
///*******************
public class GzTest : Singleton<GzTest>
{
    //******************
    //力魄用 还没有用到
    //******************
    public static bool TEST_PICKUP_SHOW_CONDITION = false;

    //******************
    //测试用固定的分享钱包红包
    //******************
    public static int TEST_TURN_SHARE_RED_TABLE_ID = 101;
    //******************
    //测试用固定的分享钱包红包中的一个启示 一共2个
    //******************
    public static int TEST_TURN_SHARE_RED_TABLE_INDEX = 1;

    //******************
    //测试用固定的捡红包啥时候出现
    //******************
    public static bool TEST_PICK = false;
    /// <summary>
    /// Static int with the default 0.
    /// </summary>
    public static int test_pick_index;
    //用的哪个捡红包数据
    public static PickType test_pick_type = PickType.PT_DEFAULT;
    //新手引导需不需要补充一些人物 多出一些必要的属性
    public static bool TEST_PRIVACE = true;

    public static bool TEST_ANI = false;

    //是否强制每次进入游戏都模拟收到一次专属宝箱推送
    public static bool TEST_LUCKY_BOX_DATA = false;
    //测试专属宝箱隐藏时间
    public static bool TEST_LUCKY_BOX = false;
    //点了开红包后是否强制不弹绑定微信
    public static bool TEST_BANGDING_WX = false;
    //是否每次都强制把转盘放到第12个 也就是最大倍数位置导致自己出发20次能量需求
    public static bool TEST_TURN_BUFF_COUNT = false;
    public static bool TEST_AD_FLAG = false;
    /// <summary>
    /// These two default to true, while TEST_AD_FLAG defaults to false. All three are static, so
    /// they can be changed while the game runs.
    /// </summary>
    public static bool TEST_AD_PRAPARE_OF_CSJ = true;
    public static bool TEST_AD_PRAPARE_OF_OTHER = true;
    //测试自己攻击需求
    public static bool TEST_SELF_ATTACK = false;
    //测试对方进攻需求
    public static bool TEST_ENEMY_ATTACK = false;

    public static bool FORCE_GUIDE = false;

    public static bool NOT_BOSS_LOGIC = false;
    public static bool TOPON_LOGIC = false;

    /// <summary>
    /// From here many switches are const, so changing them needs a rebuild, unlike the static ones
    /// above.
    /// </summary>
    public const bool TEST_ERROR_EXAMINE_PATH = false;
    public const bool TEST_RE_GET_SERVER_EXAMINE_IS_SUCCESS_PATH = false;


    public const bool TEST_FORCE_CAN_GET_MATCH_RANK_REWARD = false;

    public const bool TEST_ANNOUNCE = false;
    public const bool TEST_SIGN_DATA = false;
    public const bool TEST_SHARE_RED_INFO = false;
    public const bool TEST_OPEN_INSTALL = false;
    public const bool TEST_INVITATION_LOG = false;
    public const bool TEST_LUCK_DRAW = false;
    public const bool TEST_QUICK_BATTLE = false;

    public const bool TEST_ANI_SPEED = false;
    public const float TEST_ANI_SPEED_VALUE = 2.0f;
    /// <summary>
    /// One of the few const test switches that is on by default.
    /// </summary>
    public const bool TEST_LOAD_AD_LOGIC = true;

    public const bool TEST_MAX_ANIMAL_LV = false;
    public const int TEST_MAX_ANIMAL_LV_VALUE = 1;

    public static bool TEST_NOT_SEND_AD_COUNT = false;

    public const bool FORCE_MEET_BOSS = false;

    public const bool TEST_FORCE_BATTLE_LOST = false;

    public const bool TEST_RE_STAGE = false;
    public const int RE_STAGE_ID = 1;
    public const int RE_STAGE_SUB_ID = 1;

    public const bool FORCE_BOSS_WARNING = false;

    public static bool TEST_MATCH_END_TIME = false;
    public static long TEST_MATCH_END_TIME_VALUE = 60;


    public static bool TEST_FORCE_COMBO_CREATE_EGG = false;

    public const bool TEST_BATTLE_DATA = false;

    public const bool IS_TEST_SERVER_EXAMINE = false;

    public static bool TEST_SHOP_SHOW_TYPE = false;
    public static ShopItemShowType TEST_SHOP_SHOW_TYPE_VALUE = ShopItemShowType.ST_NULL;

    public static bool TEST_FORCE_STAGE = false;
    /// <summary>
    /// Static ints with the defaults 23 and 7, changeable at run time like TEST_FORCE_STAGE.
    /// </summary>
    public static int test_force_stage_id = 23;
    public static int test_force_stage_sub_id = 7;
    public static bool TEST_FORCE_COMBO_DOUBLE_UP_LV = false;

    public static bool TEST_FORCE_COMBO_SAVE_OLD = false;

    public static bool TEST_FORCE_CRIT = false;

    //*******************
    //用于强制QUICK_BUY开关开启测试
    //*******************
    public const bool QUICK_BUY = false;



    //离线收益的时间设置为1分钟以内
    public static bool TEST_SHORT_OFF_LINETIME = false;

    //turn第一个位置强制为指定列表
    public static int TEST_TURN_INDEX_VALUE = 1;

    //能量达到指定值
    public static bool TEST_FORCE_NU_SKILL = false;

    //强制使用转盘的技能
    public static bool TEST_FORCE_USE_SKILL = false;
    public static bool TEST_TURN_INDEX = false;

    //是否强制每次大于3次才会离线
    public const bool TEST_OFF_LINE_TIME = false;
    //第一个启动的包是否有进度条
    public const bool TEST_AD_WAIT_SHOW_CLOSE = false;


}
