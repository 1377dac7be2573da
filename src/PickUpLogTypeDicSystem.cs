/*
 * Lazily created shared holder for claim type entries keyed by long. The first read of Instance
 * creates it, and every later read returns that same object.
 */
using UnityEngine;

/// <summary>
/// 用于存储领取类型入口 用于获取钥匙 或者是其他领取方式
/// </summary>
public class PickUpLogTypeDicSystem : ABS_SystemOfVectorOfLongT< ABS_SystemItemDataOfLong> {
    private static PickUpLogTypeDicSystem instance = null;
    public static PickUpLogTypeDicSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PickUpLogTypeDicSystem();
            }
            return instance;
        }
    }


}
