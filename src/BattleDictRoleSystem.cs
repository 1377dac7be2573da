/*
 * Lazily created single store of BattleDictRoleItem rows. The first getInstance call builds it,
 * and later calls return the same object.
 */
using LitJson;

public class BattleDictRoleSystem : ABS_SystemOfVectorOfLongT<BattleDictRoleItem>
{
    private static BattleDictRoleSystem instance;
    public static BattleDictRoleSystem getInstance()
    {
        if (instance == null)
        {
            instance = new BattleDictRoleSystem();
        }
        return instance;
    }
}
