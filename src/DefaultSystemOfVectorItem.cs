/// <summary>
/// 默认的系统，用于继承了DefaultSystemOfVector 同时自己本身作为一个单元时
/// </summary>
public class DefaultSystemOfVectorItem : DefaultSystemOfVector, ABS_SystemItemData
{
    private string key;
    public DefaultSystemOfVectorItem(string _key)
    {
        key = _key;
    }

    public string getKey()
    {
        return key;
    }
    /// <summary>
    /// Returns the full dump of the contained items, so placing this item in another system nests
    /// that dump inside the outer one.
    /// </summary>
    public string getMessage()
    {
        return getBaseMessage();
    }
}
