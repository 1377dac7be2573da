/// <summary>
/// 事件监听接口，GzEventItem.triggerEvent 调用
/// </summary>
public interface GzEventInterface
{
    void gzEventListener(int key, GzEventParam eventParam = null);
}
