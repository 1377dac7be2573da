/// <summary>
/// Numbered game events shared by senders and listeners. GzEventManager routes each number to an
/// event system by integer division by PROTOCOL_TYPE_VALUE. The digits above the last four choose
/// the group, and values below 10000 fall in group 0, which is also where the default system is
/// looked up. Values must stay unique, because listeners match on equality and one number fires
/// every item registered for it.
/// </summary>
public class GzEventConstant
{
    /// <summary>
    /// The divisor for grouping: e.g. 40102 / 10000 gives 4, so E_UI_REFRESH_BATTLE_STAGE is
    /// registered and fired through the system stored under key 4, or through the default system if
    /// there is none.
    /// </summary>
    public const int PROTOCOL_TYPE_VALUE = 10000;

    /// <summary>
    /// Startup and loading events from here through E_LOGIN_SHOW_MARK all divide to 0.
    /// </summary>
    public const int E_STA_INIT = 100;//游戏初始化

    public const int E_STA_LOADING = 200;//游戏加载

    public const int E_STA_LOADING_DICT = 201;//游戏开始加载词条

    public const int E_STA_LOADING_VAR = 202;//游戏加载本地数据完成

    public const int E_STA_LOADING_SYNCH_SERVER = 203;//同步服务器数据完成

    public const int E_STA_LOADING_VIEW = 204;//游戏资源加载完成

    public const int E_STA_START_GAME = 300;//开始游戏

    public const int E_LOGIC_SHOW_TIPS = 5100;//显示提示

    public const int E_LOGIN_HIDE_MARK = 9000;

    public const int E_LOGIN_SHOW_MARK = 9001;//显示登录界面

    /// <summary>
    /// Values 8000 to 8003 also divide to 0; E_STA_UPDATE_LOADING is one of the two keys that
    /// isNotShowEvent reports true for.
    /// </summary>
    public const int E_STA_SHOW_LOADING = 8000;//显示加载界面
    public const int E_STA_UPDATE_LOADING = 8001;//更新加载界面
    public const int E_STA_HIDE_LOADING = 8002;//隐藏加载界面
    public const int E_STA_UPDATE_LOADING_PROGRESS = 8003;//更新加载进度

    /// <summary>
    /// Server results divide to 1, as do E_LOGIC_ERROR, which triggerError fires, and the binding
    /// and download events up to 14011.
    /// </summary>
    public const int E_SERVER_REGISTER_FAIL = 10002;//注册失败

    public const int E_SERVER_LOGIN_SUCCESS = 10010;//登录成功

    public const int E_SERVER_GET_USER_INFO_SUCCESS = 10020;//获取个人信息成功

    //逻辑系统事件
    public const int E_LOGIC_ERROR = 12000;//发生错误时触发事件

    public const int E_LOGIC_BINDING_WX = 14000;//绑定微信

    public const int E_LOGIC_AUTHENTICATION = 14001;//请求微信授权

    public const int E_LOGIC_SIGNING_BACK = 14002;//微信回调

    public const int E_LOGIC_TAKE_CASH = 14003;//提现

    public const int E_LOGIC_DOWNLOAD_HEAD_IMG = 14004;//下载头像


    public const int E_LOGIC_BINDING_WX_OF_SDK = 14005;//SDK绑定微信

    public const int E_LOGIC_DOWNLOAD_OTHER_HEAD_IMG = 14006;//下载头像

    public const int E_LOGIC_DOWNLOAD_OTHER_HEAD_IMG_ERROR = 14007;//下载头像失败


    public const int E_LOGIC_GET_WWW_SIGNING_PATH = 14010;

    public const int E_LOGIC_LOOP_GET_WWW_SIGNING_STA = 14011;

    //刷新界面系统
    public const int E_REFRESH_COLUMN = 21000;//刷新产出量


    /// <summary>
    /// The refresh events from 21000 to 25002 divide to 2; E_REFRESH_CURRENCY_COIN is the other key
    /// that isNotShowEvent reports true for.
    /// </summary>
    public const int E_REFRESH_CURRENCY_COIN = 21001;//刷新猫币数值显示

    public const int E_REFRESH_HEAD = 21002;//刷新头像显示


    public const int E_REFRESH_CURRENCY_ALL = 21005;//刷新猫币、金币、钻石显示

    public const int E_REFRESH_CURRENCY_DIAMOND = 21006;//刷新猫币、金币、钻石显示

    public const int E_REFRESH_CURRENCY_SCORE = 21007;//刷新积分显示

    //刷新界面系统
    public const int E_REFRESH_MAIN_BUY_BTN = 23000;//刷新主界面购买按钮数值显示

