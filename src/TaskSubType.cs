/// <summary>
/// 任务子类型。1 到 9 是表 task_config 第 2 列与协议 601 中的编号
/// </summary>
public enum TaskSubType
{
    TST_NULL = 0,
    TST_TURNTABLE = 1,//转盘
    TST_QUICK = 2,//快捷赚钱
    TST_RESEARCH = 3,//研发中心
    TST_KILL_ANIMAL = 4,//杀怪
    TST_COMBO_ANIMAL = 5,//合成
    TST_AD = 6,//看广告
    TST_CONSUME_DIAMONDS = 7,//消耗钻石
    TST_ONLINE = 8,//在线时长
    TST_LOGIN = 9,//登录
}
