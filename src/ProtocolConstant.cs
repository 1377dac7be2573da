using UnityEngine;


/// <summary>
/// 
/// 
/// 
/// 本类是协议常量管理类。
/// 
/// 
/// 
/// 
/// 
/// </summary>
public class ProtocolConstant
{

    public const string SUCCESS_EXAMINE_PATH = "iosclientver";//审核的数据
    public const string FAIL_EXAMINE_PATH = "iosclientver_fail";//失败的数据
    public const string HOT_DOWNLOAD_FILE_DEFAULT_PATH = "http://file.gamecdn.example/";
    public const string HOT_DOWNLOAD_FILE_PATH = "http://file.gamecdn.example/android/";
    public const string HOT_DOWNLOAD_SUB_FILE_PATH = "text/";

    //空协议。
    public const int PID_NULL = 0;

    //第一部分，主页 1 - 10。
    public const int PID_REGISTER = 1;//注册 No longer is use.
    public const int PID_DEVICE = 1;//设备注册
    public const int PID_WX_LOGIN = 2;//模拟微信登录流程
    public const int PID_TOURIST_LOGIN = 3;//模拟微信游客登录
    public const int PID_WX_BINDING = 4;//游客绑定微信
    public const int PID_BINDING_ID = 6;//游客重新绑定用户ID
    public const int PID_TOKEN_LOGIN = 7;//客户端H5使用的登录流程
    public const int PID_MOBLIE_LOGIN = 8;//手机登录
    

    //第二部分，店铺 100 - 120。
    public const int PID_SHOP_GET = 100;//获得 店铺 的相关信息
    public const int PID_SHOP_UPDATE = 101;//更新

    //第三部分，仓鼠栏 200 - 220。
    public const int PID_ANIMAL_COLUMN_GET = 200;
    public const int PID_ANIMAL_COLUMN_UPDATE = 201;

    public const int PID_ANIMAL_GET_UP_LV_PET = 202;//合成

     

    //第四部分，分数 300 - 320。
    public const int PID_CURRENCY_GET = 300;//获得 分数 的相关信息
    public const int PID_CURRENCY_UPDATE = 301;//更新

    public const int PID_OFF_LINE_SUB_DIAMOND = 302;//服务器中计算得到的；计算离线收益。






    //第五部分，关卡。400 - 420
    public const int PID_STAGE_GET = 400;
    public const int PID_STAGE_UPDATE = 401;

    public const int PID_GET_DEFAULT_BATTLE_STAGE_RED_REWARD = 402;//获得默认关卡随机红包


    //第六部分，科技树。500 - 520
    public const int PID_RESEARCH_GET = 500;//树的存储、获取，计算。
    public const int PID_RESEARCH_UPDATE = 501;

    //第七部分，任务。600 - 620
    public const int PID_TASK_GET = 600;
    public const int PID_TASK_UPDATE = 601;
    public const int PID_TASK_RECEIVE = 602;

    //第十部分， 积分 
    public const int PID_ACTIVE_GET = 610;//积分余额
    public const int PID_ACTIVE_GET_REWARD = 611;//积分奖励，不一定是红包。

    




    //第八部分，钻石兑换。800 - 820
    public const int PID_BUY_ANIMAL_DIAMOND = 800;//金币兑换钻石。


    //第九部分，竞赛。1100 - 1200
    public const int PID_MATCH_GET = 1100;//得到当前的竞赛数据
    public const int PID_MATCH_USER_GET = 1101;//得到当前的 某个玩家 的竞赛数据
    public const int PID_MATCH_USER_UPDATE = 1102;// 更新当前的 某个玩家 的竞赛数据
    public const int PID_MATCH_OFF_LINE_TIME = 1103;//竞赛离线时间（小于当前时间）


    //第十部分，排行榜。1200 - 1300 
    public const int PID_GET_USER_MATCH_RANK_INFO = 1200;// matchRankPush 我之前排名多少，我本次排名是多少，排名状态（上升？下降？）
    public const int PID_GET_MATCH_REWARD = 1201;//得到 连击 奖励
    public const int PID_GET_MATCH_RANK = 1202;//得到连击 排行榜。
    public const int PID_UPDATE_MATCH_RANK = 1203;// 更新得到连击排行榜的数据。
    public const int PID_GET_COMBO_RANK = 1204;//得到排行榜。
    public const int PID_GET_MATCH_FRONT_RANK = 1205;//得到上一次 的 排名记录。
    

