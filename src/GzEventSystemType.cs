/// <summary>
/// 事件系统分组。数值与 事件编号 / GzEventConstant.PROTOCOL_TYPE_VALUE 相同，
/// 事件按这个数字放入并触发对应的系统，没有的分组进入默认系统
/// </summary>
public enum GzEventSystemType
{
    ST_DEFAULT = 0,//默认
    ST_PROTOCOL = 1,//服务器结果 1xxxx
    ST_REFRESH = 2,//刷新界面 2xxxx
    ST_LOGIC = 3,//游戏逻辑 3xxxx
    ST_CHANGE_VAR_DATA = 6,//调整数据 6xxxx
}
