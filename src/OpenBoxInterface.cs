/// <summary>
/// 开宝箱界面标记
/// </summary>
public interface OpenBoxInterface
{
}
