/// <summary>
/// 奖励类型。RT_CURRENCY 是默认值 (任务奖励 "类型:数值")
/// </summary>
public enum RewardType
{
    RT_CURRENCY = 0,//货币
    RT_ANIMAL,//动物
    RT_TURNTABLE_MULTIPLE,//转盘倍数
    RT_SHARE_RED,//分红时间
}
