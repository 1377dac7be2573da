/// <summary>
/// 新手引导步骤。0 到 5 是 UI_Guide.res_step_list 的下标
/// </summary>
public enum Guide_Step
{
    S_NULL = -1,
    S_1_CLICK_BUY = 0,//点击购买
    S_2_COMBO = 1,//拖动合成
    S_3_NEW_ANIMAL = 2,//解锁新动物
    S_4_BUY_1 = 3,//继续购买
    S_5_BUY_2 = 4,//继续购买
    S_6_FIGHT = 5,//战斗
    S_END = 6,
}
