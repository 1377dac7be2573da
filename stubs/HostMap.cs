// Not a Unity or library API: the address map shared by the HTTP stand-ins (UnityWebRequest, WWW and
// BestHTTP's HTTPRequest). The game's code names its servers by host; the host program (or a test)
// points those hosts at an address on this machine, and every request URL is rewritten through this
// map before it is sent. A host not in the map is sent as is. When the host program set nothing for a
// game host, the environment variable GAME_SERVER_URL (a base address such as http://127.0.0.1:5000/)
// is used for it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public static class HostMap
    {
        /// The environment variable read when the host program did not set an address.
        public const string EnvironmentVariable = "GAME_SERVER_URL";

        /// The hosts that the game's code writes in its URLs (host, or host:port where the code gives a port):
        /// api.example (game server, NetBaseManager.http_front_ipv4), files.example (version file,
        /// SendProtocol), file.gamecdn.example (hot-download files, ProtocolConstant), file.example
        /// (NetBaseManager.hot_down_path, named but not requested), applog.example (event log, HZ_Logic),
        /// and the LAN test server that the debug panel's 内网 toggle selects (NetBaseManager.http_frontOfNewFunction).
        public static readonly string[] GameHosts =
        {
            "api.example", "files.example", "file.gamecdn.example", "file.example", "applog.example", "192.168.31.242:8080",
        };

        static readonly Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// Sends requests for hostName (a host, or host:port) to baseUrl (scheme, host, port and an optional path prefix).
        public static void Set(string hostName, string baseUrl)
        {
            lock (map) map[hostName] = baseUrl;
        }

        /// Points every game host at one base address (the server stand-in).
        public static void PointAllAt(string baseUrl)
        {
            foreach (var h in GameHosts) Set(h, baseUrl);
        }

        /// Requests on their way (sent, not yet answered).
        public static int InFlight => HttpTransport.inFlight;

        /// Forgets what the host program set.
        public static void Clear()
        {
            lock (map) map.Clear();
        }

        /// The URL a request really goes to: scheme and authority replaced by the mapped base, path and query kept.
        public static string Rewrite(string url)
        {
            if (string.IsNullOrEmpty(url)) return url;
            int sep = url.IndexOf("://", StringComparison.Ordinal);
            if (sep < 0) return url;
            int start = sep + 3;
            int end = url.IndexOfAny(new[] { '/', '?', '#' }, start);
            if (end < 0) end = url.Length;
            string authority = url.Substring(start, end - start);
            int at = authority.LastIndexOf('@');
            if (at >= 0) authority = authority.Substring(at + 1);
            string baseUrl = Lookup(authority) ?? Lookup(HostOf(authority));
            if (baseUrl == null) return url;
            string rest = url.Substring(end);
            if (rest.Length == 0 || rest[0] != '/') rest = "/" + rest;
            return baseUrl.TrimEnd('/') + rest;
        }

        static string HostOf(string authority)
        {
            if (authority.StartsWith("[", StringComparison.Ordinal))
            {
                int close = authority.IndexOf(']');
                return close < 0 ? authority : authority.Substring(0, close + 1);
            }
            int colon = authority.LastIndexOf(':');
            return colon < 0 ? authority : authority.Substring(0, colon);
        }

        static string Lookup(string host)
        {
            lock (map)
                if (map.TryGetValue(host, out var b)) return b;
            var env = Environment.GetEnvironmentVariable(EnvironmentVariable);
            if (string.IsNullOrEmpty(env)) return null;
            foreach (var h in GameHosts)
                if (string.Equals(h, host, StringComparison.OrdinalIgnoreCase)) return env;
            return null;
        }
    }
}
