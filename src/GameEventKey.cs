/// <summary>
/// 加载相关的事件键 (使用时转为 int)。
/// GET_ 等等待项是加载时等待的协议号: LoadingLogic 收到协议 (ADD_RECEIVE_PROTOCOL, 参数为协议号) 后
/// 把同号的等待项标记完成，所以每一项必须是加载过程中确实会收到的不同协议号
/// </summary>
public enum GameEventKey
{
    //加载界面 (UI_Loading)
    UI_LOADING_SET_START = GzEventConstant.E_STA_SHOW_LOADING,//显示加载界面
    LOADING_UI_CHANGE_TXT = GzEventConstant.E_STA_UPDATE_LOADING,//更新加载文字
    UI_LOADING_SET_END = GzEventConstant.E_STA_HIDE_LOADING,//隐藏加载界面
    UI_LOADING_SET = GzEventConstant.E_STA_UPDATE_LOADING_PROGRESS,//更新加载进度

    //收到协议 (NetManagerSubLogic 以 IxrerenMessageType.HTTP_GET_PROTOCOL 触发)
    ADD_RECEIVE_PROTOCOL = GzEventConstant.E_RECEIVE_PROTOCOL_OF_WAIT_SERVER,

    //对话 (UI_Talk)
    SHOW_TALK = GzEventConstant.E_LOGIC_TALK,
    REMOVE_TALK = 40110,//对话结束

    //加载完成后设置界面
    REFRESH_ALL_VIEW_COLUMN_ITEM = GzEventConstant.E_REFRESH_COLUMN,//刷新所有栏位 (同 EventKey.COLUMN_REFRESH)
    ADD_VIEW_COLUMN_ITEM = 21010,
    ADD_VIEW_QUEUE_RESTING_POINT = 21011,
    SHOP_CK_SHOP_STRENGTH = 23010,

    //加载等待的协议
    LOGIN_PASS = ProtocolConstant.PID_SYNC_USER_DATA,//1306 登录后同步玩家数据
    USER_GAME_DATA = ProtocolConstant.PID_GET_USER_DATA,//1304 玩家数据 (货币 研究所 栏位 商店)
    SCENE_USER_GAME_DATA = ProtocolConstant.PID_STAGE_GET,//400 关卡进度
    USER_MOBILE_DATA = ProtocolConstant.PID_GET_QUICK_DATA,//1602 加速数据 (本游戏没有手机数据协议，等待加载时发送的这条)
    GET_ANNOUNCE = ProtocolConstant.PID_MONEY_LOG,//2200 记录列表 (公告 2300 在加载结束后才请求，等待加载时发送的这条)
    GET_ANIMAL_STRENGTHEN = ProtocolConstant.PID_RESEARCH_GET,//500 研究所 (1304 拆出)
    ANIMAL_STRENGTHEN_DATA = ProtocolConstant.PID_ANIMAL_COLUMN_GET,//200 仓鼠栏 (1304 拆出)
    IAP_GET_PRODUCTLIST = ProtocolConstant.PID_SHOP_GET,//100 店铺 (本游戏没有内购商品，1304 最后拆出的一条)
    GET_TASK = ProtocolConstant.PID_TASK_GET,//600 任务 (1306 最后拆出的一条)
    GET_BOX_DATA = ProtocolConstant.PID_GET_USER_CUR_DAY_DATA,//1301 当天数据 (宝箱次数等，1306 拆出)
    GET_BEST_DATA = ProtocolConstant.PID_GET_COMBO_RANK,//1204 排行榜 (1306 拆出)
    GET_GIFT_LIST = ProtocolConstant.PID_GET_SHARE_RED_INFO,//1800 红包数据 (本游戏没有礼包列表，1306 拆出)
    GET_FRIEND_LIST = ProtocolConstant.PID_GET_INVITATION_LOG,//1900 邀请记录 (本游戏没有好友列表，1306 拆出)
}
