/// <summary>
/// 每 5 秒检查一次广告位 (GzTimer)，IOS 下由 MaoMaoAD_Manager 重新加载未加载或加载失败的广告
/// </summary>
public static class AD_Update_Logic
{
    public static void updateLogic()
    {
        if (!SYRODOR_SDK.IsIOS(false))
        {
            return;
        }
        MaoMaoAD_Manager.Instance().updateLogic();
    }
}
