/// <summary>
/// 栏位相关的事件键
/// </summary>
public static class EventKey
{
    public const int COLUMN_REFRESH = GzEventConstant.E_REFRESH_COLUMN;//刷新所有栏位 (购买、合成、出售后)
    public const int COLUMN_SHOW_DOUBLE_LV = GzEventConstant.E_LOGIC_COMBO_DOUBLE_UP_LV;//显示双倍升级
    public const int COLUMN_SAVE_OLD = GzEventConstant.E_LOGIC_COMBO_SAVE_OLD;//显示保留原动物
    public const int STAGE_CHANGE = GzEventConstant.E_LOGIC_CHANGE_STAGE_MODE;//切换关卡模式
    public const int PLAY_COMBO_DEFAULT_EFFECT = GzEventConstant.E_LOGIC_COMBO;//合成特效 参数为原位置
    public const int COLUMN_UPDATE_LV_ITEM = 21012;//栏位动物改变 参数为位置
    public const int COLUMN_DATA_CHANGE = 21013;//栏位数据改变 参数为位置
    public const int SHOW_TOP_TOP_ADD = 21014;
}
