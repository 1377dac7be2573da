/*
 * Receives string callbacks from the native iOS side and routes each one into game state. A WeChat
 * login code goes to the login data. IDFA and vendor identifiers go into GzIOSLogic's static
 * fields, followed by event 23100. Install parameters are parsed into an OpenInstallItem for the
 * SDK. The static instance is set only once Start has run, so it is null before then, and the
 * remaining handlers only write to the log.
 */
using UnityEngine;

public class GzIOSCallBack : MonoBehaviour
{
    // Use this for initialization
    public static GzIOSCallBack instance;
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void IOS_CallBack(string param)
    {
        Debug.LogError("收到IOS_CallBack");
        // A null or empty code counts as a failed WeChat login and goes to SetWXCodeError instead
        // of SetWXCode.
        if (param != null && param.Length > 0)
        {
            GameServerData.Instance.gsLoginData.SetWXCode(param);
        }
        else
        {
            Debug.Log("微信登录失败");
            GameServerData.Instance.gsLoginData.SetWXCodeError();
        }
    }

    public void IOS_CallBackOfIDFA(string value)
    {
        // The value is stored before the event fires, so listeners of 23100 can read it from
        // GzIOSLogic; both identifier callbacks raise this same event id.
        GzIOSLogic.VALUE_IDFA = value;
        Debug.LogError("收到IDFA " + value);
        GzEventManager.Instance().triggerEvent(23100, null);
    }
    public void IOS_CallBackOfVerdorid(string value)
    {
        GzIOSLogic.VALUE_VERDORID = value;
        Debug.LogError("收到Verdorid " + value);
        GzEventManager.Instance().triggerEvent(23100, null);
    }
    public void IOS_CallBackOfOpenStall(string str)
    {
        // Same steps as OpenInstallCallBack: parse the string, log it, then hand the parsed item
        // to the SDK.
        OpenInstallItem oii = OpenInstallItem.Parse(str);
        Debug.LogError("回调是" + str);
        SYRODOR_SDK.SetOpenInstallCallback(oii);
    }
    /// <summary>
    /// 执行操作
    /// </summary>
    /// <param name="str"></param>
    public void TestCallBack(string str)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("收以 testCallBack");
        sb.append("内容是" + str);
        try
        {


            // Splitting happens inside the try, so a null str, which throws here, is logged and
            // marked in the buffer; for example "a;b" yields two pieces, logged as index 0 and 1.
            string[] arr = str.Split(';');
            sb.append("共切分出" + arr.Length + "个内容");
            for (int i = 0; i < arr.Length; i++)
            {
                sb.append("第" + i + "个内容是" + arr[i]);
            }
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            sb.append("出错");
        }

        Debug.LogError(sb.getMessage());
        
    }

    public void callBackOfPrint(string str)
    {
        Debug.LogError("callbackOfPrint" + str);
    }
    /// <summary>
    /// 回调
    /// </summary>
    public void OpenInstallCallBack(string str)
    {
        OpenInstallItem oii = OpenInstallItem.Parse(str);
        Debug.LogError("回调是" + str);
        SYRODOR_SDK.SetOpenInstallCallback(oii);
    }
}
