//*********************
//进行基本的web进行连接 通过逻辑标记状态 用继承的方式制定加入内容
//*********************
using System.Text;
using UnityEngine;
/// <summary>
/// 网络http请求缓存类
/// </summary>
public class CreateHttpParam
{
    //发送次数
    public int reSendCount = 0;
    //最大重发数
    public const int MaxReSendCount = 3;
    //是否进行重发逻辑
    public bool canReSendFlag = true;
    /// <summary>
    /// Stays "-1" until a caller or getCopy sets it. getKeyOfInt parses it with int.Parse, which
    /// throws FormatException on text that is not an integer.
    /// </summary>
    public string key = "-1";
    /// <summary>
    /// GzHttps sends a POST with headList only when this is true; the subPath constructor sets it.
    /// </summary>
    public bool isPost;
    public long only_protocol_long_key;

    /// <summary>
    /// Query pairs built by appendParamKeyValue, appended as given without encoding; both path
    /// builders add them after "?".
    /// </summary>
    public StringBuilder paramContent = new StringBuilder();
    /// <summary>
    /// Path segments from appendOfAddParam, read only by getNewPath.
    /// </summary>
    public StringBuilder add_paramContent = new StringBuilder();
    /// <summary>
    /// Filled by GzHttps from a successful reply, or set directly by getCopy.
    /// </summary>
    public string receiveContent = "";
    public bool isSuccess;
    //用固定的插入头
    public DefaultSystemOfVector headList = new DefaultSystemOfVector();
    public void addHead(string key, string value)
    {
        KeyValue kv = new KeyValue(key, value);
        this.headList.putData(kv);
    }
    public void addHeadOfUserID()
    {
        addHead("userId", Singleton<GameServerData>.Instance.gsLoginData.userId);
    }
    public void addHeadOfUserToken()
    {
        addHead("usertoken", Singleton<GameServerData>.Instance.gsLoginData.token);
    }
    public void addHeadOfProtocolVer()
    {
        addHead("protocolVer", SendProtocol.protocolVerValue);
    }
    //测试情况
    public bool testAD;

    public bool isPathProtocolKey;

    //是否需要对返回值进行检查
    public bool needCheckHandle = true;
    /// <summary>
    /// GzHttps calls setError on it when a request fails; a resent copy gets its own fresh one.
    /// </summary>
    public HttpErrorCode errorCode = new HttpErrorCode();

    //强制路径
    public string force_http_path = "";
    public string sub_http_path = "";

    //构造函数
    public CreateHttpParam(bool _isPathProtocolKey = false)
    {
        // Adds only channelid and User-Agent. Unlike the subPath constructor, it adds no
        // protocolVer header and leaves isPost false.
        this.isPathProtocolKey = _isPathProtocolKey;
        //有2个默认头
        addHead("channelid", ABS_SYRODOR_TK.getChannelID());
        addHead("User-Agent", SystemInfo.deviceModel + "/" + SystemInfo.operatingSystem);
    }
    //插入路径功能
    public CreateHttpParam(string subPath)
    {
        isPathProtocolKey = true;
        isPost = true;
        sub_http_path = subPath;
        addHeadOfProtocolVer();

        //有2个默认头
        addHead("channelid", ABS_SYRODOR_TK.getChannelID());
        addHead("User-Agent", SystemInfo.deviceModel + "/" + SystemInfo.operatingSystem);
    }
    //设置参数
    public void appendParamKeyValue(string key, string value)
    {
        // The separator goes only between pairs: the first call gives "a=1" and the second
        // "a=1&b=2".
        if (paramContent.Length > 0)
        {
            paramContent.Append("&");
        }
        paramContent.Append(key + "=" + value);
    }
    protected void appendParamKeyValue(string key, long value)
    {
        if (paramContent.Length > 0)
        {
            paramContent.Append("&");
        }
        paramContent.Append(key + "=" + value);
    }
    public void appendOfAddParam(string param)
    {
        // Each call adds one segment: "7" then 12 gives "/7/12".
        add_paramContent.Append("/" + param);
    }
    public void appendOfAddParam(long param)
    {
        add_paramContent.Append("/" + param);
    }
    //返回路径
    public string getFullPath()
    {
        // Precedence is testAD first, then a non-empty force_http_path (which uses only
        // sub_http_path and ignores both parameter builders), then isPathProtocolKey.
        if (testAD)
        {
            return getTestADPath();
        }

        if (force_http_path.Length > 0)
        {
            return this.force_http_path + this.sub_http_path;
        }

        if (isPathProtocolKey)
        {
            return getNewPath();
        }
        else
        {
            return getDefaultPath();
        }

    }
    //tq
    public string getTestADPath()
    {
        return "";
    }
    public string getDefaultPath()
    {
        string str;
        if (paramContent.Length > 0)
        {
            str = NetBaseManager.getPathStart() + "?" + paramContent.ToString();
        }
        else
        {
            str = NetBaseManager.getPathStart();
        }

        return str;
    }
    public string getNewPath()
    {
        // Joins the base, the new-path prefix, the sub path and the segments, then the query. Sub
        // path "user" with segment 7 and pair a=1 gives base + prefix + "user/7?a=1".
        string str = NetBaseManager.GetGameHttpPath() + NetBaseManager.http_new_path + sub_http_path + add_paramContent.ToString();
        if (paramContent.Length > 0)
        {
            str = str + "?" + paramContent.ToString();
        }

        return str;
    }
    public string getProtocolID()
    {
        return key;
    }

