/*
 * Declares GzDefine, a class with no members.
 */
using UnityEngine;
public class GzDefine
{
}
