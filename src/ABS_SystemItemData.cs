/// <summary>
/// 以 string 为键的数据项，ABS_SystemOfMap / ABS_SystemOfVector 中保存的元素
/// </summary>
public interface ABS_SystemItemData
{
    string getKey();

    string getMessage();
}
