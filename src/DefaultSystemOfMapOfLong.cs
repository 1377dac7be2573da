/// <summary>
/// Concrete long-keyed map: putData forwards to abs_putData, so a repeated key replaces the earlier
/// item, and getKeyValueOfKey casts results to KeyValueOfLong.
/// </summary>
public class DefaultSystemOfMapOfLong : ABS_SystemOfMapOfLong
{

    public override void putData(ABS_SystemItemDataOfLong data)
    {
        abs_putData(data);
    }



    public ABS_SystemItemDataOfLong getSystemItemDataOfKey(long key)
    {
        return getItemOfKey(key);
    }

    public KeyValueOfLong getKeyValueOfKey(int key)
    {
        return (KeyValueOfLong)getItemOfKey(key);
    }
}
