/*
 * Queues outgoing protocol parameters and turns HTTP and image downloads into callbacks and
 * events. send stamps each param with a rising key and puts it on NetManager's send list. The
 * request goes out later through sendLogic, which hands it to GzHttps. Get builds a
 * UnityWebRequest, waits for it, stores the response text on the param and passes the param to
 * handle. DownloadPng fetches an image and reports the result through GzEventManager. Results from
 * Get reach a handler only after something assigns handle, as NetBaseManager.init does.
 */
using System.Collections;
using System.IO;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// http请求类 - 负责构建请求参数 和 处理返回结果
/// 
/// 调用方法
///                   1.使用create进行创建响应请求
///                   2.代码响应逻辑在HttpMethod类中 可参考BAIDU写法
///                 
/// </summary>
public class Https : SingletonMono<Https> {
    /// <summary>
    /// Counter behind getLongKey. It is incremented before being returned, so the first key handed
    /// out is 100001.
    /// </summary>
    public long longkey = 100000;
    /// <summary>
    /// Receives every finished request from Get, whether it failed or succeeded. While it is null,
    /// Get completes without passing the param anywhere.
    /// </summary>
    public HttpHandle handle = null;
    /// <summary>
    /// 子线程启动状态
    /// </summary>
    public bool run = false;

    public Texture texture;

    /// <summary>
    /// 请求地址  
    /// </summary>
    public string path = "https://www.baidu.com";
    void Start() {
  
    }

    void Update() {
 

    }

    /// <summary>
    /// Called by NetBaseManager.sendMessageUpdate for the one protocol it takes off the queue.
    /// </summary>
    public void sendLogic(CreateHttpParam param) {
        Singleton<GzHttps>.Instance.GetWWWFunOfBest(param);
    }
    /// <summary>
    /// 发送函数
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    public CreateHttpParam send(CreateHttpParam param) {
        // checkHandleLogic later compares this key with the in-flight protocol's key to catch
        // responses that arrive out of order.
        param.only_protocol_long_key = getLongKey();
        // Only queues the param; nothing goes on the wire during this call.
        Singleton<NetManager>.Instance.addSend(param);
        return param;
    }

    /// <summary>
    /// 发送get请求
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    IEnumerator Get(CreateHttpParam param) {
        StringBuffer buffer = new StringBuffer();
        buffer.append("发送协议" + param.getFullPath());
        UnityWebRequest webRequest ;
        // Params flagged isPathProtocolKey are sent as a POST with an empty body; all others are
        // sent as a GET.
        if (param.isPathProtocolKey) {
             webRequest = UnityWebRequest.Post(param.getFullPath(),"");
        } else {
             webRequest = UnityWebRequest.Get(param.getFullPath());
        }

        //添加头结点
        for (int i = 0; i < param.headList.size(); i++) {
            KeyValue keyValue = param.headList.getKeyValueOfIndex(i);
            webRequest.SetRequestHeader(keyValue.getKey(), keyValue.getValue());
        }
        //添加客户端协议版本
        webRequest.SetRequestHeader("protocolVer", SendProtocol.protocolVerValue);
        // The coroutine pauses here until the request completes or fails.
        yield return webRequest.SendWebRequest();
        StringBuffer rvBack = new StringBuffer();
        // HTTP status errors and connection failures both take this branch. The body text is still
        // copied into receiveContent.
        if (webRequest.isHttpError || webRequest.isNetworkError) {
           
            Debug.LogError(webRequest.isHttpError);
            Debug.LogError(webRequest.isNetworkError);
            Debug.LogError(webRequest.error);
            Debug.LogError(webRequest.downloadHandler.text);
            rvBack.append("接收失败");
            rvBack.append("发送协议内容为 "+param.getFullPath());
            param.receiveContent = webRequest.downloadHandler.text;
            Tips.ShowTips("请检查网络", 0);
            if (handle != null) {
                // The error is flagged before the handoff so that the handler can tell a failure
                // from a success.
                param.errorCode.setError();
                
                rvBack.append("error is " + webRequest.isHttpError.ToString() + " : " + webRequest.isNetworkError.ToString() + " : " + webRequest.error);
                handle.addHandle(param);
                Debug.LogError(rvBack.getMessage());
            }
        }
        else {
            
            param.isSuccess = true;
            param.receiveContent = webRequest.downloadHandler.text;
            rvBack.append("接收成功" + param.key + "内容" + param.receiveContent);
            rvBack.append("发送协议内容为 " + param.getFullPath());
            StringBuffer waitMsg = new StringBuffer();
            if (handle != null) {
                handle.addHandle(param);
            }
        }
        // Disposed only after the handoff, because receiveContent already holds the text string.
        webRequest.Dispose();
    }

    public void GetHandTexture(string path,bool isSelfHead = true) {
        StartCoroutine(DownloadPng(path,isSelfHead));
    }

    /// <summary>
    /// A successful download raises event 14004 with the texture for the own head, or 14006 with
    /// path and texture otherwise. A failure raises 14007 with path and null, but only when
    /// isSelfHead is false.
    /// </summary>
    public IEnumerator DownloadPng(string path,bool isSelfHead = true) {
        WWW www = new WWW(path);
        yield return www;

        Texture2D texture = null;
        if (www.error != null) {
            if (!isSelfHead) {
                object[] paralist = {path, null};
                GzEventManager.Instance().triggerEvent(14007, GzEventParam.GetParam(paralist));
            }
        } else {
            if (www.isDone) {
                texture = www.texture;
                if (isSelfHead) {
                    GzEventManager.Instance().triggerEvent(14004, GzEventParam.GetParam(texture));
                }
                else {
                    
                    object[] paralist = { path,texture };
                    GzEventManager.Instance().triggerEvent(14006, GzEventParam.GetParam(paralist));
                }

                
            }
        }
        www.Dispose();
    }

     void SaveTexture()//读取本地.png文件
    {
        Stream streamTexture = new FileStream(Application.persistentDataPath + "/head.png",FileMode.Open);//读取本地文件
        byte[] bytes = new byte[streamTexture.Length];
        streamTexture.Read(bytes, 0, bytes.Length);
        streamTexture.Close(); 
    }

    /// <summary>
    /// FileMode.Open throws if head.png is missing. LoadImage replaces the 1x1 placeholder size
    /// with the decoded image's size.
    /// </summary>
    private void LoadTexture() {
        Stream streamTexture = new FileStream(Application.persistentDataPath + "/head.png",
            FileMode.Open); //读取本地文件
        byte[] bytes = new byte[streamTexture.Length];
        streamTexture.Read(bytes, 0, bytes.Length);
        streamTexture.Close();
        Texture2D tex = new Texture2D(1, 1,TextureFormat.ARGB4444, false);

        tex.LoadImage(bytes);
        tex.Apply();
    }

    public long getLongKey() {
        longkey++;
        return longkey;
    }

    /// <summary>
    /// 是否打印日志
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool isShowSendLog(int key) {
	   

        return true;
    }
  
}