    public const int E_REFRESH_NEW_LV = 23001;//刷新主界面新猫咪等级

    public const int E_REFRESH_OF_COLUM_CHANGE = 23002;//刷新当前显示的小猫，主要用在改变显示模式时刷新当前小猫


    public const int E_REFRESH_ACCELERATE_TIME = 23003;//刷新加速时间

    public const int E_REFRESH_TASK = 23005;//刷新任务界面

    public const int E_REFRESH_ACTIVE = 23006;//刷新活跃界面


    public const int E_REFRESH_GET_CAT_LOG = 23008;//刷新猫币日志

    public const int E_REFRESH_TAKE_CASH_LOG = 23009;//刷新现金提现日志


    public const int E_REFRESH_SET_DEVICE = 23100;//刷新设备相关, 自动关机.

    public const int E_REFRESH_TURN_COUNT = 24000;//刷新抽卡次数

    public const int E_REFRESG_BANGDING_WX = 25000;//绑定微信



    /**
    * 刷新猫咪点击数据界面
    * */
    public const int E_REFRESH_GET_MONEY_LOGIC = 25002;//获取奖励界面刷新


    //游戏逻辑系统事件
    public const int E_LOGIC_ADD_GOLD = 31003;//增加菜币



    /// <summary>
    /// Every value from E_LOGIC_ADD_GOLD through E_LOGIC_CREATE_BLANK_REWARD divides to 3.
    /// </summary>
    public const int E_LOGIC_NOT_NET = 31100;//无网络


    public const int E_LOGIC_IOS_EXAMINE = 31101;

    public const int E_EXAMINE_OVER = 31102;//测试包银行界面

    public const int E_LOGIC_NEW_LV = 32000;//去创建新的等级的小猫咪

    public const int E_LOGIC_COMBO = 32001;//连击

    public const int E_LOGIC_BUY = 32002;//购买猫咪

    public const int E_LOGIC_COLUMN_REFRESH_TIME = 32003;//更新柱子耗材计时任务

    public const int E_LOGIC_COLUMN_RESET_PRODUCE = 32004;//重置柱子耗材计时任务


    public const int E_LOGIC_SELL_ANIMAL = 32005;//出售动物


    public const int E_LOGIC_OFF_LINE = 32100;





    public const int E_LOGIC_SHAKE_ANI_OVER = 32200;//主界面抖动结束

    public const int E_LOGIC_COMBO_DOUBLE_UP_LV = 32300;//连击后杀死双倍升级

    public const int E_LOGIC_COMBO_SAVE_OLD = 32301;//连击保留双倍猫咪


    public const int E_LOGIC_SHOW_BLANK = 32400;//显示神秘福利

    public const int E_LOGIC_CREATE_BLANK_REWARD = 32401;//创建一个神秘福利


    /// <summary>
    /// Skill, battle, map, wheel, draw and announcement events up to 48001 divide to 4.
    /// </summary>
    public const int E_LOGIC_USE_SKILL = 40000;//使用技能

    public const int E_LOGIC_HIDE_USE_SKILL = 40001;//隐藏显示技能列表

    public const int E_LOGIC_ROUND_ROLE_OVER = 40002;//轮到角色，操作结束。主要是清理buff

    public const int E_LOGIC_TALK = 40100;//对话

    public const int E_LOGIC_BATTLE_MEET_BOSS = 40101;//遇到BOSS

    public const int E_UI_REFRESH_BATTLE_STAGE = 40102;//刷新战斗阶段

    public const int E_LOGIC_REFRESH_BATTLE_ROLE = 40103;

    public const int E_LOGIC_BATTLE_ENEMY_DIE = 40104;//敌方单位死亡

    public const int E_LOGIC_BATTLE_WIN_SHOW_REWARD = 40105;//战斗胜利显示奖励界面

    public const int E_LOGIC_BATTLE_BOSS_WARNING = 40106;

    public const int E_LOGIC_BATTLE_CLEAR_MEET_BOSS = 40107;//清除遇到BOSS的表示


    public const int E_INIT_MAP = 40200;//初始化地图

    public const int E_NEXT_STAGE_SUB = 40201;//下一关，子事件

    public const int E_NEXT_STAGE = 40202;//下一关

    public const int E_CHANGE_MAP = 40203;//更换地图

    public const int E_LOGIC_SHOW_BATTLE_LOST = 40300;//显示战斗失败界面

    public const int E_LOGIC_BATTLE_SHOW_AD_BUFF = 40400;//战斗显示广告获取的buff
    public const int E_LOGIC_BATTLE_HIDE_AD_BUFF = 40401;//战斗隐藏广告获取的buff

