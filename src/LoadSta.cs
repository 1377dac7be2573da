/// <summary>
/// 加载状态。LoadingLogic 每步进入 (int)当前状态 + 1，所以顺序就是加载顺序
/// </summary>
public enum LoadSta
{
    LS_NULL = 0,//等待开始
    LS_BEGIN = 1,//检查热更新
    LS_NORMAL_DOWNLOAD = 2,
    LS_WAIT_HOT_DOWN_FILE = 3,//等待热更新文件
    LS_LOAD_DICT = 4,//读表
    LS_LOAD_VAR = 5,//本地数据
    LS_LOAD_SERVER = 6,//发送服务器协议
    LS_LOAD_SERVER_WAIT = 7,//等待服务器协议
    LS_INIT_DATA = 8,
    LS_SET_VIEW_DATA = 9,
    LS_SET_VIEW_DATA_2 = 10,
    LS_SET_VIEW_DATA_3 = 11,
    LS_LOAD_BATTLE_DATA = 12,
    LS_HIDE_LOADING = 13,//加载完毕
    LS_END = 14,
}
