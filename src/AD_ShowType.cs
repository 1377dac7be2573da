/// <summary>
/// 看广告的原因 (GameAD 根据它找到发奖励的界面)
/// </summary>
public enum AD_ShowType
{
    AD_NULL = 0,
    AD_T_BOSS,//挑战BOSS
    AD_T_BUY_ANIMAL,//货币不足 看广告得货币
    AD_T_DOUBLE_LV,//合成双倍升级
    AD_T_EGG_GET,//领取蛋
    AD_T_SAVE_OLD,//保留原动物
    AD_T_OFF_LINE,//离线收益
    AD_T_RESEARCH,//研究所随机升级
    AD_T_RESEARCH_COIN,//研究所货币
    AD_T_QUICK,//加速
    AD_T_WIN_PHONE_SIGN,//赢手机签到
    AD_T_WIN_PHONE_TURN,//赢手机转盘
    AD_T_SHARE_RED,//分红
    AD_T_OPEN_RED,//开红包
    AD_T_GET_ACTIVE_REWARD,//活跃奖励
    AD_T_SIGN,//签到
    AD_T_PICKUP,//提现
    AD_T_MATCH_RANK_REWARD,//比赛排名奖励
    AD_LUCKY_BOX,//幸运宝箱
    AD_T_BOX,//栏位宝箱
    AD_TURN_ADD_COUNT,//转盘加次数
    AD_TURN_MULTIPLE,//转盘倍数
}
