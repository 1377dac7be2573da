/*
 * Integer ids for pick-up chances; the values are not consecutive.
 */
using UnityEngine;

/// <summary>
/// 领取机会常量
/// </summary>
public class PickUpConstant
{

    public const int PUT_NEW_1 = 1 ;

    public const int PUT_NEW_2 = 2;

    public const int PUT_NEW_3 = 3;

    public const int PUT_NEW_4 = 8;
}
