/// <summary>
/// 默认组成的系统
/// </summary>
public class DefaultSystemOfMapVector : ABS_SystemOfGroup
{
    /// <summary>
    /// Each item is put into both: the list answers index lookups and size, and the map answers key
    /// lookups.
    /// </summary>
    DefaultSystemOfVector list = new DefaultSystemOfVector();
    DefaultSystemOfMap map = new DefaultSystemOfMap();

    public void putData(ABS_SystemItemData data)
    {
        list.putData(data);
        map.putData(data);
    }


    public ABS_SystemItemData getSystemItemDataOfKey(string key)
    {
        return map.getSystemItemDataOfKey(key);
    }


    public ABS_SystemItemData getSystemItemDataOfIndex(int index)
    {
        return list.getSystemItemDataOfIndex(index);
    }

    public KeyValue getKeyValueOfKey(string key)
    {
        return (KeyValue)getSystemItemDataOfKey(key);
    }


    public KeyValue getKeyValueOfKey(int key)
    {
        // The int key is converted to its decimal string before the map lookup.
        return (KeyValue)getSystemItemDataOfKey(key.ToString());
    }

    public KeyValue getKeyValueOfIndex(int index)
    {
        // Casting throws when the item at that index is not a KeyValue.
        return (KeyValue)getSystemItemDataOfIndex(index);
    }


    public int size()
    {
        return list.size();
    }
}
