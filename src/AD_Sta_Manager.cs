/// <summary>
/// 各类型广告位 (IOS 广告状态)，目前只有激励视频
/// </summary>
public class AD_Sta_Manager : ABS_SystemOfVectorT<AD_Sta_System>
{
    //激励视频广告位
    protected AD_Sta_System system_reward;

    protected AD_Sta_Manager()
    {
        system_reward = new AD_Sta_System(AD_TYPE.AD_T_REWARD);
        putData(system_reward);
    }
}
