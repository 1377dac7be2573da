/// <summary>
/// 默认的StringMap系统，类似于HTTP socket
/// </summary>
public class DefaultSystemOfMap : ABS_SystemOfMap
{

    public override void putData(ABS_SystemItemData data)
    {
        abs_putData(data);
    }



    public ABS_SystemItemData getSystemItemDataOfKey(string key)
    {
        return getItemOfKey(key);
    }

    public KeyValue getKeyValueOfKey(string key)
    {
        // The cast throws InvalidCastException when the stored item is not a KeyValue; a missing
        // key gives null.
        return (KeyValue)getItemOfKey(key);
    }

    public KeyValue getKeyValueOfKey(int key)
    {
        // The int is turned into its decimal string, so 7 looks up key "7".
        return (KeyValue)getItemOfKey(key.ToString());
    }
    public void putData(string key, string value)
    {
        putData(new KeyValue(key, value));
    }
}
