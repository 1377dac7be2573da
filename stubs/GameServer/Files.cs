// Stand-in for the game's server: the requests outside the game protocols. The version file (999,
// Protocol_ExamineVer, no envelope) lists the files in dataDir/hotdown with a stamp taken from each
// file's content; 998 serves them; head images are small PNGs for the head URLs handed out at login;
// the event log (HZ_Logic) is appended to dataDir/applog.log.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace GameServer
{
    public sealed partial class Server
    {
        // 999 GET /android/iosclientver
        JsonNode ExamineVer()
        {
            var list = new JsonArray();
            if (Directory.Exists(HotDownDir))
                foreach (var file in Directory.GetFiles(HotDownDir).OrderBy(f => f, StringComparer.Ordinal))
                {
                    string name = Path.GetFileName(file);
                    if (name.StartsWith(".")) continue;
                    if (name.EndsWith(".txt", StringComparison.OrdinalIgnoreCase)) name = name.Substring(0, name.Length - 4);
                    byte[] bytes = File.ReadAllBytes(file);
                    int edit = (int)(Png.Crc32(bytes, 0, bytes.Length) & 0x7FFFFFFF);
                    list.Add(new JsonObject { ["file_name"] = name, ["edit"] = edit });
                }
            var s = data.Settings;
            return new JsonObject
            {
                ["ServerEditor"] = s.ServerEditor,
                ["GoldAutoAD"] = s.GoldAutoAD,
                ["luckyBoxCount"] = s.LuckyBoxCount,
                ["hotDownData"] = new JsonObject { ["datas"] = list },
            };
        }

        // 998 GET /android/text/<file_name>
        Reply HotFile(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Contains('/') || name.Contains('\\') || name.StartsWith(".")) return NotFound();
            foreach (var file in new[] { Path.Combine(HotDownDir, name + ".txt"), Path.Combine(HotDownDir, name) })
                if (File.Exists(file))
                    return new Reply { ContentType = "text/plain; charset=utf-8", Body = File.ReadAllBytes(file) };
            return NotFound();
        }

        // GET /head/<userId>.png: only for a user whose head URL was handed out (a WeChat account).
        Reply HeadImage(string file)
        {
            if (!file.EndsWith(".png", StringComparison.Ordinal)) return NotFound();
            string id = file.Substring(0, file.Length - 4);
            if (!data.Users.TryGetValue(id, out var u) || u.WxCode == null) return NotFound();
            return new Reply { ContentType = "image/png", Body = Png.Head(u.Id + "/" + u.WxCode) };
        }

        // GET /Appdata/Log?event=&accountID=&timestamp=&signature=&gameid=&data=<Base64 JSON>
        Reply AppLog(Req r)
        {
            string Q(string k) => r.Query.TryGetValue(k, out string v) ? v : "";
            string account = Q("accountID"), time = Q("timestamp");
            string expected = Convert.ToHexString(MD5.HashData(Encoding.ASCII.GetBytes(account + time + data.Settings.LogKey))).ToLowerInvariant();
            bool ok = Q("signature") == expected;
            string payload = Q("data");
            try { payload = Encoding.UTF8.GetString(Convert.FromBase64String(payload)); } catch (FormatException) { }
            string line = string.Join("\t", Stamp(Now), "event=" + Q("event"), "accountID=" + account, "timestamp=" + time,
                "gameid=" + Q("gameid"), ok ? "signature=ok" : "signature=bad", payload.Replace("\n", " ")) + "\n";
            File.AppendAllText(Path.Combine(dataDir, "applog.log"), line);
            return Json(new JsonObject { ["code"] = ok ? 0 : 1, ["msg"] = ok ? "" : "signature mismatch" });
        }
    }
}
