/// <summary>
/// 看广告的界面: 广告奖励 与 广告结束
/// </summary>
public interface ABS_AD_UI
{
    //广告看完 发放奖励
    void adReward(AD_Param param);

    //广告结束 (关闭界面时)
    void adOver();
}
