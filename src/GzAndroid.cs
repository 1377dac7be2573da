/*
 * Wraps a Java class on Android: GetAndroidJavaObject creates the AndroidJavaObject once and
 * caches it, and each Call_ helper invokes a static Java method by name, with the return type
 * fixed by the helper used. The remaining methods are named queries built on these helpers, such
 * as the channel, test-drive and report flags.
 */
using UnityEngine;

public class GzAndroid : Singleton<GzAndroid>
{
    private AndroidJavaObject m_AndroidObject;


    void OnEnable()
    {
    }

    public AndroidJavaObject GetAndroidJavaObject()
    {
        if (m_AndroidObject == null)
        {
            // Created on first use; AndroidJavaObject needs the Android Java runtime, so these
            // calls work only in an Android player.
            m_AndroidObject = new AndroidJavaObject("com.hz.GzAndroid");
        }

        return m_AndroidObject;
    }
    public bool Call_bool(string MethonName, params System.Object[] args)
    {
        return GetAndroidJavaObject().CallStatic<bool>(MethonName, args);

    }
    public string Call_string(string MethonName, params System.Object[] args)
    {
        return GetAndroidJavaObject().CallStatic<string>(MethonName, args);

    }
    public long Call_long(string MethonName, params System.Object[] args)
    {
        return GetAndroidJavaObject().CallStatic<long>(MethonName, args);
    }

    public int Call_int(string MethonName, params System.Object[] args)
    {
        return GetAndroidJavaObject().CallStatic<int>(MethonName, args);

    }

    public float Call_float(string MethonName, params System.Object[] args)
    {
        return GetAndroidJavaObject().CallStatic<float>(MethonName, args);

    }

    public void Call(string MethonName, params System.Object[] args)
    {
        GetAndroidJavaObject().CallStatic(MethonName, args);

    }

    public string GetChannel()
    {
        // The Java method name passed here must match the Java side exactly, spelling included.
        return Call_string("getChanel");
    }

    //日志型打印
    public static void DebugLog(string str)
    {
        Debug.LogError(str);
        Singleton<GzAndroid>.Instance.Call("DebugLog", str);
    }

    /*
	 *试玩 
	 * */
    public bool isTestDrive()
    {
        Debug.LogError("GzAndroid unity. isTestDrive");
        return Call_bool("isTestDrive");
    }
    //验收是否显示举报相关按钮
    public bool IsShowReport()
    {
        return Call_bool("IsShowReport");
    }
    //是否不打印每一种日志
    public bool No_Every_Log()
    {
        return Call_bool("No_Every_Log");
    }

    //是否是测试用户
    public bool IsTestUser(string userID)
    {
        return Call_bool("IsTestUser", userID);
    }
}
