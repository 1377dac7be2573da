/*
 * Runs the request/response pipeline with one protocol in flight at a time. Update first sends the
 * next queued param, but only while curSendProtocol is null, and then handles at most one queued
 * response. Responses arrive through addHandle and are checked against the in-flight key in
 * checkHandleLogic, which also clears curSendProtocol. Accepted responses go to subHandleLogic,
 * which subclasses override. Static helpers choose the server base address from is_out_line. init
 * must run so that Https delivers responses to this object.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 发送协议管理中心 HttpMethod  //HttpMethodParam
/// </summary>
public class NetBaseManager: HttpHandle {
    /// <summary>
    /// 正式服地址 外网IP 访问
    /// </summary>
       public static bool is_out_line = true;
    
	public static bool isTestPath = false;

    public const string hot_down_path = "http://file.example/";
    public const string hot_down_path_ver = "1/";
    /// <summary>
    /// 是否强制连接线上 设置为true强制登录线上 包括测试服
    /// </summary>
    public const bool FORCE_IN_LINE = false;
    /// <summary>
    /// Set true, for example from the inspector, to fire testSend once on the next Update; the flag
    /// then resets itself.
    /// </summary>
    public bool test;

    public void init() {
        // Without this assignment, responses from Https.Get are not queued anywhere.
        Https.Instance.handle = this;
        Debug.Log("设置handle");

        
    }

    /// <summary>
    /// Sending runs before handling, so each frame sends at most one protocol and processes at most
    /// one response.
    /// </summary>
    public void Update() {
        if (test) {
            test = false;
            testSend();
        }

        sendMessageUpdate();
        handleUpdateLogic();

    }

    /// <summary>
    /// 当前请求协议
    /// </summary>
    public CreateHttpParam curSendProtocol;

    /// <summary>
    /// 发送协议测试代码
    /// </summary>
    public void testSend() {
        CreateHttpParam param = new CreateHttpParam(false);
        param.key = "10";
        Https.Instance.send(param);
    }

    public static string http_frontOfNewFunction = "http://192.168.31.242:8080/hamster/";
    public static string http_front_ipv4 = "https://api.example/hamsterandroid/";
    public static string http_front_ipv6 = "http://[2001:db8::2]:80";//Ipv6
    public static string http_new_path = "";
    public static string http_front_mid_formal = "/miaomiao/operation";
    public static string http_front_mid_test = "/miaomiao2/operation";
    /// <summary>
    /// getPathStart appends this to the base address; it starts as the formal path.
    /// </summary>
    public static string http_front_mid = http_front_mid_formal;


    public static string getPathStart() {
        return GetGameHttpPath()+ http_front_mid;
    }

    public static string getSharePath() {
        return GetGameHttpPath()+"shard.html?";
    }

  

    public void addHttp(string path) {
   
    }

    public List<CreateHttpParam> handleList = new List<CreateHttpParam>();

    public List<CreateHttpParam> needSend = new List<CreateHttpParam>();

    /// <summary>
    /// 发送协议管理器
    /// </summary>
    public void sendMessageUpdate() {
        // While a protocol is awaiting its response nothing new is sent. curSendProtocol is set
        // back to null only inside checkHandleLogic.
        if (curSendProtocol == null) {
            if (needSend.Count > 0) {
                curSendProtocol = needSend[0];
                needSend.RemoveAt(0);
                Https.Instance.sendLogic(curSendProtocol);
            }

            // The head download update runs on every frame in which no protocol is in flight, even
            // when the queue is empty.
            WX_HeadManager.Instance.DownloadUpdate();
        }
    }

    /// <summary>
    /// 增加处理页面逻辑 ， 每帧调用
    /// </summary>
    /// <param name="param"></param>
    public void addHandle(CreateHttpParam param) {
        // Items are consumed in arrival order, one per frame, by handleUpdateLogic.
        handleList.Add(param);
    }

    /// <summary>
    /// 用作接收协议和发送协议的校验
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    public bool checkHandleLogic(CreateHttpParam param) {
        // When needCheckHandle is false the param passes and curSendProtocol is left as it is. For
        // example, with 100005 in flight and a response carrying 100004, the mismatch is logged
        // and false is returned. curSendProtocol is still cleared, so the next protocol can go
        // out.
        if (param.needCheckHandle) {
            bool yes = false;
            long getLong = -1;
            long sendLong = -1;
            getLong = param.only_protocol_long_key;
            // With nothing in flight, sendLong stays -1, which no key from getLongKey can equal.
            if (curSendProtocol != null) {
                sendLong = curSendProtocol.only_protocol_long_key;
            }

            if (sendLong == getLong) {
                yes = true;
            }

            if (!yes) {
                Debug.LogError("接收协议顺序错误" + param.only_protocol_long_key + " : " + sendLong);
            }
              curSendProtocol = null;
            return yes;
        }



        return true;
    }
    /// <summary>
    /// handle逻辑
    /// </summary>
    /// <param name="param"></param>
    public void handleLogic(CreateHttpParam param) {
        // A response that fails the order check is dropped without reaching subHandleLogic.
        if(!checkHandleLogic(param)) return;
        param.errorCode.isNotNet();
        int handleKey = param.getKeyOfInt();
        subHandleLogic(param);
    }



    /// <summary>
    /// Empty in the base class; subclasses put per-protocol dispatch here.
    /// </summary>
    public virtual void subHandleLogic(CreateHttpParam param) {

    }

    public void handleOf10(CreateHttpParam param) { //测试处理逻辑
        Debug.Log("接收到的内容是" + param.receiveContent);
        ProtocolOfMap map = JsonMapper.ToObject<ProtocolOfMap>(param.receiveContent);
        Debug.LogError(map.data["token"]);
        Debug.LogError(JsonMapper.ToObject<Protocol_10>(param.receiveContent).data.content["transId"]);
 

    }


    public void handleUpdateLogic() {
        if (handleList.Count > 0) {
            CreateHttpParam param = handleList[0];
            handleList.RemoveAt(0);
            handleLogic(param);
        }
    }

    /// <summary>
    /// Returns true on failure. When the tips flag is set it calls showProtocolErrorMsg, which does
    /// nothing in this class.
    /// </summary>
    public bool isHasError(BaseProtocolContent baseProtocol,bool protocolErrorShowTips = true) {
        if (baseProtocol.isSuccess()) { //判断失败没有

            return false;

        } else {
            if (protocolErrorShowTips) {
                showProtocolErrorMsg(baseProtocol);
            }

            return true;
        }
    }

 


    public void showProtocolErrorMsg(BaseProtocolContent baseProtocol) {
    }

    public void handleOfEmpty(CreateHttpParam param) {
      
  

        BaseProtocolContent baseProtocol = JsonMapper.ToObject<BaseProtocolContent>(param.receiveContent);
        StringBuffer buffer = new StringBuffer();
        buffer.append("处理协议 " + param.key + " : ");
        buffer.append("协议内容是" + baseProtocol.encode());
        // The boolean result is discarded; the call only triggers the error message path.
        isHasError(baseProtocol);

    }

    //token失效
    public static bool checkProtocolErrorOfTokenEffective(BaseProtocolContent handleItem) {
        if (handleItem != null) {
            // For example, a code of -8 returns false; a null item or a code of 0 returns true.
            if (handleItem.code == -8 || handleItem.code == -9) {
                 
                return false;
            }
           
        }

        return true;
    }

    /// <summary>
    /// 获取待发送协议
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public List<CreateHttpParam> getNeedSandOfProtocolKey(int key) {
        // Returns a new list in queue order and leaves needSend unchanged.
        List<CreateHttpParam> list = new List<CreateHttpParam>();
        for (int i = 0; i < needSend.Count; i++) {
            if (needSend[i].getKeyOfInt() ==  key) {
                list.Add(needSend[i]);
            }
        }

        return list;
    }


    /// <summary>
    /// 处理999协议 一般是心跳  服务器连接异常  session无效 （检查错误时必须处理）
    /// </summary>
    /// <param name="param"></param>
    public void handleOf999(CreateHttpParam param) {
        string msg = param.receiveContent;
        StringBuffer buffer = new StringBuffer();
        Debug.LogError("返回的内容是" + param.receiveContent);
        buffer.append("处理协议 " + param.key + " : ");
        buffer.append("是否有错" + param.errorCode.hasError().ToString());
        buffer.append("协议内容是" + msg);

    }

    public static string GetGameHttpPath() {
        // Chooses http_front_ipv4 when is_out_line is true, otherwise the LAN address
        // http_frontOfNewFunction.
        if (NetBaseManager.is_out_line) {
            return NetBaseManager.http_front_ipv4;
        }
        return NetBaseManager.http_frontOfNewFunction;
    }

    public string getNetStaMessage() {
        StringBuffer buffer = new StringBuffer();
        buffer.append("待发送协议共有"+needSend.Count+"条");
        if (curSendProtocol != null) {
            buffer.append("正准备发送的协议是" + curSendProtocol.key);
            buffer.append(curSendProtocol.getFullPath());
        }
        else {
           buffer.append("暂未发送协议");
        }
        // Appends the loading logic's own wait message after the queue count and the in-flight
        // protocol details.
        buffer.append(MainProcess.Instance.loadingLogic.getWaitProtocolMessage());
        return buffer.getMessage();
    }
}
