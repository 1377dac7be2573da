/// <summary>
/// 默认的系统，直接包含
/// </summary>
public class DefaultSystemOfVector : ABS_SystemOfVector
{

    public override void putData(ABS_SystemItemData data)
    {
        // Null items are dropped here before abs_putData is called.
        if (data != null)
        {
            abs_putData(data);
        }
    }


    public ABS_SystemItemData getSystemItemDataOfKey(string key)
    {
        return getItemOfKey(key);
    }
    /// <summary>
    /// The int overload converts the key to its decimal string and reuses the string lookup.
    /// </summary>
    public ABS_SystemItemData getSystemItemDataOfKey(int key)
    {
        return getItemOfKey(key.ToString());
    }

    public ABS_SystemItemData getSystemItemDataOfIndex(int index)
    {
        return getItemOfIndex(index);
    }
    public KeyValue getKeyValueOfKey(string key)
    {
        // These casts throw InvalidCastException when the found item is not a KeyValue; a null
        // result passes through.
        return (KeyValue)getItemOfKey(key);
    }
    public KeyValue getKeyValueOfKey(int key)
    {
        return (KeyValue)getItemOfKey(key.ToString());
    }

    public KeyValue getKeyValueOfIndex(int index)
    {
        return (KeyValue)getItemOfIndex(index);
    }
}
