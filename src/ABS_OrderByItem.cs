/// <summary>
/// 可排序的数据项，按 getIndex 从小到大排列
/// </summary>
public interface ABS_OrderByItem
{
    int getIndex();
}
