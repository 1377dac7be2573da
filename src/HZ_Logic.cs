/*
 * Builds and sends analytics log requests. Each send method creates an event item and signs it
 * with the lowercase MD5 of account ID + timestamp + key. getPath turns the event ID, account,
 * timestamp, signature, game ID and Base64 JSON payload into a query, which is appended to
 * DefaultPath. sendHttp then sends a GET from a coroutine on the singleton instance, so Instance
 * must be a running component. The boolean fields are inspector switches that Update turns into
 * one-off test calls.
 */
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using LitJson;
using UnityEngine.Networking;
using System;

public class HZ_Logic : Singleton<HZ_Logic>
{
    public static int GameID = 1025;

    public static string test_accountID = "1001";

    public static string test_key = "YOUR_LOG_KEY";

    public static string test_time = "1574041332415";

    public static string DefaultPath = "http://applog.example/Appdata/Log?";
    #region testMD5

    public string eventParam ;

    public string accountID ;

    public string timestamp ;

    public string signature ;

    public string data;

    /// <summary>
    /// Turns an empty string into null so getPath skips that key; null and non-empty values pass
    /// through unchanged.
    /// </summary>
    public static string getParamOfString(string param)
    {
        if (param != null && param.Length == 0)
        {
            return null;
        }
        return param;
    }

    public bool testGetPath;
    public bool testTime;

    public string test_md5_value;
    public bool testMD5;

    public bool testMD5_Demo;

    public string test_send_path;

    public bool testSendDemo;
    public bool testSend;

    #endregion

    /// <summary>
    /// 重新生成路径需要传入正确的数据
    /// </summary>
    /// <returns></returns>
    public static CreateHttpParam getPath(string eventParam = null, string accountID = null, string timestamp = null, string signature = null,string data = null)
    {
        CreateHttpParam create = new CreateHttpParam(false);

        create.getFullPath();

        // Keys are appended in a fixed order: event, accountID, timestamp, signature, gameid,
        // data. A null argument is left out, but gameid is always included.
        if (eventParam != null)
        {
            create.appendParamKeyValue("event", eventParam);
        }
        if (accountID != null)
        {
            create.appendParamKeyValue("accountID", accountID);
        }
        if (timestamp != null)
        {
            create.appendParamKeyValue("timestamp", timestamp);
        }
        if (signature != null)
        {
            create.appendParamKeyValue("signature", signature);
        }

        create.appendParamKeyValue("gameid", GameID.ToString());

        if (data != null)
        {
            create.appendParamKeyValue("data", data);
        }


        return create;
    }

    

    public void sendHttp(string path)
    {
        StartCoroutine(Get(path));
    }

