/// <summary>
/// 每日计数类型。从 0 连续编号 (协议 1301 / 1302 的键)，CT_END 是数量，也表示全部
/// </summary>
public enum CountType
{
    CT_AD_ADD_TURN,//看广告加转盘次数
    CT_AD_UP_RESEARCH,//看广告升级研究所
    CT_BOX_COUNT,//栏位宝箱
    CT_DEFAULT_LOGIN,//当天登录
    CT_DOUBLE_LV,//双倍升级
    CT_EGG_COUNT,//蛋
    CT_LUCKY_CUR_COUNT,//幸运宝箱当前次数
    CT_LUCKY_TIME,//幸运宝箱时间
    CT_LUCKY_VALUE,//幸运值
    CT_SAVE_OLD,//保留原动物
    CT_END,
}