    public int getKeyOfInt()
    {
        return int.Parse(key);
    }

    public static CreateHttpParam getCopy(int key, BaseProtocolContent content)
    {
        return CreateHttpParam.getCopy(key, content.encode());
    }
    public static CreateHttpParam getCopy(int key, string content)
    {
        // No request is made: the param comes back already marked successful, with the content in
        // receiveContent and needCheckHandle off.
        CreateHttpParam cp = new CreateHttpParam();
        cp.key = key.ToString();
        cp.isSuccess = true;
        cp.needCheckHandle = false;
        cp.receiveContent = content;
        return cp;
    }

    //正常返回 的结果集
    public static CreateHttpParam getCopy(int key, int content)
    {
        CreateHttpParam cp = new CreateHttpParam();
        cp.key = key.ToString();
        cp.isSuccess = true;
        cp.needCheckHandle = false;
        // Wraps the number in a JSON envelope with code 0: content 5 gives {
        // "code":0,"msg":"请求成功","data":5}.
        cp.receiveContent = "{ \"code\":0,\"msg\":\"请求成功\",\"data\":" + content + "}";
        return cp;
    }

    public void clearContent()
    {
        // Assigns new builders instead of clearing the old ones. Copies from
        // getCopyCreatehttpParam share the old builders, so they keep their text.
        paramContent = new StringBuilder();
        add_paramContent = new StringBuilder();
    }
    //是否能重试
    public virtual bool canReSend()
    {
        // A reSendCount of 0, 1 or 2 allows another attempt, so at most three resends follow the
        // first send.
        if (canReSendFlag && reSendCount < MaxReSendCount)
        {
            return true;
        }
        return false;
    }

    public void reSend()
    {
        // Counting before copying makes the copy carry the new count, so the limit holds across
        // the whole chain of copies. The copy gets its own fresh HttpErrorCode from the
        // constructor; this one keeps its error for the handler that still has to see it.
        reSendCount++;
        CreateHttpParam httpParam = getCopyCreateHttpParamDataOfError();
        Singleton<NetManager>.Instance.reSend(httpParam);
    }

    public void setCanReSend(bool yn)
    {
        canReSendFlag = yn;
    }
    public void setCanReSend(int reCount)
    {
        // Clamps to 0..3 and stores the value as the count already used. A value of 1 leaves two
        // more resends, and 0 or less turns resending off. A value of 3 leaves the flag on, but
        // canReSend already returns false.
        if (reCount < 0)
        {
            reCount = 0;
        }
        if (reCount > MaxReSendCount)
        {
            reCount = MaxReSendCount;
        }
        this.canReSendFlag = reCount > 0;
        this.reSendCount = reCount;
    }
    //拿一个相同的协议头
    public static CreateHttpParam getCopyCreatehttpParam(CreateHttpParam src)
    {
        // The default constructor gives dest its own channelid and User-Agent headers before src's
        // headers are appended. paramContent and add_paramContent are shared by reference.
        // receiveContent and isSuccess keep their defaults.
        CreateHttpParam dest = new CreateHttpParam();
        dest.force_http_path = src.force_http_path;
        dest.sub_http_path = src.sub_http_path;
        dest.canReSendFlag = src.canReSendFlag;
        dest.reSendCount = src.reSendCount;
        dest.isPost = src.isPost;
        dest.only_protocol_long_key = src.only_protocol_long_key;
        dest.key = src.key;
        dest.paramContent = src.paramContent;
        dest.add_paramContent = src.add_paramContent;
        dest.testAD = src.testAD;
        dest.isPathProtocolKey = src.isPathProtocolKey;

        for (int i = 0; i < src.headList.size(); i++)
        {
            dest.headList.putData(src.headList.getSystemItemDataOfIndex(i));
        }


        dest.needCheckHandle = src.needCheckHandle;
        return dest;
    }

    public CreateHttpParam getCopyCreateHttpParamDataOfError()
    {
        return CreateHttpParam.getCopyCreatehttpParam(this);
    }
}
