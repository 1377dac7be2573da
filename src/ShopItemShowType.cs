/// <summary>
/// 商店动物的显示状态。ST_CAN_BUY_CURRENCY 到 ST_FOREVER_CAN_NOT_BUY_UNLOCK 连续 (测试面板逐个切换)
/// </summary>
public enum ShopItemShowType
{
    ST_NULL = 0,
    ST_CAN_BUY_CURRENCY = 1,//解锁能购买货币
    ST_CAN_BUY_DIAMOND = 2,//解锁能购买钻石
    ST_CAN_NOT_BUY_OF_LV = 3,//解锁不能购买 等级不足
    ST_CAN_NOT_BUY_LOCK = 4,//不能购买 未解锁
    ST_FOREVER_CAN_NOT_BUY_LOCK = 5,//永远不能购买 未解锁
    ST_FOREVER_CAN_NOT_BUY_UNLOCK = 6,//永远不能购买 已经解锁
}
