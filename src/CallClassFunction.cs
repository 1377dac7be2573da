/*
 * Calls a public method named funName on a new instance of className, found by reflection; param
 * holds the arguments in order.
 */
using UnityEngine;
using System;
using System.Reflection;


public class CallClassFunction : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public static void callFun(string className, string funName, object[] param = null)
    {
        // A name that does not resolve returns null here, and the next line then throws.
        Type classType = Type.GetType(className);
        object obj = classType.Assembly.CreateInstance(className);

        MethodInfo mi = classType.GetMethod(funName);
        mi.Invoke(obj, param);
    }
}