    //第十一部分 玩家登录信息获取 1300- 1400
    public const int PID_GET_OFF_LINE = 1300;

    public const int PID_GET_USER_CUR_DAY_DATA = 1301;//得到的是ProtocolOfMap
    public const int PID_SET_USER_CUR_DAY_DATA = 1302;//裸得到 

    public const int PID_USER_SIGN = 1303;//用户签到。

    public const int PID_GET_USER_DATA = 1304;//得到玩家的相关数据。（废弃）
    public const int PID_GET_OFF_LINE_OF_BACK_RUN = 1305;//同PID_GET_OFF_LINE，但是是在后台运行的代码中调用的。

    public const int PID_SYNC_USER_DATA = 1306;//同步玩家数据，使用本协议来整合尽可能的一些协议。



    //第十二部分，拉霸广告。1400 - 1500
    public const int PID_TURN = 1400;//转动拉霸
    public const int PID_LOOK_AD = 1401;//看完广告，请求奖励协议
    public const int PID_GET_AD_COUNT = 1403;//得到本次登录，各种广告各看了某些次数。
    public const int PID_GET_TURN_COUNT = 1404;//得到转盘次数
    public const int PID_GET_AD_UUID = 1405;
    public const int PID_UPDATE_AD_UUID = 1406;

    //第十三部分，商店兑积分。15002-1600
    public const int PID_SCORE_SHOP_BUY = 1501;//购买协议。

    //第十四部分，30分钟翻倍。16002-1700
    public const int PID_UPDATE_QUICK_DATA = 1601;//减半，或翻倍。
    public const int PID_GET_QUICK_DATA = 1602;//返回服务器的当前时间；

    //第十五部分，分享红包。18000-1900
    public const int PID_GET_SHARE_RED_INFO = 1800;
    public const int PID_LUCK_DRAW = 1801;// I 代表领取；H代表小红包的显示与收取。

    //bonuscountdown (获取倒计时)，红包数据里会包含这一个倒计时
    public const int PID_GET_SHARE_RED_TIME = 1802;


    //第十六部分，微信好友邀请。19000-2000
    //getinvitationlog
    public const int PID_GET_INVITATION_LOG = 1900;

    //addinvitation
    public const int PID_ADD_INVITATION = 1901;


    //第十七部分，千元基金 2000-2100
    public const int PID_THOUSANDFUND = 2000;

    //第十八部分，捐赠计划 2000- 2100
    public const int PID_GET_USER_DONATION = 2001;
    public const int PID_USER_DONATION = 2002;
    
    //第二十一部分，手机活动2100- 2200
    public const int PID_GET_PHONE_ACTIVITY_DATA = 2100;
    public const int PID_SIGN = 2101;
    
    public const int PID_WIN_PHONE_TURNTABLE = 2102;//抽红包




    public const int PID_MONEY_LOG = 2200;// 提现记录

    public const int PID_ANNOUNCE = 2300;// 公告

    public const int PID_GET_MONEY_LOGIC = 2400;// 得到提现 订单的情况


    public const int PID_QIAN_DAO_LOGIC = 2500;//领取红包


    //服务端，拿到微信名称等数据；
    public const int PID_GET_SERVER_EXAMINE_VER = 999;
    public const int PID_GET_HOT_DOWN_FILE = 998;





    public static string GetHotDownLoadFilePath()
    {
        return HOT_DOWNLOAD_FILE_DEFAULT_PATH;
    }

    /// <summary>
    /// 得到当前渠道的热更新地址
    /// </summary>
    /// <returns>当前渠道的热更新资源目录</returns>
    public static string GetCurChannelHotDownLoadPath() {
        return HOT_DOWNLOAD_FILE_PATH + HOT_DOWNLOAD_SUB_FILE_PATH;
    }

    public static string GetHotDownLoadExaminePath()
    {
        return HOT_DOWNLOAD_FILE_PATH + SUCCESS_EXAMINE_PATH;
    }

    public const bool FLAG_SELL_ANI_UPDATE_CURRENCY = true; // 出售仓鼠，更新余额。


}
