/// <summary>
/// 加载阶段。加载状态不超过 LST_JOIN_GAME_SCENE 时，收到的协议会通知加载等待列表
/// </summary>
public static class LoadStaType
{
    public const int LST_JOIN_GAME_SCENE = (int)LoadSta.LS_HIDE_LOADING;//加载完毕 进入游戏
}
