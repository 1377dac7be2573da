/*
 * Build-wide switches inherited by GzDebug, plus a helper that reports an error and then stops the
 * caller by throwing.
 */
using UnityEngine;

//*****************
//基类的控制
//*****************
public class GzBaseDebug
{
    /// <summary>
    /// Static, so unlike the const switches it can be changed while the game runs.
    /// </summary>
    public static int TEST_ID = 8;
    //当前的灰色 强制token包
    //当外部服务器没通的时候 可能暂时会用的到
    public const bool FORCE_TOKEN = false;
    public const int userid = 26383;
    public const string token = "YOUR_TOKEN";

    //不要使用 外部数据了 否则会永远比最新服务器的逻辑少一点
    public const bool RUN_GZNODE = false;

    public const bool TEST_NEW_ID = true;



    public const bool NEW_HTTPS = true;
    public const bool OFF_LINE = false;

    public const bool FLAG_PLAY_AUDIO = true;

    public static void ThrowError(string str)
    {
        Debug.LogError(str);
        Tips.ShowTips(str, 0);
        int a = 0;
        // Integer division by zero throws DivideByZeroException, so ThrowError never returns
        // normally.
        a = 0 / a;
    }
    //*********************
    //这地方有没做完的逻辑
    //*********************
    public static void NOT_WORKING()
    {
        Debug.LogError("这里有没做完的工作");
    }
}
