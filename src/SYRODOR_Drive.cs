/*
 * Answers device questions for the game: its unique id, whether it counts as a test device, its
 * advertising and vendor ids, and whether the privacy prompt is still needed. The test decision is
 * asked of GzAndroid once and cached in the singleton's isTestFlag, then overridden whenever
 * NetBaseManager.is_out_line is false. The privacy check reads and writes a saved JSON entry
 * through GzSave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SYRODOR_Drive : Singleton<SYRODOR_Drive>
{
    public const bool TEST_DEVICE_ID = true;
    public static string[] test_unity_id_list = new string[]
    {
        "00000000-0000-0000-0000-000000000001",
        "00000000-0000-0000-0000-000000000002",
        "00000000000000000000000000000003",
        "00000000000000000000000000000004",
    };

    /// <summary>
    /// Filled from test_unity_id_list in the constructor, with each id as both key and value.
    /// Dictionary.Add throws if the list holds a duplicate.
    /// </summary>
    private Dictionary<string, string> map = new Dictionary<string, string>();

    /// <summary>
    /// -1 means not yet checked, 1 means a test device and 0 means a normal device. It is set on
    /// the first isTestLogic call.
    /// </summary>
    public int isTestFlag = -1;
    public SYRODOR_Drive()
    {
        for (int i = 0; i < test_unity_id_list.Length; i++)
        {
            map.Add(test_unity_id_list[i], test_unity_id_list[i]);
        }
    }

    /// <summary>
    /// 获取设备唯一标识
    /// </summary>
    /// <returns></returns>

    public static string getDeviceID()
    {
        // Any exception while reading the identifier yields the literal "error" instead.
        try
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
        catch (Exception e)
        {
        }
        return "error";
    }

    // 目前作用是广告逻辑
    public static bool isTestDevice()
    {
        return isTestLogic();
    }

    public static bool isTestLogic()
    {
        if (Singleton<SYRODOR_Drive>.Instance.isTestFlag == -1)
        {
            bool isTest = false;
            // A failure while asking GzAndroid counts as a test device, and that result is cached
            // like any other.
            try
            {
                isTest = Singleton<GzAndroid>.Instance.isTestDrive();
            }
            catch (Exception e)
            {
                Debug.LogError("isTestLogic出错");
                Debug.LogException(e);
                isTest = true;
            }
            if (isTest == true)
            {
                Singleton<SYRODOR_Drive>.Instance.isTestFlag = 1;
            }
            else
            {
                Singleton<SYRODOR_Drive>.Instance.isTestFlag = 0;
            }
        }
        // When is_out_line is false, this returns true regardless of the cached flag, though the
        // flag is still computed first.
        if (NetBaseManager.is_out_line == false)
        {
            Debug.Log("内网地址,强制为假");
            return true;
        }
        return Singleton<SYRODOR_Drive>.Instance.isTestFlag == 1;
    }

    /// <summary>
    /// 获得idfa
    /// 根据要求，如果用户已拒绝授权，则此接口读取IDFA时直接返回00000000-0000-0000-0000-000000000000；
    /// 如果用户已同意授权，或者设备系统本身还不支持att，则返回实际获取到的idfa
    /// </summary>
    /// <returns></returns>
    public static string getIDFA()
    {
        return GzIOSLogic.VALUE_IDFA;
    }


    /// <summary>
    /// 获得idfv
    /// </summary>
    /// <returns></returns>
    public static string GetVerdorid()
    {
        // Asks GzIOSLogic only while the cached value is null, and returns whatever is stored
        // afterwards.
        if (GzIOSLogic.VALUE_VERDORID == null)
        {
            GzIOSLogic.GetVerdorid();
        }
        return GzIOSLogic.VALUE_VERDORID;
    }


    public static bool IsShowReport()
    {
        // Short-circuits, so GzAndroid.IsShowReport is not called when the device already counts
        // as a test device.
        return isTestLogic() || Singleton<GzAndroid>.Instance.IsShowReport();
    }


    public static bool No_Every_Log()
    {
        return Singleton<GzAndroid>.Instance.No_Every_Log();
    }


    public static bool IsTestUserID()
    {
        string userID = Singleton<GameServerData>.Instance.gsLoginData.userId;
        return Singleton<GzAndroid>.Instance.IsTestUser(userID);
    }

    public static bool NeedShowPrivacy()
    {
        // The prompt is needed only on the yyb channel, and only until SavePrivacy stores the
        // JS_PRIVACY entry. Every other channel returns false.
        if (ABS_SYRODOR_TK.getChannelID() == CHANNEL_TYPE.yyb.ToString())
        {
            if (GzSave.LoadDataOfJson("JS_PRIVACY") == null)
            {
                return true;
            }
        }
        return false;
    }

    public static void SavePrivacy()
    {
        GzSave.SaveDataOfJson("JS_PRIVACY", "1");
    }
}
