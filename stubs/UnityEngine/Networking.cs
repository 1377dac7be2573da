// Stand-in for Unity's web requests: UnityEngine.Networking (UnityWebRequest, UnityWebRequestAsyncOperation,
// DownloadHandler, CertificateHandler) and the legacy UnityEngine.WWW. Requests are real HTTP requests
// (System.Net.Http, through HttpTransport and the HostMap address map); the result is handed back on
// the frame loop, where the operation turns done, as in the engine.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        readonly string method;
        readonly string url;
        readonly byte[] body;
        readonly string contentType;
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        UnityWebRequestAsyncOperation operation;
        long responseCode;

        UnityWebRequest(string method, string url, byte[] body, string contentType)
        {
            this.method = method;
            this.url = url;
            this.body = body;
            this.contentType = contentType;
            downloadHandler = new DownloadHandler();
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest("GET", uri, null, null);

        /// A form post: the string is URL-encoded and sent as application/x-www-form-urlencoded.
        public static UnityWebRequest Post(string uri, string postData)
        {
            byte[] data = Encoding.UTF8.GetBytes(WebUtility.UrlEncode(postData ?? "") ?? "");
            return new UnityWebRequest("POST", uri, data, "application/x-www-form-urlencoded");
        }

        public DownloadHandler downloadHandler { get; set; }

        public void SetRequestHeader(string name, string value)
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request headers cannot be changed");
            headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent");
            operation = new UnityWebRequestAsyncOperation();
            HttpTransport.Send(method, url, headers, body, contentType, TimeSpan.Zero, outcome =>
            {
                responseCode = outcome.status;
                if (outcome.error != null) error = outcome.error;
                else if (responseCode >= 400) error = "HTTP/1.1 " + responseCode + " " + outcome.reason;
                downloadHandler?.Receive(outcome.body);
                operation.isDone = true;
            });
            return operation;
        }

        /// The server answered with a status of 400 or more.
        public bool isHttpError => operation != null && operation.isDone && error != null && responseCode >= 400;
        /// No answer came (could not resolve, connect, or timed out).
        public bool isNetworkError => operation != null && operation.isDone && error != null && responseCode == 0;
        public string error { get; private set; }

        /// Frees the request and its download handler, whose text can no longer be read.
        public void Dispose() => downloadHandler = null;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class DownloadHandler
    {
        byte[] data = Array.Empty<byte>();
        internal void Receive(byte[] bytes) { data = bytes ?? Array.Empty<byte>(); }
        /// The body as UTF-8 text ("" until something arrived).
        public string text => Encoding.UTF8.GetString(data);
    }

    public class CertificateHandler
    {
        /// The game's own check of a server certificate. The stand-in's requests never ask it: they get
        /// the system's certificate validation.
        protected virtual bool ValidateCertificate(byte[] certificateData) => false;
    }
}

namespace UnityEngine
{
    /// The legacy download object: the constructor starts a GET; a coroutine that yields it waits until it is done.
    public class WWW : CustomYieldInstruction
    {
        byte[] data = Array.Empty<byte>();
        bool done;
        string err;

        public WWW(string url)
        {
            HttpTransport.Send("GET", url, null, null, null, TimeSpan.Zero, outcome =>
            {
                if (outcome.error != null) err = outcome.error;
                else if (outcome.status >= 400) err = outcome.status + " " + outcome.reason;
                data = outcome.body ?? Array.Empty<byte>();
                done = true;
            });
        }

        public override bool keepWaiting => !done;
        public bool isDone => done;
        /// Null when the download succeeded.
        public string error => err;
        public byte[] bytes => data;
        public string text => Encoding.UTF8.GetString(data);

        /// Frees the downloaded bytes; a texture read before stays.
        public void Dispose() => data = Array.Empty<byte>();

        /// A new texture decoded from the downloaded bytes (PNG or JPG).
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(data);
                return t;
            }
        }
    }
}