    /// <summary>
    /// Waits for the response and records the outcome in sbRec; the body text is read only when
    /// neither an HTTP error nor a network error occurred.
    /// </summary>
    IEnumerator Get(string path)
    {
        StringBuffer sbRec = new StringBuffer();
        sbRec.append("发送协议" + path);
        UnityWebRequest webRequest = UnityWebRequest.Get(path);

        // 发送信息出去给服务器
        yield return webRequest.SendWebRequest();

        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            //取得错误信息
            sbRec.append("接收失败");
            
            sbRec.append("发送协议内容为 " + path);


        }
        else
        {
            string data = webRequest.downloadHandler.text;
            sbRec.append("接收成功内容" + data);
        }
        webRequest.Dispose();

    }

    public void Update()
    {
        if (testGetPath)
        {
            testGetPath = false;
            testGetPathLogic();
        }
        if (testTime)
        {
            testTime = false;
            testTimeLogic();
        }
        if (testMD5)
        {
            testMD5 = false;
            testMD5Logic();
        }
        if (testMD5_Demo)
        {
            testMD5_Demo = false;
            testMD5_DemoLogic();
        }
        if (testSendDemo)
        {
            testSendDemo = false;
            testSendDemoLogic();
        }
        if (testSend)
        {
            testSend = false;
            testSendLogic();
        }

    }

    public void testMD5Logic()
    {
        UnityEngine.Debug.Log(GetMD5(test_md5_value));
    }

    public void testGetPathLogic()
    {
        
        string e = getParamOfString(eventParam);
        string a = getParamOfString(accountID);
        string t = getParamOfString(timestamp);
        string s = getParamOfString(signature);
        string b = strConvertBase(data);
        string str = getPath(e,a,t,s,b).paramContent.ToString();
        UnityEngine.Debug.Log(DefaultPath + str);
    }

    /// <summary>
    /// str转base64
    /// </summary>
    /// <param name="txt"></param>
    /// <returns></returns>
    public static string strConvertBase(string txt)
    {
        // Base64 of the UTF-8 bytes; for example, "ab" becomes "YWI=".
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(txt));
    }

    /// <summary>
    /// base64 转换 str
    /// </summary>
    /// <param name="base64"></param>
    /// <returns></returns>
    public static string baseConvertStr(string base64)
    {
        // Throws FormatException for input that is not valid Base64; the decoded text is also
        // written to the log.
        byte[] b = Convert.FromBase64String(base64);
        string str = Encoding.UTF8.GetString(b);
        UnityEngine.Debug.Log(str);
        return str;
    }

    /// <summary>
    /// Hashes the ASCII bytes, so characters outside ASCII become '?' before hashing. The 16-byte
    /// digest is written as 32 uppercase hex digits, which the send methods lowercase.
    /// </summary>
    public static string GetMD5(string msg)
    {
        MD5 m = MD5.Create();
        byte[] buffer = Encoding.ASCII.GetBytes(msg);
        buffer = m.ComputeHash(buffer);

        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < buffer.Length; i++)
        {
            sb.Append(buffer[i].ToString("X2"));
        }

        return sb.ToString();
    }

    public static string getSignature(string accountID,string timestamp,string key = null)
    {
        // Plain concatenation in this order; a null key adds nothing to the string.
        return GetMD5(accountID+timestamp+key);
    }

    public void testTimeLogic()
    {
        UnityEngine.Debug.LogError(TimeTools.getTimeOfServerTime());
    }

    public void testMD5_DemoLogic()
    {
        UnityEngine.Debug.LogError(getSignature(test_accountID, test_time, test_key));
    }

    public void testSendDemoLogic()
    {
        // Uses the literal event ID "1" rather than an item's getEventID.
        string e = getParamOfString(1.ToString());
        accountID = test_accountID;
        HZ_RegItem item = new HZ_RegItem();
        item.accountID = accountID;
        // The registration timestamp also serves as the signed timestamp, as in sendReg.
        timestamp = item.accountCreated.ToString();
        signature = getSignature(item.accountID, timestamp, test_key);
        signature = signature.ToLower();
        string a = getParamOfString(accountID);
        string t = getParamOfString(timestamp);
        string s = getParamOfString(signature);
        string b = getPath(e,a,t,s,item.encode()).paramContent.ToString();
        string uri = DefaultPath + b;
        sendHttp(uri);
    }

    public void testSendLogic()
    {

    }

    /// <summary>
    /// 发送注册
    /// </summary>
    public static void sendReg()
    {
        HZ_RegItem item = new HZ_RegItem();
        // The signed timestamp is accountCreated, which the item sets from server time when it is
        // built.
        string signature = getSignature(item.accountID, item.accountCreated.ToString(),test_key);
        signature = signature.ToLower();
        string b = getPath(item.getEventID(), item.accountID, item.accountCreated.ToString(),signature, item.encode()).paramContent.ToString();
        string uri = DefaultPath + b;
        Instance.sendHttp(uri);
    }

    /// <summary>
    /// 发送登录 默认上线
    /// </summary>
    public static void sendLogin(bool isLogin = true)
    {
        HZ_LoginItem item = new HZ_LoginItem(isLogin);
        // Login, online-time and ad events sign logTime, the string form of the server time taken
        // in the item's constructor.
        string signature = getSignature(item.accountID, item.logTime.ToString(), test_key);
        signature = signature.ToLower();
        string b = getPath(item.getEventID(), item.accountID, item.logTime.ToString(), signature, item.encode()).paramContent.ToString();
        string uri = DefaultPath + b;
        Instance.sendHttp(uri);
    }


    /// <summary>
    /// 发送玩家在线时间
    /// </summary>
    public static void sendOnLineTime(long time_sec)
    {
        // time_sec goes into the payload as onlineTimeSecond; the signed timestamp is still the
        // current server time.
        HZ_OnLineItem item = new HZ_OnLineItem(time_sec);
        string signature = getSignature(item.accountID, item.logTime.ToString(), test_key);
        signature = signature.ToLower();
        string b = getPath(item.getEventID(), item.accountID, item.logTime.ToString(), signature, item.encode()).paramContent.ToString();
        string uri = DefaultPath + b;
        Instance.sendHttp(uri);
    }

    public static void sendAD(AD_ShowType showType,int sta)
    {
        // sta becomes the item's action code, and the ad type's integer value becomes its adName.
        HZ_ADItem item = new HZ_ADItem(showType,sta);
        string signature = getSignature(item.accountID, item.logTime.ToString(), test_key);
        signature = signature.ToLower();
        string b = getPath(item.getEventID(), item.accountID, item.logTime.ToString(), signature, item.encode()).paramContent.ToString();
        string uri = DefaultPath + b;
        Instance.sendHttp(uri);
    }
}
