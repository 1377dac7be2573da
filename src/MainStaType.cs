/// <summary>
/// 游戏主状态
/// </summary>
public enum MainStaType
{
    MST_INIT,//初始化
}
