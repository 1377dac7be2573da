/// <summary>
/// 游戏常量
/// </summary>
public class GameConstant
{


    public const int ADD_QUICK_TIME = 3600; //一小时
    /// <summary>
    /// 默认连击幸运值
    /// </summary>
    public const int DEFAULT_LUCK_COMBO_VALUE = 5;

    /// <summary>
    /// Not read by the other code in this document.
    /// </summary>
    public const int DEFAULT_SAVE_OLD_VALUE = 5;
  ///////////////////////////////////////////////////////////////////////////
  //// 配置数据
  ///////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// 太多彩蛋值的TYPE
    /// </summary>
    public const int EGG_LOG_LV = 13;
    public const int IN_MATCH_STAGE_MIN_LV = 10;
    public const int BUY_PRICE_CHANGE_LV = 30;
    /// <summary>
    /// coin type null index
    /// </summary>
    public const int CGT_NULL = 0;

    /// <summary>
    /// 一天内购买最大创建彩蛋次数
    /// </summary>
    public const int MAX_CREATE_EGG_COUNT = 5;

    /// <summary>
    /// 一天保护次数
    /// </summary>
    public const int MAX_SAVE_OLD_COUNT = 6;

    /// <summary>
    /// 一天翻倍次数
    /// </summary>
    public const int MAX_DOUBLE_LV_COUNT = 6;

    /// <summary>
    /// 装备型道具前10次不掉
    /// </summary>
    public const int ANIMAL_BUY_PROTECTED_COUNT = 10;

    /// <summary>
    /// 最高可以降几级购买
    /// </summary>
    public const int CAN_BUY_LV = 33;


    /// <summary>
    /// 默认玩家最大等级限度
    /// </summary>
    public const int MAX_LV_OF_DEFAULT_37 = 37;
    /// <summary>
    /// MAX_LV_OF_DEFAULT_38 is checked by GameTempData.checkCurStageMaxLv and
    /// GameTempItem.getShowRankAnimal. MAX_LV_OF_DEFAULT_37 is the cap applied by
    /// GameTempItem.getMaxLvOf37 and the floor used by getShowRankAnimal.
    /// </summary>
    public const int MAX_LV_OF_DEFAULT_38 = 38;

    public const string OFF_LINE_USER_ID = "-1"; //离线玩家userid

    /// <summary>
    /// 绑定微信回调状态0登录
    /// </summary>
    public const int BDWXT_LOGIN = 0;
    /// <summary>
    /// 绑定微信回调状态1绑定
    /// </summary>
    public const int BDWXT_BINDING = 1;

    /// <summary>
    /// 没有认证
    /// </summary>
    public const int ID_NO_SIGNING = 0;
    /// <summary>
    /// 正在认证中
    /// </summary>
    public const int ID_SIGNING_ING = 1;
    /// <summary>
    /// 认证成功
    /// </summary>
    public const int ID_SIGNING = 2;

    public const int NOT_WORK = 0;

    //0金币 1猫币奖励 2双倍动物等级 3离线  4震动
    public const int AD_T_GOLD = 0;      //0金币 
    /// <summary>
    /// The ad type codes form one sequence from 0 to 5; AD_T_ACCELERATE continues it at 5.
    /// </summary>
    public const int AD_T_CAT = 1;       //1猫币奖励
    public const int AD_T_DOUBLE_UP_LV = 2;  //2双倍动物等级
    public const int AD_T_OFF_LINE = 3;   //3离线
    public const int AD_T_SHAKE = 4;      //4震动

    public const int AD_T_ACCELERATE = 5;      //5立刻完成 加速

    /// <summary>
    /// 购买类型 ，目前只有2种货币购买类型，后续有需要可以在此扩展
    /// </summary>
    public const int BUY_TYPE_GOLD_COIN = 2;  // 钻石类型
    /// <summary>
    /// 购买类型 ，目前只有2种货币购买类型，后续有需要可以在此扩展
    /// </summary>
    public const int BUY_TYPE_CAT_COIN = 1;  // 小鱼干类型


    /// <summary>
    /// 小于 0 表示没满
    /// </summary>
    public const int NOT_COLUMN_POSITION = -1;


    /// <summary>
    /// 单栏位开很需要动物点亮数
    /// </summary>
    public const int ONE_COLUMN_SYSTEM_OPEN_NEED_ANIMAL_COUNT = 25;


    /// <summary>
    /// json save var
    /// </summary>
    public const string js_animal_var = "animal_var";
    /// <summary>
    /// Together with js_animal_var above, these are the online save keys. Each of the first nine
    /// has a counterpart below whose constant name adds an off_line_ prefix; the stored strings
    /// differ more than the names do.
    /// </summary>
    public const string js_column_var = "column_var";
    public const string js_coin_var = "coin_var";
    public const string js_task_var = "task_var";
    public const string js_var_other_data = "other_data";
    public const string js_var_work_data = "work_data";
    public const string js_var_map = "map_data";
    public const string js_local_data = "js_local_data";


    public const string js_login_user_info = "login_user_info";
    /// <summary>
    /// js_examine_ver is the one key in this group with no off_line_ counterpart.
    /// </summary>
    public const string js_examine_ver = "js_examine_ver";
    



    //////////
    //////美术素材代码部分
    //////////

    public static string GetCoinName(int type)
    {
        // Only BUY_TYPE_CAT_COIN (1) maps to the cat-coin name; 2 and any other value fall through
        // to the game-coin name.
        return type == BUY_TYPE_CAT_COIN ? STR_CAT_COIN_NAME : STR_GAME_COIN_NAME;
    }


