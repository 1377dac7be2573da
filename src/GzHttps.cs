/*
 * Sends game-server requests with BestHTTP and routes every outcome to NetManager. GetWWWFunOfBest
 * builds the URL from a CreateHttpParam, attaches the param to the request, and sends it either as
 * a POST with the param's headers or as a plain GET. OnRequestFinished fills in the reply or marks
 * the param's errorCode, then passes it to NetManager.addHandle. When there is no response or
 * handling throws, createErrorProtocol does the same marking, raises a network-error event and may
 * queue a retry through CreateHttpParam.reSend.
 */
using BestHTTP;
using System;
using UnityEngine;

public class GzHttps : Singleton<GzHttps>
{

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void GetTestHttp()
    {
        CreateHttpParam httpParam = SendProtocolLogic.GetTest();
        HTTPRequest req = new HTTPRequest(new Uri(httpParam.getFullPath()),
        (request, response) =>
        {
            Debug.LogError("接收成功");
        });

        // Attaches the param so the completion callback can recover it from the request.
        req.httpParam = httpParam;

        req.Send();
        req.Dispose();
    }




    /// <summary>
    /// 网络请求
    /// </summary>
    /// <returns></returns>
    public void GetWWWFunOfBest(CreateHttpParam httpParam)
    {
        string pathStart = httpParam.getFullPath();

        HTTPRequest req;
        // Only the POST branch copies headList onto the request; a GET goes out without the
        // param's headers.
        if (httpParam.isPost)
        {
            req = new HTTPRequest(new Uri(pathStart), HTTPMethods.Post,
            (request, response) =>
            {

                OnRequestFinished(request, response);
            });
            req.httpParam = httpParam;


            //*********************************
            KeyValue kv;
            for (int i = 0; i < httpParam.headList.size(); i++)
            {
                kv = (KeyValue)httpParam.headList.getKeyValueOfIndex(i);
                req.SetHeader(kv.getKey(), kv.getValue());
            }
            //*********************************
        }
        else
        {
            req = new HTTPRequest(new Uri(pathStart),
            (request, response) =>
            {

                OnRequestFinished(request, response);
            });
            req.httpParam = httpParam;
        }
        req.Send();
        req.Dispose();

    }
    public void OnRequestFinishedOfTest(HTTPRequest request, HTTPResponse response)
    {
        Debug.LogError("接收成功");
    }


    void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {


        try
        {
            // A null response means no HTTP reply arrived, and it is reported with
            // isNotNetAuthority left true.
            if (response == null)
            {
                createErrorProtocol(request);
            }
            else
            {
                CreateHttpParam httpParam = request.httpParam;
                if (response.IsSuccess)
                {

                    httpParam.isSuccess = true;
                    httpParam.receiveContent = response.DataAsText;

                    Singleton<NetManager>.Instance.addHandle(httpParam);

                }
                else
                {
                    // A reply with a failing status is marked as an error and handled once; this
                    // branch never queues a retry.
                    Debug.Log(string.Format("request finish. Error:{0}", response.Message));
                    Debug.LogError(httpParam.receiveContent);
                    httpParam.errorCode.setError();
                    Singleton<NetManager>.Instance.addHandle(httpParam);
                }
            }
        }
        catch (System.Exception ex)
        {
            //在Webgl测试的时候 会进入这条 有报错 大概率是乱码
            Debug.LogException(ex);
            // Any exception in the branches above is reported with isNotNetAuthority false, which
            // sets it apart from the no-response case.
            createErrorProtocol(request, false);

        }
    }

    public void createErrorProtocol(HTTPRequest request, bool isNotNetAuthority = true)
    {
        CreateHttpParam httpParam = request.httpParam;
        httpParam.errorCode.setError();
        httpParam.errorCode.isNotNetAuthority = isNotNetAuthority;
        // NetManager receives the failed param before any retry is queued, so each failed attempt
        // is handled once.
        Singleton<NetManager>.Instance.addHandle(httpParam);
        // Always true at this point, because setError was just called.
        if (httpParam.errorCode.hasError())
        {
            Debug.LogError("没有网的状态,现在很可能是没有权限" + isNotNetAuthority);
            Debug.LogError("没成功发送的协议是" + httpParam.getFullPath());


            //发生网络错误 网络亮红灯
            GzEventManager.Instance().triggerEvent(31100, null);
        }

        if (GzDebug.FLAG_PROTOCOL_ERROR_RE_SEND)
        {
            // Retries go through CreateHttpParam.reSend, which counts the attempt and passes a
            // copy to NetManager; canReSend stops this after three resends.
            if (httpParam.canReSend())
            {
                httpParam.reSend();
            }
        }


    }

}
