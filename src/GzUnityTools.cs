/*
 * Groups stateless static helpers used across the game: device calls (vibration, clipboard, screen
 * sleep, network probing), text and number formatting, stack-trace trimming for error reports, and
 * small maths. The only shared state is the static System.Random r. Both random helpers draw from
 * it, so each one's results depend on how often the other has been called. None of the methods
 * call each other. Several build their text through StringBuffer, and some also log what they
 * return.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Security.Cryptography;
using System.Web;
using System.Linq;

//***************************
// 基本工具类
// 可抽取到动态库去
//***************************
public class GzUnityTools
{
    //**********************
    //震动优化
    //**********************
    public static void shock()
    {
        // Triggers a single vibration through Unity's Handheld API; no duration or pattern can be
        // given.
        Handheld.Vibrate();
    }

    //**********************
    //拿中点
    //**********************
    public static Vector3 GetMidPosition(Vector3 src, Vector3 obj)
    {
        // Averages each component separately: (0,0,0) and (2,4,6) give (1,2,3).
        return (src + obj) / 2;
    }
    //**********************
    //Tricks转换成秒
    //**********************
    public static long GetSec(long ticks)
    {
        // A tick is 100 ns, so 10,000 ticks make a millisecond and 1,000 ms make a second. Integer
        // division truncates, so 25,000,000 ticks give 2.
        return ticks / 10000 / 1000;
    }
    //**********************
    //剪贴板
    //**********************
    public static void setCopyBoard(string str)
    {
        GUIUtility.systemCopyBuffer = str;
    }
    public static string getCopyBoard()
    {
        return GUIUtility.systemCopyBuffer;
    }
    //**********************
    //47. lua错误发起者是哪个Model
    //**********************
    public static string GetStackTraceModelName()
    {
        // StackTrace(true) captures the current call stack, with file and line info where
        // available. Its text is split below into one entry per frame.
        string str = (new System.Diagnostics.StackTrace(true)).ToString();
        string[] filter_mark1 = { "GetStackTraceModelName", "setShowADOfUI", "TKEventOfClientStackTrace" };
        string[] filter_mark2 = { "LuaInterface", "CallMethod", "CallFunction", "Wrap" };

        bool lua_flag = false;
        List<string> lines = new List<string>(str.Split('\n'));
        // Walks from the last frame to the first, so RemoveAt(i) only shifts entries that have
        // already been visited.
        for (int i = lines.Count - 1; i >= 0; i--)
        {
            string strI = lines[i];

            bool f_flag = false;
            foreach (var item in filter_mark1)
            {
                if (strI.Contains(item))
                {
                    // Frames naming this method or the listed callers are dropped, so the helper
                    // frames themselves never appear in the result.
                    lines.RemoveAt(i);
                    f_flag = true;
                    break;
                }
            }
            if (!f_flag)
            {
                foreach (var item in filter_mark2)
                {
                    if (strI.Contains(item))
                    {
                        // The walk starts at the outermost frame, so only the outermost frame
                        // matching filter_mark2 becomes the single "at Lua" line. Every later
                        // match is removed, which collapses a run of such frames into one marker.
                        if (!lua_flag)
                        {
                            lines[i] = "at Lua";
                            lua_flag = true;
                        }
                        else
                        {
                            lines.RemoveAt(i);
                        }
                        break;
                    }
                }
            }
        }
        StringBuffer sb = new StringBuffer("");
        foreach (var item in lines)
        {
            // Each kept entry gets a newline appended, so the result ends with one.
            sb.append(item).append("\n");
        }

        return sb.ToString();
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }
    //**********************
    //网络连接检测
    //**********************
    public static bool hasWWW()
    {
        // Ping.Send is synchronous, so this blocks the calling thread for up to the 3000 ms
        // timeout. Any exception is logged and reported as no connection.
        try
        {
            using (System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping())
            {
                System.Net.NetworkInformation.PingReply reply = pingSender.Send("www.baidu.com", 3000);
                if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    Debug.Log("网络连接信号正常");
                    return true;
                }
                else
                {
                    Debug.Log("网络连接无信号");
                    return false;
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("网络连接信号异常" + e.Message);
            return false;
        }

    }
    //*************************************
    //4.获取ip mac信息
    //*************************************
    public static string IP_MAC_MSG()
    {
        // Collects name, description, type and MAC address for every interface the OS reports,
        // whatever its state.
        System.Net.NetworkInformation.NetworkInterface[] NetCardInfo = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
        StringBuffer sb = new StringBuffer();
        foreach (System.Net.NetworkInformation.NetworkInterface NetCard in NetCardInfo)
        {
            sb.append("Name " + NetCard.Name);
            sb.append("Des " + NetCard.Description);
            sb.append("Type " + NetCard.NetworkInterfaceType.ToString());
            sb.append("Mac" + NetCard.GetPhysicalAddress().ToString());
        }

        return sb.getMessage();
    }
    //*************************************
    //随机 函数
    //*************************************



    public static System.Random r = new System.Random();
    //获取 0-maxValue 有没有随机到value 如果到了返回true 反正false
    public static bool isRandomBool(int value, int maxValue = 100, bool showLog = false)
    {
        // Draws sign from [0, maxValue) and counts a hit when sign < value. With value 30 and
        // maxValue 100, 30 of the 100 equally likely draws hit; a value of maxValue always hits.
        int sign = r.Next(0, maxValue);
        bool flag = sign < value;
        if (showLog)
        {
            Debug.LogError("随机一个" + maxValue + "以内的值 是否在" + value + "内" + sign + " " + flag.ToString());
        }
        return flag;
    }

    //直接随机0-value 的整数
    public static int RandomValue(int value)
    {
        // The upper bound is exclusive: RandomValue(3) returns 0, 1 or 2. A value of 0 returns 0,
        // and a negative value throws ArgumentOutOfRangeException.
        return r.Next(0, value);
    }

    //*************************************
    //得到名字
    //*************************************
    public static string GetGameObjectPath(Transform tf)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("名字是" + tf.name);
        // Climbs the parent links up to the root, appending each ancestor after the object itself,
        // so the text reads from leaf to root.
        while (true)
        {
            tf = tf.transform.parent;
            if (tf == null)
            {
                break;
            }
            sb.append(" node " + tf.name);
        }

        // Logs at error level as well as returning the text.
        Debug.LogError(sb.getMessage());
        return sb.getMessage();
    }

    //*************************************
    //串连接
    //*************************************
    public static string UrlEncode(string str)
    {
        // HttpUtility.UrlEncode turns spaces into '+' and escapes reserved characters; UrlDecode
        // below reverses this.
        return HttpUtility.UrlEncode(str);
    }

    public static string UrlDecode(string str)
    {
        return HttpUtility.UrlDecode(str);
    }
    /// <summary>
    /// Each pass calls string.Replace, which swaps every non-overlapping occurrence at once. The
    /// loop runs again whenever an occurrence was found before the replacement. For
    /// example, "xaab" with "ab"→"b" becomes "xab", then "xb", then stops when nothing is found.
    /// </summary>
    public static string RelepseAll(string str, string oldStr, string newStr)
    {
        string ret = str;
        int index;
        do
        {
            index = ret.IndexOf(oldStr);
            if (index < 0)
            {
                break;
            }
            ret = ret.Replace(oldStr, newStr);
        } while (index >= 0);
        return ret;
    }

    //*************************************
    //渲染优先级
    //*************************************
    public static void setMeshOrder(MeshRenderer mr, int order)
    {
        mr.sortingOrder = order;
    }
    public static void setMeshOrder(GameObject go, int order)
    {
        // go must carry a MeshRenderer, because GetComponent returns null otherwise and the
        // assignment then throws.
        MeshRenderer mr = go.GetComponent<MeshRenderer>();
        mr.sortingOrder = order;
    }
    public static void setEnable(GameObject go, bool yn)
    {
        // Compares against activeSelf, the object's own flag regardless of its parents, and skips
        // SetActive when that flag already matches.
        if (go.activeSelf != yn)
        {
            go.SetActive(yn);
        }
    }

    //*************************************
    //转化颜色 自定义颜色时用的
    //*************************************


    public static string GetColorStrOfColor(Color c)
    {
        // Returns six hex digits without '#' and drops alpha: red gives "FF0000".
        return ColorUtility.ToHtmlStringRGB(c);
    }
    public static Color GetColorOfString(string colorStr, bool hasJing = true)
    {
        Color newColor = new Color();
        // When hasJing is false, colorStr is taken to lack the leading '#' that TryParseHtmlString
        // needs for hex, so "FF0000" becomes "#FF0000" and parses to red.
        if (!hasJing)
        {
            colorStr = "#" + colorStr;
        }
        ColorUtility.TryParseHtmlString(colorStr, out newColor);
        return newColor;
    }


    //*************************************
    //简单逻辑
    //*************************************
    public static int GetPageSize(int size, int onePageSize = 10)
    {
        // Rounds up. For 25 items at 10 per page, the remainder is 5, (25-5)/10 = 2, and 1 is
        // added for the partial page, giving 3. Zero items give 0, and onePageSize 0 throws
        // DivideByZeroException.
        int ys = size % onePageSize;
        int pageSize = (size - ys) / onePageSize;
        if (ys > 0)
        {
            pageSize++;
        }
        return pageSize;
    }


    //*************************************
    //转json
    //*************************************
    public static string GetMessage(object obj)
    {
        // LitJson's JsonMapper serialises the object's public fields and properties to a JSON
        // string.
        return LitJson.JsonMapper.ToJson(obj);
    }

    //*************************************
    //string 转url编码 
    //*************************************
    public static string encodeOfURL(string str)
    {

        return HttpUtility.UrlEncode(str);

    }
    //*************************************
    //60.屏幕常亮
    //To turn off the screen sleep fo the current view, set sleepTimeout = SleepTimeout.NeverSleep;
    //*************************************
    public static void SetScreenNoSleep()
    {
        // Applies to the whole app until sleepTimeout is set again; nothing here restores it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    //*************************************
    //fen 用分配的金额进行换算
    //*************************************
    public static string GetRMBOfFen(int value)
    {
        // Treats value as hundredths: 1234 gives "12.34" and 5 gives "0.05". Float division loses
        // precision on very large values.
        return (value / 100.0f).ToString();
    }

    /// <summary>
    /// 保留point_len个小数位 不进行四舍五入
    /// </summary>
    /// <param name="value">值</param>
    /// <param name="point_len">小数位数</param>
    /// <returns></returns>
    public static string Round(float value, int point_len)
    {
        // Truncates toward zero. For 3.14159 with 2 digits, scaling by 100 gives 314.159, the cast
        // gives 314, and dividing back gives 3.14; -1.239 becomes -1.23.
        float scale = Mathf.Pow(10, point_len);
        value = (int)(value * scale) / scale;
        return value.ToString();
    }


    public static string GetShortErrorStack(string str)
    {
        StringBuffer sb = new StringBuffer();
        string[] _lines = str.Split('\n');
        int i1;
        int i2;
        int i3;
        int i4;
        foreach (var item in _lines)
        {
            // A line is shortened only when it contains both " in " and " [0x". A missing marker
            // yields -1, which either pulls i1 below zero or leaves it there. When both are found,
            // the cut starts at whichever comes first.
            i1 = item.IndexOf(" in ");
            i2 = item.IndexOf(" [0x");
            // The cut ends just past "Assets" plus one separator, or just past the last backslash
            // if that comes later.
            i3 = item.LastIndexOf("Assets") + 7;
            i4 = item.LastIndexOf("\\") + 1;
            if (i4 > i3) i3 = i4;
            if (i2 < i1) i1 = i2;
            if (i1 > 0 && i3 > i1)
            {

                // For example, "M () [0x00012] in C:\p\Assets\A.cs:9" is cut from " [0x" up to
                // "A.cs", leaving "M ()A.cs:9".
                int len = i3 - i1;
                string s = item.Remove(i1, len);
                sb.append(s);
            }
            else
            {
                sb.append(item);
            }
        }
        Debug.Log(sb.getMessage());
        return sb.getMessage();
    }

    /// <summary>
    /// 保留bitLen位小数
    /// </summary>
    /// <param name="value"></param>
    /// <param name="bitLen"></param>
    /// <returns></returns>
    public static string GetRound(float value, int bitLen = 2)
    {
        // The "N" format rounds rather than truncates and inserts the current culture's group
        // separators: 1234.567 with 2 gives "1,234.57" under an English culture.
        return String.Format("{0:N" + bitLen + "}", value);
    }
    /// <summary>
    /// 除法 逻辑 防止出现除不尽的现象
    /// </summary>
    public static int DivideLogicOfCutRemainder(int value1, int value2)
    {
        // For ints this equals plain C# division, which already truncates toward zero: 7 and 2
        // give 3, and -7 and 2 give -3. A value2 of 0 throws DivideByZeroException.
        int remainder = value1 % value2;
        return (value1 - remainder) / value2;
    }

    public static Quaternion GetQuaternion(float x, float y, float z)
    {
        Quaternion quaternion = new Quaternion();
        // eulerAngles takes degrees, and Unity applies them in Z, X, Y order.
        quaternion.eulerAngles = new Vector3(x, y, z);
        return quaternion;
    }
}
