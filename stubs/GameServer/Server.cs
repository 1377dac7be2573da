// Stand-in for the game's server (not a rebuild of it): a small HTTP server on 127.0.0.1. It answers
// every path the client sends (see notes/protocols.md), telling the requests apart by path and
// segment count, since the protocol key never travels:
//   /hamsterandroid/<a>/<b>[/seg...][?k=v]   game protocols (also under /hamster/, the LAN base)
//   /android/iosclientver                    999 version/config file
//   /android/text/<file>                     998 hot-download files (from dataDir/hotdown)
//   /head/<userId>.png                       head images it handed out
//   /Appdata/Log?...                         the event log (appended to dataDir/applog.log)
// Anything else is a 404. One lock around request handling; data saved after each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
    public sealed partial class Server
    {
        readonly string dataDir;
        readonly string dataFile;
        readonly object gate = new object();
        readonly Tables tables;
        ServerData data;
        HttpListener listener;
        Task loop;

        /// <summary>e.g. "http://127.0.0.1:51234" (no trailing slash); set by Start.</summary>
        public string BaseUrl { get; private set; }
        /// <summary>Where hot-download files are listed from (999) and served from (998).</summary>
        public string HotDownDir => Path.Combine(dataDir, "hotdown");
        /// <summary>The client's own config tables (copied beside the program); a table in HotDownDir wins.</summary>
        public string TablesDir { get; } = Path.Combine(AppContext.BaseDirectory, "Resources", "text");
        /// <summary>The server's clock (local time, as the client's TimeTools uses); tests may replace it.</summary>
        public Func<DateTime> Clock { get; set; } = () => DateTime.Now;
        /// <summary>Picks spins and draws; tests may seed it.</summary>
        public Random Random { get; set; } = new Random();

        public Server(string dataDir)
        {
            this.dataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(this.dataDir);
            dataFile = Path.Combine(this.dataDir, "server.json");
            data = ServerData.Load(dataFile);
            tables = new Tables(() => HotDownDir, () => TablesDir);
        }

        /// <summary>Listens on 127.0.0.1:port (0 = a free port).</summary>
        public void Start(int port = 0)
        {
            if (listener != null) throw new InvalidOperationException("already started");
            for (int attempt = 0; ; attempt++)
            {
                int p = port != 0 ? port : FreePort();
                var l = new HttpListener();
                l.Prefixes.Add("http://127.0.0.1:" + p + "/");
                try
                {
                    l.Start();
                }
                catch (HttpListenerException) when (port == 0 && attempt < 5)
                {
                    l.Close();
                    continue;
                }
                listener = l;
                BaseUrl = "http://127.0.0.1:" + p;
                break;
            }
            var active = listener;
            loop = Task.Run(() => Loop(active));
        }

        public void Stop()
        {
            var l = listener;
            if (l == null) return;
            listener = null;
            try { l.Stop(); l.Close(); } catch (Exception) { }   // the managed listener may throw on close (ArgumentNullException)
            try { loop?.Wait(2000); } catch (AggregateException) { }
            lock (gate) data.Save(dataFile);
        }

        static int FreePort()
        {
            var t = new TcpListener(IPAddress.Loopback, 0);
            t.Start();
            int p = ((IPEndPoint)t.LocalEndpoint).Port;
            t.Stop();
            return p;
        }

        async Task Loop(HttpListener l)
        {
            while (l.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await l.GetContextAsync().ConfigureAwait(false); }
                catch (Exception) { break; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        sealed class Reply
        {
            public int Status = 200;
            public string ContentType = "application/json; charset=utf-8";
            public byte[] Body = Array.Empty<byte>();
        }

        /// <summary>One request as the handlers see it.</summary>
        sealed class Req
        {
            public List<string> Args = new List<string>();                       // path segments after the protocol path, raw
            public Dictionary<string, string> Query = new Dictionary<string, string>(); // raw values
            public string UserId;
            public string Token;
            public bool HasToken;
        }

        void Serve(HttpListenerContext ctx)
        {
            Reply reply;
            try
            {
                var rq = ctx.Request;
                if (rq.HasEntityBody) { using (var s = rq.InputStream) s.CopyTo(Stream.Null); }
                lock (gate)
                {
                    reply = Route(rq.HttpMethod, rq.RawUrl ?? "/", rq.Headers["userId"], rq.Headers["usertoken"]);
                }
            }
            catch (Exception e)
            {
                reply = new Reply { Status = 500, ContentType = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes(e.ToString()) };
            }
            try
            {
                var rs = ctx.Response;
                rs.StatusCode = reply.Status;
                rs.ContentType = reply.ContentType;
                rs.ContentLength64 = reply.Body.Length;
                rs.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                rs.OutputStream.Close();
            }
            catch (Exception) { }
        }

        Reply Route(string method, string rawUrl, string userId, string token)
        {
            string path = rawUrl, query = "";
            int q = rawUrl.IndexOf('?');
            if (q >= 0) { path = rawUrl.Substring(0, q); query = rawUrl.Substring(q + 1); }
            var segs = new List<string>(path.Split('/', StringSplitOptions.RemoveEmptyEntries));
            var req = new Req { UserId = userId, Token = token, HasToken = token != null, Query = ParseQuery(query) };

            if (segs.Count >= 3 && (segs[0] == "hamsterandroid" || segs[0] == "hamster"))
            {
                req.Args.AddRange(segs.GetRange(3, segs.Count - 3));
                JsonNode env = Game(segs[1] + "/" + segs[2], req);
                if (env == null) return NotFound();
                data.Save(dataFile);
                return Json(env);
            }
            if (segs.Count == 2 && segs[0] == "android" && segs[1] == "iosclientver") return Json(ExamineVer());
            if (segs.Count == 3 && segs[0] == "android" && segs[1] == "text") return HotFile(Dec(segs[2]));
            if (segs.Count == 2 && segs[0] == "head") return HeadImage(Dec(segs[1]));
            if (segs.Count == 2 && segs[0] == "Appdata" && segs[1] == "Log") return AppLog(req);
            return NotFound();
        }

        static Dictionary<string, string> ParseQuery(string query)
        {
            var d = new Dictionary<string, string>();
            foreach (var pair in query.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int e = pair.IndexOf('=');
                if (e < 0) d[pair] = "";
                else d[pair.Substring(0, e)] = pair.Substring(e + 1);
            }
            return d;
        }

        static Reply NotFound() => new Reply { Status = 404, ContentType = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes("not found") };

        static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        static Reply Json(JsonNode node) => new Reply { Body = Encoding.UTF8.GetBytes(node.ToJsonString(WriteOptions)) };

        /// <summary>A path segment or query value decoded once (%xx only; '+' kept).</summary>
        static string Dec(string s) => s == null ? null : Uri.UnescapeDataString(s);

        /// <summary>A value the client form-encoded (HttpUtility.UrlEncode: %xx and '+' for space).</summary>
        static string FormDec(string s) => s == null ? null : WebUtility.UrlDecode(s);

        /// <summary>The reply envelope every game protocol answers with.</summary>
        static JsonObject Env(JsonNode data, int code = 0, string msg = "") =>
            new JsonObject { ["msgFlag"] = false, ["code"] = code, ["msg"] = msg, ["data"] = data };

        // ---- time: "server time" is unix time (ms since 1970-01-01 00:00 UTC); dates are the local clock's

        static readonly DateTime Epoch = DateTime.UnixEpoch;
        DateTime Now => Clock();
        long NowMs => (Now.ToUniversalTime() - Epoch).Ticks / TimeSpan.TicksPerMillisecond;
        static DateTime FromMs(long ms) => Epoch.AddTicks(ms * TimeSpan.TicksPerMillisecond).ToLocalTime();
        string Today => Now.ToString("yyyy-MM-dd");
        string Yesterday => Now.AddDays(-1).ToString("yyyy-MM-dd");
        static string Stamp(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");

        string Arg(Req r, int i) => i < r.Args.Count ? Dec(r.Args[i]) : null;

        int ArgInt(Req r, int i, int fallback = 0) => int.TryParse(Arg(r, i), out int v) ? v : fallback;

        /// <summary>The user named by the userId header, with the usertoken header checked where it is sent.</summary>
        UserData Auth(Req r)
        {
            if (string.IsNullOrEmpty(r.UserId) || !data.Users.TryGetValue(r.UserId, out var u)) return null;
            if (r.HasToken && r.Token != u.Token) return null;
            Roll(u);
            return u;
        }

        /// <summary>Starts a new day's counters and refills the free turntable spins at midnight.</summary>
        void Roll(UserData u)
        {
            string today = Today;
            if (u.Day == null || u.Day.Date != today) u.Day = new DayData { Date = today };
            if (u.TurnDay != today)
            {
                u.TurnCount = Math.Max(u.TurnCount, data.Settings.DailyFreeTurns);
                u.TurnDay = today;
            }
        }
    }
}