    /// <summary>
    /// These names are static fields rather than const, so they can be reassigned at run time, and
    /// GetCoinName returns whatever they hold at the time of the call.
    /// </summary>
    public static string STR_GAME_COIN_NAME = "钻石";
    public static string STR_CAT_COIN_NAME = "小鱼干";




    public const int MAX_COLUMN = 1;  // 0栏位
    public const int MAX_POSITION = 12; //最大的格子



    ///////////////////
    ///////////////////
    /// 登录部分相关数
    ///////////////////
    ///////////////////
    



    public const string DEFAULT_PHONE_NUM = "10000000001";


    /// <summary>
    /// Always returns js_login_user_info. GS_LoginData.saveLocalData, GS_LoginData.delLocalData and
    /// GameServerData.loadLocalLogic all go through it, so the login record lives under that one
    /// key.
    /// </summary>
    public static string GetUserJsonSaveKey()
    {
            return js_login_user_info;
    }

    /// <summary>
    /// Codes stored in GS_LoginData.loginType. LT_NULL (-1) is that field's default and the value
    /// isHasLoginData rejects; getCanLoginType always returns LT_TOKEN (2).
    /// </summary>
    public const int LT_NULL = -1;
    public const int LT_WX = 0;
    public const int LT_PHONE = 1;
    public const int LT_TOKEN = 2;
    public const int LT_DEVICE_ID = 3;
    public const int LT_TOURIST = 4;




    /// <summary>
    /// CONSUME_NULL marks the absence of a consume type; the listed consume codes start at 9.
    /// </summary>
    public const int CONSUME_NULL = -1 ;

    //加速
    public const int CONSUME_ACCELERATE = 9 ;
    //摇一摇
    public const int CONSUME_SHAKE = 10   ;
    /// <summary>
    /// 猫币类型购买动物
    /// </summary>
    public const int CONSUME_CAT_TYPE_BUY_ANI = 11;
    /// <summary>
    /// 提现意外
    /// </summary>
    public const int CONSUME_TAKE_CASH = 12;


    /// <summary>
    /// 离线存储
    /// </summary>
    public const string off_line_js_account_name = "off_line_js_account_name";
    /// <summary>
    /// Offline counterparts of the js_ keys. GetUserJsonSaveKey never returns
    /// off_line_js_login_user_info, so GS_LoginData always saves under the online key.
    /// </summary>
    public const string off_line_js_animal_var = "off_line_js_animal_var";
    public const string off_line_js_column_var = "off_line_js_column_var";
    public const string off_line_js_coin_var = "off_line_js_coin_var";
    public const string off_line_js_task_var = "off_line_js_task_var";
    public const string off_line_js_var_other_data = "off_line_js_var_other_data";
    public const string off_line_js_var_work_data = "off_line_js_var_work_data";
    public const string off_line_js_var_map = "off_line_js_var_map";
    public const string off_line_js_local_data = "off_line_js_local_data";


    public const string off_line_js_login_user_info = "off_line_js_login_user_info";

    /// <summary>
    /// An offline key with no online js_ counterpart.
    /// </summary>
    public const string off_line_max_lv = "off_line_max_lv";



    ////////////////////
    ///静态变量
    ///////////////////


    public const string TXT_BATTLE_ROLE_INFO = "tb_z_client_battle_info";
    public const string TXT_STAGE_INFO = "tb_z_client_stage_info";
    public const string TXT_ANIMAL_CONSTANT = "tb_z_animal_constant";
    public const string TXT_COIN_CONSTANT = "tb_z_currency_type";
    public const string TXT_GAME_CONFIG = "game_config";
    public const string TXT_RESEARCH = "reseach_config";
    public const string TXT_RESEARCH_PRICE_CONFIG = "research_price_config";

    public const string TXT_TASK = "task_config";

    public const string TXT_ACTIVE = "active_config";

    public const string TXT_MATCH_REWARD = "config_match_reward";
    public const string TXT_TURN_DICT = "config_zhuanpan";

    public const string TXT_AUDIO_DICT = "tb_z_client_audio_path";
    public const string TXT_CASH = "config_cash";
    public const string TXT_WIN_PHONE_SIGN = "config_phone_activity_sign";
    public const string TXT_WIN_PHONE_TURNTABLE = "config_phone_activity_turntable";

    /// <summary>
    /// GameServerData.saveAddReferrer saves the recommender id under this key. checkAddReferrer
    /// calls the install SDK only when this key loads null or empty, and then only outside the
    /// Windows standalone and editor builds.
    /// </summary>
    public const string JS_ADD_REFERRER = "JS_ADD_REFERRER";

    public const string TXT_REDPACKET_GET_TYPE = "config_redpacket_get_type";

    public const string TXT_ANNOUNCE = "config_announce_type";
    public const string TXT_LUCKY_BOX = "box_config";

    public const string TXT_BOUNS_CONFIG = "bonus_config";


    /// <summary>
    /// 文件保存控制码
    /// </summary>
    //服务器单独控制功能
    public const string JS_PRIVACY = "JS_PRIVACY";

    /// <summary>
    /// The constant name and its stored string differ: the value carries a _NEW suffix, so saved
    /// data is found only through this constant.
    /// </summary>
    public const string JS_HOT_DOWN_DATA = "JS_HOT_DOWN_DATA_NEW";


    public const string SAVE_COLUMN_TIME = "SAVE_COLUMN_TIME";

        

}
