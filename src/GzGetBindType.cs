/// <summary>
/// 奖励展示用的动物编号
/// </summary>
public static class GzGetBindType
{
    public const int GGBT_REWARD_2002 = 2002;//限时分红鼠
}
