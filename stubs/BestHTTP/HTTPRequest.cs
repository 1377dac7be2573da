// Stand-in for the BestHTTP library (namespace BestHTTP): HTTPRequest, HTTPResponse, HTTPMethods and
// OnRequestFinishedDelegate, with the members the game calls. Send() makes a real HTTP request
// (System.Net.Http, through HttpTransport and the HostMap address map) and calls the callback later on
// the frame loop; when no reply arrives the callback gets a null response, as the library does.
// HTTPRequest carries the project's own field `httpParam` (CreateHttpParam, a class of src/, compiled
// in the same assembly).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.Networking;

namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Post,
    }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public sealed class HTTPRequest : IDisposable
    {
        /// The project's own addition: the game's request description, read back in the callback.
        public CreateHttpParam httpParam;

        readonly Uri uri;
        readonly HTTPMethods method;
        readonly OnRequestFinishedDelegate callback;
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        bool sent;

        /// How long the whole request may take before it ends with no response.
        static readonly TimeSpan timeout = TimeSpan.FromSeconds(60);

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            method = methodType;
            this.callback = callback;
        }

        /// Sets a request header, replacing one of the same name.
        public void SetHeader(string name, string value)
        {
            headers.RemoveAll(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            headers.Add(new KeyValuePair<string, string>(name, value));
        }

        public HTTPRequest Send()
        {
            if (sent) return this;
            sent = true;
            byte[] body = method == HTTPMethods.Post ? Array.Empty<byte>() : null;
            HttpTransport.Send(method.ToString().ToUpperInvariant(), uri.OriginalString, headers, body, null, timeout, outcome =>
            {
                var response = outcome.error != null ? null : new HTTPResponse(outcome.status, outcome.reason, outcome.body);
                if (response == null) UnityEngine.Debug.Log("HTTPRequest " + uri.OriginalString + " finished with no response: " + outcome.error);
                callback?.Invoke(this, response);
            });
            return this;
        }

        /// Frees the request's resources; a request already sent still completes and calls back.
        public void Dispose() { }
    }

    public sealed class HTTPResponse
    {
        readonly int statusCode;
        readonly byte[] data;

        internal HTTPResponse(int statusCode, string message, byte[] data)
        {
            this.statusCode = statusCode;
            Message = message ?? "";
            this.data = data ?? Array.Empty<byte>();
        }

        /// A 2xx status, or 304 (not modified).
        public bool IsSuccess => (statusCode >= 200 && statusCode < 300) || statusCode == 304;
        /// The status line's reason phrase.
        public string Message { get; }
        /// The body as UTF-8 text.
        public string DataAsText => Encoding.UTF8.GetString(data);
    }
}
