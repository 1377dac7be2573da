/// <summary>
/// 以 long 为键的数据项，ABS_SystemOfVectorOfLong / ABS_SystemOfMapOfLong 中保存的元素
/// </summary>
public interface ABS_SystemItemDataOfLong
{
    long getKey();

    string getMessage();
}
