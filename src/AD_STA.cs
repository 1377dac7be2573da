/// <summary>
/// 广告位加载状态 (IOS 广告状态)
/// </summary>
public enum AD_STA
{
    S_NO_LOAD,//未加载
    S_LOADING,//加载中
    S_LOADERROR,//加载失败
    S_LOAD_OVER,//加载完成
}
