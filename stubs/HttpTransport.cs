// Not a Unity or library API: the one HTTP sender behind the stand-ins for UnityWebRequest, WWW and
// BestHTTP. It rewrites the URL through HostMap, makes the real request with System.Net.Http on a
// worker thread, and hands the outcome back on the frame loop (EngineLoop.Post), so the game sees it
// on its main thread as with the originals.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    /// What came back: a status line and body, or (error set) no reply at all.
    internal sealed class HttpOutcome
    {
        public int status;
        public string reason = "";
        public byte[] body = Array.Empty<byte>();
        /// Set when no HTTP reply arrived (could not resolve, connect, or timed out).
        public string error;
    }

    internal static class HttpTransport
    {
        /// Requests sent and not yet answered (the host and the tests wait for none before going on).
        internal static int inFlight;

        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler
        {
            AutomaticDecompression = DecompressionMethods.All,
            ConnectTimeout = TimeSpan.FromSeconds(20),
            UseCookies = false,
            RequestHeaderEncodingSelector = (name, request) => Encoding.UTF8,
        })
        { Timeout = Timeout.InfiniteTimeSpan };

        /// Starts the request; `done` runs later on the frame loop. A zero timeout waits as long as it takes.
        internal static void Send(string method, string url, List<KeyValuePair<string, string>> headers, byte[] body,
            string contentType, TimeSpan timeout, Action<HttpOutcome> done)
        {
            string target = HostMap.Rewrite(url);
            int generation = EngineLoop.Generation;
            Interlocked.Increment(ref inFlight);
            Task.Run(async () =>
            {
                var outcome = new HttpOutcome();
                try
                {
                    using var request = new HttpRequestMessage(new HttpMethod(method), target);
                    if (body != null)
                    {
                        request.Content = new ByteArrayContent(body);
                        if (contentType != null) request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
                    }
                    if (headers != null)
                        foreach (var h in headers)
                        {
                            request.Headers.Remove(h.Key);
                            if (request.Headers.TryAddWithoutValidation(h.Key, h.Value)) continue;
                            request.Content ??= new ByteArrayContent(Array.Empty<byte>());
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    using var cts = timeout > TimeSpan.Zero ? new CancellationTokenSource(timeout) : new CancellationTokenSource();
                    using var response = await client.SendAsync(request, HttpCompletionOption.ResponseContentRead, cts.Token).ConfigureAwait(false);
                    outcome.status = (int)response.StatusCode;
                    outcome.reason = response.ReasonPhrase ?? "";
                    outcome.body = await response.Content.ReadAsByteArrayAsync(cts.Token).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    outcome.status = 0;
                    outcome.body = Array.Empty<byte>();
                    outcome.error = Describe(e);
                }
                Interlocked.Decrement(ref inFlight);
                EngineLoop.Post(() => { if (generation == EngineLoop.Generation) done(outcome); });
            });
        }

        static string Describe(Exception e)
        {
            if (e is OperationCanceledException) return "Request timeout";
            if (e is UriFormatException || e is InvalidOperationException || e is ArgumentException) return "Malformed URL: " + e.Message;
            for (var x = e; x != null; x = x.InnerException)
                if (x is SocketException se)
                    return se.SocketErrorCode == SocketError.HostNotFound || se.SocketErrorCode == SocketError.NoData || se.SocketErrorCode == SocketError.TryAgain
                        ? "Cannot resolve destination host"
                        : "Cannot connect to destination host";
            return "Cannot connect to destination host (" + e.Message + ")";
        }
    }
}