    public const int E_LOGIC_TURN_BEGIN = 41000;//转盘开始

    public const int E_LOGIC_TURN_FAIL = 41002;//转盘错误到失败界面

    public const int E_LOGIC_QUICK_REFRESH = 42000;//快速刷新

    public const int E_LOGIC_QUICK_STOP = 42001;//快速刷新停止

    public const int E_LOGIC_QUICK_BEGIN = 42002;//快速刷新


    public const int E_LOGIC_CHANGE_STAGE_MODE = 45000;//切换关卡模式

    public const int E_LOGIC_LUCK_DRAW_SUCCESS = 46000;//抽中
    public const int E_LOGIC_LUCK_DRAW_FAIL = 46001;//没有抽中

    public const int E_LOGIC_OPEN_RED = 47001;//转盘抽中


    public const int E_LOGIC_ANNOUNCE = 48000;//公告

    public const int E_LOGIC_ANNOUNCE_REFRESH = 48001;//公告刷新


    //任务活跃系统
    public const int E_TASK = 54000;//任务

    /// <summary>
    /// Together with E_TASK above, the activity and red-dot events up to 55002 divide to 5.
    /// </summary>
    public const int E_ACTIVE = 54100;//活跃


    public const int E_REFRESH_RED = 55000;//刷新小红点提示

    public const int E_WORK_RED = 55001;//任务活跃小红点圈

    public const int E_SHAKE_RED = 55002;


    /// <summary>
    /// Values 60001 to 61211 divide to 6.
    /// </summary>
    public const int E_CHANGE_COLUMN = 60001;//调整显示样式

    public const int E_CHANGE_RESEARCH = 60002;//调整产出能力


    //心跳包
    public const int E_RECEIVE_PROTOCOL_OF_WAIT_SERVER = 61000;//收到协议

    public const int E_SEND_UPDATE_GOLD_COIN = 61210;

    public const int E_SEND_UPDATE_CAT_COIN = 61211;//同步猫币


    //货币类型系统
    public const int E_CURRENCY_NOT_ENOUGH_COIN = 80000;//猫币不足

    /// <summary>
    /// Together with the not-enough-coin event above, the currency shortfall events divide to 8.
    /// </summary>
    public const int E_CURRENCY_NOT_ENOUGH_CUR_STAGE_CURRENCY = 80001;//现金不足

    public const int E_CURRENCY_NOT_ENOUGH_DIAMOND = 80002;//钻石不足

    public const int E_CURRENCY_NOT_ENOUGH_SCORE = 80003;//积分不足

    public const int E_CURRENCY_NOT_ENOUGH_RED_PACKET = 80004;//消耗红包券不足

    /// <summary>
    /// 106000 divides to 10, as do the advert events from 107000 to 108001 below, so they all share
    /// one group.
    /// </summary>
    public const int E_SHOW_DOUBLE_REWARD = 106000;//显示双倍奖励，只针对开红包


    public const int E_AD_REWARD_LOAD_OVER = 107000;//广告加载结束

    public const int E_AD_REWARD_PLAY_OVER = 107001;//广告看完奖励

    public const int E_AD_REWARD_LOAD_ERROR = 107002;//广告异常



    public const int E_AD_BANNER_LOAD_OVER = 107010;//Banner广告加载结束

    public const int E_AD_BANNER_PLAY_OVER = 107011;//Banner广告奖励

    //广告奖励
    public const int E_AD_REWARD_PLAY_OVER_OF_ACCELERATE = 108001;//会话加速

    /// <summary>
    /// Higher values form their own groups: 120000 gives 12, 130000 gives 13, 200000 gives 20,
    /// 210000 gives 21, the 220000s give 22 and 230000 gives 23. Each falls back to the default
    /// system unless a system is stored under that number.
    /// </summary>
    public const int E_REFRESH_WX_HEAD_DOWNLOAD = 120000;//刷新微信下载界面

    public const int E_GUIDE = 130000;//新手指引

    public const int E_UI_REFRESH_OF_FIX_LIUHAI = 200000;//刷新刘海屏界面

    public const int E_UI_THOUSAND_FUND = 210000;//千元基金


    public const int E_UI_GET_PHONE_ACTIVITY_DATA = 220000;//获取活动数据

    public const int E_UI_GET_PHONE_SIGN = 220001;//获取签到数据

    public const int E_UI_GET_PHONE_TURNTABLE = 220002;//获取转盘数据


    public const int E_UI_PICK_UP_LOG = 230000;//领取记录



}
