/// <summary>
/// 货币类型。数值即表 tb_z_currency_type 与任务奖励 "类型:数值" 中的编号，
/// UtilOfPrefab.GetCurrencySpriteOf 用 (int)ct - 1 取图标 (猫币,钻石,红包,积分,邀请,比赛)
/// </summary>
public enum CurrencyType
{
    Null = 0,
    Coin = 1,//猫币
    Diamonds = 2,//钻石
    RedPacket = 3,//红包
    Score = 4,//积分
    Match = 6,//比赛币 (5 是邀请图标的位置)
}
