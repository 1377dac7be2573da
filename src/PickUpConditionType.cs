/// <summary>
/// 提现条件类型。数值是表 config_cash 条件 json 的键
/// </summary>
public enum PickUpConditionType
{
    PCT_NULL = 0,//无条件
    PCT_ACTIVITY,//活跃
    PCT_FRIEND,//邀请好友
    PCT_SIGN,//签到
    PCT_ACTIVITY_AND_SIGN,//签到及活跃 (由条件推出)
}
