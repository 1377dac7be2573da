/// <summary>
/// 广告位类型 (IOS 广告状态)
/// </summary>
public enum AD_TYPE
{
    AD_T_REWARD,//激励视频
}
