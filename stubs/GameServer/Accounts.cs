// Stand-in for the game's server: accounts and logins. Guest login (3) by device id, WeChat login (2)
// by code, phone login (8) by the SDK token, token login (7), WeChat binding (4). User ids are numeric
// strings from 100001; tokens are random. Every login hands out Protocol_Data_Login.
using System;
using System.Security.Cryptography;
using System.Text.Json.Nodes;

namespace GameServer
{
    public sealed partial class Server
    {
        UserData NewUser()
        {
            string id = (data.NextUserId++).ToString();
            var u = new UserData
            {
                Id = id,
                Nickname = "玩家" + id,
                CreatedMs = NowMs,
                CreatedDay = Today,
            };
            data.Users[id] = u;
            Roll(u);
            return u;
        }

        static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();

        string HeadUrl(UserData u) => u.WxCode == null ? null : BaseUrl + "/head/" + u.Id + ".png";

        JsonObject WxInfo(UserData u) =>
            u.WxCode == null ? null : new JsonObject { ["nickname"] = u.Nickname, ["headimgurl"] = HeadUrl(u) };

        /// <summary>Counts the login, hands out a new token (unless kept) and answers Protocol_Data_Login.</summary>
        JsonObject LoginReply(UserData u, bool keepToken = false)
        {
            Roll(u);
            if (!keepToken || string.IsNullOrEmpty(u.Token))
            {
                if (u.Token != null) data.Tokens.Remove(u.Token);
                u.Token = NewToken();
                data.Tokens[u.Token] = u.Id;
            }
            u.LoginCount++;
            // 1300 and the sync answer the time away since the last request before this login.
            u.LoginOfflineSec = u.LastActiveMs > 0 ? Seconds(NowMs - u.LastActiveMs) : 0;
            u.LastActiveMs = NowMs;
            return Env(new JsonObject
            {
                ["newuserflag"] = u.CreatedDay == Today ? 1 : 0,
                ["loginCount"] = u.LoginCount,
                ["userId"] = u.Id,
                ["token"] = u.Token,
                ["wxUserInfo"] = WxInfo(u),
            });
        }

        static int Seconds(long ms) => (int)Math.Clamp(ms / 1000, 0, int.MaxValue);

        /// <summary>The user that an index (device, WeChat code, phone) knows by key; a new one, entered there
        /// by `enter`, when it knows none.</summary>
        UserData UserOf(System.Collections.Generic.Dictionary<string, string> index, string key, Action<UserData> enter)
        {
            if (index.TryGetValue(key, out string id) && data.Users.TryGetValue(id, out var known)) return known;
            var nu = NewUser();
            enter(nu);
            return nu;
        }

        // 3 user/guestLogin/<deviceUniqueIdentifier>
        JsonNode GuestLogin(Req r)
        {
            string device = Arg(r, 0);
            if (string.IsNullOrEmpty(device)) return Env(null, 1, "设备号为空");
            return LoginReply(UserOf(data.Devices, device, nu => { nu.DeviceId = device; data.Devices[device] = nu.Id; }));
        }

        // 2 user/wxLogin/<code>: the same code is the same WeChat account.
        JsonNode WxLogin(Req r)
        {
            string code = Arg(r, 0);
            if (string.IsNullOrEmpty(code)) return Env(null, 1, "微信授权码为空");
            return LoginReply(UserOf(data.WeChats, code, nu => BindWeChat(nu, code)));
        }

        // 8 user/register?operatorvalue=..&opToken=..&token=.. (raw SDK values): the phone is known by its token.
        JsonNode PhoneLogin(Req r)
        {
            string key = null;
            foreach (var name in new[] { "token", "opToken", "operatorvalue" })
                if (key == null && r.Query.TryGetValue(name, out string v) && v.Length > 0 && v != "null") key = v;
            if (key == null) return Env(null, 1, "手机号验证失败");
            return LoginReply(UserOf(data.Phones, key, nu => { nu.PhoneKey = key; data.Phones[key] = nu.Id; }));
        }

        // 7 user/tokenLogin (headers userId, usertoken): an unknown token is a failed login.
        JsonNode TokenLogin(Req r)
        {
            if (string.IsNullOrEmpty(r.Token) || !data.Tokens.TryGetValue(r.Token, out string id)
                || !data.Users.TryGetValue(id, out var u) || (!string.IsNullOrEmpty(r.UserId) && r.UserId != id))
                return Env(null, -8, "token无效,请重新登录");
            return LoginReply(u, keepToken: true);
        }

        // 4 user/bingingWx/<code>
        JsonNode BindWx(Req r, UserData u)
        {
            string code = Arg(r, 0);
            if (string.IsNullOrEmpty(code)) return Env(null, 1, "微信授权码为空");
            if (data.WeChats.TryGetValue(code, out string owner) && owner != u.Id) return Env(null, 1, "该微信已绑定其他账号");
            BindWeChat(u, code);
            return Env(WxInfo(u));
        }

        void BindWeChat(UserData u, string code)
        {
            if (u.WxCode != null && u.WxCode != code) data.WeChats.Remove(u.WxCode);
            u.WxCode = code;
            u.Nickname = "微信用户" + u.Id;
            data.WeChats[code] = u.Id;
        }
    }
}
