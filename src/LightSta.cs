/// <summary>
/// 转盘灯光状态 (LightEffect.setLightSta 的参数)
/// </summary>
public static class LightSta
{
    public const int LS_STAY = 0;//待机灯效
    public const int LS_END = 4;//转盘停止后闪烁，闪完回到待机
}
