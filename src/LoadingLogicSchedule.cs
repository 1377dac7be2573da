/// <summary>
/// 加载进度 (百分比)。UI_Loading.updateLoadingProgress 用 getParamOfInt 取出作为进度条的值
/// </summary>
public enum LoadingLogicSchedule
{
    LOAD_BEGIN = 5,
    LOAD_DICT = 15,
    LOAD_VAR = 25,
    LOAD_SERVER = 35,
    LOAD_END = 60,//服务器协议都已收到
    LOAD_INIT_DATE = 70,
    LOAD_SET_VIEW = 80,
    LOAD_SET_VIEW_2 = 85,
    LOAD_SET_VIEW_3 = 90,
    LOAD_BATTLE_DATA = 95,
    LOAD_END_SHOW_LOADING = 100,
}
