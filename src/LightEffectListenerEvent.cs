/// <summary>
/// 转盘灯效结束回调 (LightEffect)
/// </summary>
public interface LightEffectListenerEvent
{
    //转动灯效结束
    void playEffectStopListener();

    //待机灯效结束
    void idleEffectStopListener();
}
