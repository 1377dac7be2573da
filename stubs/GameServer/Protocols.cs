// Stand-in for the game's server: the game protocols under /hamsterandroid/. Each path (and, where two
// keys share a path, the segment count or value) picks a handler; each reply is the envelope with the
// `data` that the client's Protocol_* class reads, made from the request and the stored user.
// CurrencyType codes on the wire (301): 1 coin, 2 diamonds, 3 red packet, 4 score, 6 match coin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public sealed partial class Server
    {
        Dictionary<string, Func<Req, UserData, JsonNode>> handlers;

        Dictionary<string, Func<Req, UserData, JsonNode>> Handlers() => handlers ??= new Dictionary<string, Func<Req, UserData, JsonNode>>
        {
            ["user/bingingWx"] = BindWx,                                            // 4
            ["usershop/getusershop"] = (r, u) => Shop(u),                          // 100
            ["usershop/updateusershop"] = SetShop,                                 // 101
            ["usershop/buypet"] = BuyPet,                                          // 800
            ["hamster/gethamsterlist"] = (r, u) => Column(u),                      // 200
            ["hamster/updatehamsterlist"] = SetColumn,                             // 201
            ["hamster/synthesispet"] = (r, u) => Env(NextPet()),                   // 202
            ["usercoin/getusercoin"] = (r, u) => Currency(u),                      // 300
            ["usercoin/updateusercoin"] = SetCurrency,                             // 301
            ["usercoin/offlineincome"] = OfflineIncome,                            // 302
            ["usercoin/recordlist"] = (r, u) => Records(u),                        // 2200
            ["userbattle/getuserbattleprogress"] = (r, u) => Stage(u),             // 400
            ["userbattle/updateuserbattleprogress"] = SetStage,                    // 401
            ["userbattle/getBattleReward"] = (r, u) => StageRed(u, ArgInt(r, 0), -1),          // 402
            ["userbattle/getBattleRewardNew"] = (r, u) => StageRed(u, ArgInt(r, 0) / 100, ArgInt(r, 0) % 100), // 402
            ["graduateschool/getUserGraduate"] = (r, u) => Research(u),            // 500
            ["graduateschool/updateUserGraduate"] = SetResearch,                   // 501
            ["usertask/getusertask"] = (r, u) => Tasks(u),                         // 600
            ["usertask/updateusertask"] = TaskProgress,                            // 601
            ["usertask/recevietask"] = TaskReceive,                                // 602
            ["useractivity/getuseractivity"] = (r, u) => Activity(u),              // 610
            ["useractivity/updateuseractivity"] = ActivityReward,                  // 611
            ["matchactivity/getmatch"] = (r, u) => Match(),                        // 1100
            ["matchactivity/getusermatchactivity"] = MatchUser,                    // 1101
            ["matchactivity/updateusermatchactivity"] = SetMatchUser,              // 1102
            ["matchactivity/getmatchoffline"] = MatchOffline,                      // 1103
            ["rank/getMatchRank"] = (r, u) => UserMatchRank(u),                    // 1200
            ["rank/getMatchReward"] = (r, u) => MatchReward(u),                    // 1201
            ["rank/matchRank"] = (r, u) => r.Args.Count == 0 ? MatchRank() : SetMatchProgress(r, u), // 1202 / 1203
            ["rank/rank"] = (r, u) => ComboRank(),                                 // 1204
            ["rank/previousMatchRank"] = (r, u) => FrontRank(),                    // 1205
            ["userdata/getUserOfflineTime"] = (r, u) => OffLine(u, true),          // 1300 / 1305
            ["userdata/getUserDayData"] = (r, u) => DayCounts(u),                  // 1301
            ["userdata/updateUserDayData"] = SetDayCount,                          // 1302
            ["userdata/userSign"] = (r, u) => Sign(u),                             // 1303
            ["userdata/getUserData"] = (r, u) => UserAll(u),                       // 1304
            ["userdata/syncUserData"] = (r, u) => Sync(u),                         // 1306
            ["ad/turntable"] = Turntable,                                          // 1400 / 1801
            ["ad/addCount"] = AddAd,                                               // 1401
            ["ad/getAdCount"] = (r, u) => AdCounts(u),                             // 1403
            ["ad/getTurnTableCount"] = (r, u) => TurnCount(u),                     // 1404
            ["ad/getAdTransId"] = (r, u) => Env(u.AdTransId),                      // 1405
            ["ad/updateAdTransId"] = (r, u) => { u.AdTransId = Arg(r, 0); return Env(null); }, // 1406
            ["shop/buy"] = ScoreBuy,                                               // 1501
            ["userspeed/updateuserspeed"] = AddQuick,                              // 1601
            ["userspeed/getuserspeed"] = (r, u) => Quick(u),                       // 1602
            ["bonus/bonusdetail"] = (r, u) => ShareRedInfo(u),                     // 1800
            ["bonus/bonuscountdown"] = (r, u) => ShareRedCountdown(u),             // 1802
            ["invitation/getinvitationlist"] = (r, u) => Invitations(u),           // 1900
            ["invitation/addinvitation"] = AddInvitation,                          // 1901
            ["donation/thousandfund"] = (r, u) => Fund(u),                         // 2000
            ["donation/getuserdonation"] = (r, u) => Donations(u),                 // 2001
            ["donation/userdonation"] = Donate,                                    // 2002
            ["phoneActivity/getPhoneActivityData"] = (r, u) => PhoneActivity(u),   // 2100
            ["phoneActivity/sign"] = (r, u) => PhoneSign(u),                       // 2101
            ["phoneActivity/turntable"] = (r, u) => PhoneTurntable(u),             // 2102
            ["announce/getAnnounceList"] = (r, u) => Announcements(),              // 2300
            ["order/order"] = Withdraw,                                            // 2400
        };

        /// <summary>A game protocol; null when the path is not one.</summary>
        JsonNode Game(string path, Req r)
        {
            switch (path)
            {
                case "user/wxLogin": return WxLogin(r);          // 2
                case "user/guestLogin": return GuestLogin(r);    // 3
                case "user/register": return PhoneLogin(r);      // 8
                case "user/tokenLogin": return TokenLogin(r);    // 7
                case "miaomiao/operation": return Operation(r);  // 10
            }
            if (!Handlers().TryGetValue(path, out var handler)) return null;
            var u = Auth(r);
            if (u == null) return Env(null, -8, "token无效,请重新登录");
            JsonNode env = handler(r, u);
            // An ad (1401/0) pays for the one reward request after it; its id (1406), its task (601) and its own
            // coins (the first 301, or 1102 in a match) come between.
            if (path == "usercoin/updateusercoin" || path == "matchactivity/updateusermatchactivity") u.AdReward = u.AdReward == 2 ? 1 : 0;
            else if (path != "ad/updateAdTransId" && path != "usertask/updateusertask" && !(path == "ad/addCount" && ArgInt(r, 0) == 0)) u.AdReward = 0;
            u.LastActiveMs = NowMs;
            string notice = data.Settings.Notice;
            if (!string.IsNullOrEmpty(notice) && u.NoticeSeen != notice && (string)env["msg"] == "")
            {
                env["msgFlag"] = true;
                env["msg"] = notice;
                u.NoticeSeen = notice;
            }
            return env;
        }

        // 10 (NetBaseManager.testSend, a GET with no headers): the operation reply (Protocol_10), key 0 (login),
        // for the user the request names if any, with a transaction id of its own.
        JsonNode Operation(Req r)
        {
            var u = Auth(r);
            return Env(new JsonObject
            {
                ["token"] = u?.Token ?? "",
                ["userId"] = u == null ? 0 : int.Parse(u.Id),
                ["protocolVer"] = 2,
                ["key"] = 0,
                ["content"] = new JsonObject { ["transId"] = "op" + NowMs },
            });
        }

        T Pick<T>(IList<T> items, Func<T, double> weight)
        {
            double total = 0;
            foreach (var it in items) total += Math.Max(0, weight(it));
            if (total <= 0) return items[Random.Next(items.Count)];
            double x = Random.NextDouble() * total;
            foreach (var it in items)
            {
                x -= Math.Max(0, weight(it));
                if (x < 0) return it;
            }
            return items[items.Count - 1];
        }

        // ---- shop (100/101/800), board (200/201/202)

        JsonNode Shop(UserData u) => Env(u.ShopJson == null ? null : new JsonObject
        {
            ["update_time"] = u.ShopTime,
            ["user_shopcontent"] = u.ShopJson,
        });

        JsonNode SetShop(Req r, UserData u)
        {
            string json = FormDec(r.Args.Count > 0 ? r.Args[0] : null);
            if (!IsJsonObject(json)) return Env(null, 1, "商城数据错误");
            u.ShopJson = json;
            u.ShopTime = Stamp(Now);
            return Env(null);
        }

        JsonNode Column(UserData u) => Env(new JsonObject
        {
            ["user_content"] = u.ColumnJson ?? FirstBoard,
            ["maxlev"] = u.MaxLv,
        });

        // A new player's board: one level-1 animal in slot 0, the state the guide starts from (its second
        // step merges it with the one bought in the first; GzTest.FORCE_GUIDE sets the same board).
        static readonly string FirstBoard = "{\"datas\":[" + string.Join(",", Enumerable.Range(0, 12).Select(i =>
            "{\"animal_id\":" + (i == 0 ? 1 : -1) + ",\"p_index\":" + i + ",\"isColumnBox\":false}")) + "]}";

        JsonNode SetColumn(Req r, UserData u)
        {
            string json = FormDec(r.Args.Count > 0 ? r.Args[0] : null);
            if (!IsJsonObject(json)) return Env(null, 1, "仓鼠数据错误");
            u.ColumnJson = json;
            u.MaxLv = Math.Max(1, ArgInt(r, 1, u.MaxLv));
            return Env(null);
        }

        static bool IsJsonObject(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            try { return JsonNode.Parse(s) is JsonObject; } catch (Exception) { return false; }
        }

        // 202: the next special animal of a level-37 merge: one of the ids 38-46 that the client's lottery
        // wheel holds (UI_ComboTopTurntable).
        int NextPet() => Random.Next(38, 47);

        // 800 usershop/buypet/<animalId>: the animal's diamond price (table column 7).
        JsonNode BuyPet(Req r, UserData u)
        {
            int id = ArgInt(r, 0);
            var row = tables.Rows("tb_z_animal_constant").FirstOrDefault(x => Tables.Int(x, 1) == id);
            if (row == null) return Env(null, 1, "动物不存在");
            int price = Tables.Int(row, 7);
            if (u.Diamond < price) return Env(null, 1, "钻石不足");
            u.Diamond -= price;
            return Env(null);
        }

        // ---- currencies (300/301/302)

        JsonNode Currency(UserData u) => Env(new JsonObject
        {
            ["coinStr"] = u.Coin,
            ["bouns"] = u.Bonus,
            ["matchCoin"] = u.Score,
            ["diamond"] = u.Diamond,
            ["redpacket"] = u.RedPacket,
        });

        // 301 usercoin/updateusercoin/<CurrencyType>/<value>: coin and match coin absolute, the rest a signed delta.
        JsonNode SetCurrency(Req r, UserData u)
        {
            int type = ArgInt(r, 0);
            string value = Arg(r, 1);
            if (type == 1 || type == 6)
            {
                if (string.IsNullOrEmpty(value) || !value.All(char.IsDigit)) return Env(null, 1, "数值错误");
                if (type == 1) u.Coin = value;
                else Entry(CurrentMatchId(), u.Id, true).CoinStr = value;
                return Env(null);
            }
            if (!int.TryParse(value, out int delta)) return Env(null, 1, "数值错误");
            switch (type)
            {
                case 2: u.Diamond = Math.Max(0, u.Diamond + delta); break;
                case 3: u.RedPacket = Math.Max(0, u.RedPacket + delta); break;
                case 4: u.Score = Math.Max(0, u.Score + delta); break;
                default: return Env(null, 1, "货币类型错误");
            }
            return Env(null);
        }

        // 302: double offline income paid with diamonds (UI_Offline.btn_DiamondGet).
        JsonNode OfflineIncome(Req r, UserData u)
        {
            int cost = data.Settings.OfflineDiamondCost;
            if (u.Diamond < cost) return Env(null, 1, "钻石不足");
            u.Diamond -= cost;
            return Env(null);
        }

        // ---- stage (400/401/402)

        JsonNode Stage(UserData u) => Env(!u.HasStage ? null : new JsonObject
        {
            ["battle_level"] = u.StageLevel,
            ["battle_level_progress"] = u.StageProgress,
            ["ranking"] = u.Ranking,
        });

        // 401 .../<stageId>/<subId or -1>/<rank>: a new big stage also earns win-a-phone draws.
        JsonNode SetStage(Req r, UserData u)
        {
            int stage = ArgInt(r, 0, u.StageLevel), sub = ArgInt(r, 1, -1), rank = ArgInt(r, 2, u.Ranking);
            if (stage < 1) return Env(null, 1, "关卡错误");
            if (stage > u.StageLevel) u.PhoneDrawsLeft += stage - u.StageLevel;
            if (sub > 0) u.StageProgress = stage != u.StageLevel ? sub : Math.Max(u.StageProgress, sub);
            else if (stage != u.StageLevel) u.StageProgress = 1;
            u.StageLevel = stage;
            u.Ranking = rank;
            u.HasStage = true;
            return Env(null);
        }

        // 402: the stage's red packet (stage table reward_cash, default mode), paid once per stage.
        JsonNode StageRed(UserData u, int stage, int sub)
        {
            var rows = tables.Rows("tb_z_client_stage_info").Where(x => Tables.Int(x, 1) == 0 && Tables.Int(x, 2) == stage).ToList();
            var row = sub < 0 ? rows.LastOrDefault() : rows.FirstOrDefault(x => Tables.Int(x, 3) == sub);
            if (row == null) return Env(null, 1, "关卡不存在");
            int key = stage * 100 + Tables.Int(row, 3);
            int cash = Tables.Int(row, 10);
            if (cash <= 0) return Env(null, 1, "该关卡没有红包");
            if (u.RedClaimed.Contains(key)) return Env(null, 1, "红包已领取");
            u.RedClaimed.Add(key);
            u.RedPacket += cash;
            return Env(null);
        }

        // ---- research (500/501)

        static readonly string[] ResearchFields = { "attack", "hp", "defense", "strike", "synthesis", "retain", "offlineRevenue", "moneyup" };

        JsonNode Research(UserData u)
        {
            var o = new JsonObject();
            for (int i = 0; i < ResearchFields.Length; i++) o[ResearchFields[i]] = u.Research[i];
            return Env(o);
        }

        // 501 .../<BuffType+1>: one level up (capped at the research price table's last level), paid with
        // the level's diamondValue, or free when it is the reward of the ad just reported (1401/0).
        JsonNode SetResearch(Req r, UserData u)
        {
            int i = ArgInt(r, 0) - 1;
            if (i < 0 || i >= ResearchFields.Length) return Env(null, 1, "研究类型错误");
            var levels = tables.Rows("research_price_config");
            int max = levels.Count == 0 ? int.MaxValue : levels.Max(x => Tables.Int(x, 0));
            if (u.Research[i] >= max) return Env(null, 1, "已满级");
            var level = levels.FirstOrDefault(x => Tables.Int(x, 0) == u.Research[i] + 1);
            int cost = level == null || u.AdReward > 0 ? 0 : Tables.Int(level, 1);
            if (u.Diamond < cost) return Env(null, 1, "钻石不足");
            u.Diamond -= cost;
            u.Research[i]++;
            return Env(null);
        }

        // ---- tasks (600/601/602) and activity (610/611)

        JsonNode Tasks(UserData u)
        {
            var list = new JsonArray();
            foreach (var row in tables.Rows("task_config"))
            {
                int id = Tables.Int(row, 0), sub = Tables.Int(row, 2), max = Math.Max(1, Tables.Int(row, 5, 1));
                u.Day.TaskProgress.TryGetValue(sub.ToString(), out int progress);
                bool received = u.Day.TasksReceived.Contains(id);
                if (progress <= 0 && !received) continue;
                list.Add(new JsonObject { ["currentProgress"] = Math.Min(progress, max), ["taskId"] = id, ["isreceive"] = received ? 1 : 0 });
            }
            return Env(list);
        }

        JsonNode TaskProgress(Req r, UserData u)
        {
            string sub = ArgInt(r, 0).ToString();
            u.Day.TaskProgress.TryGetValue(sub, out int n);
            u.Day.TaskProgress[sub] = n + 1;
            return Env(null);
        }

        // 602 usertask/recevietask/<taskId>: pays the task's reward ("ct:value") and its activity points.
        JsonNode TaskReceive(Req r, UserData u)
        {
            int id = ArgInt(r, 0);
            var row = tables.Rows("task_config").FirstOrDefault(x => Tables.Int(x, 0) == id);
            if (row == null) return Env(null, 1, "任务不存在");
            if (u.Day.TasksReceived.Contains(id)) return Env(null, 1, "任务奖励已领取");
            u.Day.TaskProgress.TryGetValue(Tables.Int(row, 2).ToString(), out int progress);
            if (progress < Math.Max(1, Tables.Int(row, 5, 1))) return Env(null, 1, "任务未完成");
            u.Day.TasksReceived.Add(id);
            string[] reward = Tables.Str(row, 3).Split(':');
            if (reward.Length == 2 && int.TryParse(reward[0], out int ct) && int.TryParse(reward[1], out int amount))
                Credit(u, ct, amount);
            AddActive(u, Tables.Int(row, 4));
            return Env(new JsonObject());
        }

        /// <summary>Pays int-valued currencies; coin (1) the client itself reports with 301.</summary>
        static void Credit(UserData u, int currencyType, int amount)
        {
            switch (currencyType)
            {
                case 2: u.Diamond += amount; break;
                case 3: u.RedPacket += amount; break;
                case 4: u.Score += amount; break;
            }
        }

        int[] BonusConfig()
        {
            var cfg = new[] { 100, 3, 9, 28, 58 };   // HotDownConfig defaults
            var rows = tables.Rows("bonus_config");
            if (rows.Count > 0)
                for (int i = 0; i < cfg.Length; i++) cfg[i] = Tables.Int(rows[rows.Count - 1], i, cfg[i]);
            return cfg;
        }

        void AddActive(UserData u, int points)
        {
            u.Day.Active += points;
            if (u.Day.Active >= BonusConfig()[0] && u.LastActDay != Today)
            {
                u.ActCount = u.LastActDay == Yesterday ? u.ActCount + 1 : 1;
                u.ActCountMax = Math.Max(u.ActCountMax, u.ActCount);
                u.LastActDay = Today;
            }
        }

        JsonNode Activity(UserData u) => Env(new JsonObject
        {
            ["activeCount"] = u.LastActDay == Today || u.LastActDay == Yesterday ? u.ActCount : 0,
            ["activeCountMax"] = u.ActCountMax,
            ["useActive"] = u.Day.ActiveClaimed,
            ["userActive"] = u.Day.Active,
        });

        // 611 .../<threshold>/<isAD>: the activity chest (active_config diamonds, doubled after an ad).
        JsonNode ActivityReward(Req r, UserData u)
        {
            int threshold = ArgInt(r, 0), isAd = ArgInt(r, 1);
            var row = tables.Rows("active_config").FirstOrDefault(x => Tables.Int(x, 0) == threshold);
            if (row == null) return Env(null, 1, "活跃度奖励不存在");
            if (u.Day.Active < threshold) return Env(null, 1, "活跃度不足");
            if (u.Day.ActiveClaimed >= threshold) return Env(null, 1, "奖励已领取");
            u.Diamond += Tables.Int(row, 1) * (isAd == 1 ? 2 : 1);
            u.Day.ActiveClaimed = threshold;
            return Env(null);
        }

        // ---- day counters (1301/1302), sign-in (1303), offline time (1300/1305)

        JsonNode DayCounts(UserData u)
        {
            var map = new JsonObject();
            foreach (var kv in u.Day.DataMap) map[kv.Key] = kv.Value;
            return Env(new JsonObject { ["dataMap"] = map });
        }

        JsonNode SetDayCount(Req r, UserData u)
        {
            if (!int.TryParse(Arg(r, 0), out int key) || !int.TryParse(Arg(r, 1), out int value)) return Env(null, 1, "参数错误");
            u.Day.DataMap[key.ToString()] = value;
            return Env(null);
        }

        JsonNode Sign(UserData u)
        {
            if (u.LastSignDay == Today) return Env(null, 1, "今日已签到");
            u.SignCount = u.LastSignDay == Yesterday ? u.SignCount + 1 : 1;
            u.SignCountMax = Math.Max(u.SignCountMax, u.SignCount);
            u.LastSignDay = Today;
            return Env(null);
        }

        /// <summary>1300 (and the sync) answer the time away before this session's login; 1305 (resume) the time since the last request.</summary>
        JsonNode OffLine(UserData u, bool live)
        {
            int sec = live ? (u.LastActiveMs > 0 ? Seconds(NowMs - u.LastActiveMs) : 0) : u.LoginOfflineSec;
            return Env(new JsonObject { ["offlinetime"] = sec });
        }

        // ---- aggregates (1304, 1306)

        JsonNode UserAll(UserData u) => Env(new JsonObject
        {
            ["signCount"] = u.LastSignDay == Today || u.LastSignDay == Yesterday ? u.SignCount : 0,
            ["signCountMax"] = u.SignCountMax,
            ["signFlag"] = u.LastSignDay == Today ? 1 : 0,
            ["userCoinModel"] = Currency(u),
            ["userGraduateModel"] = Research(u),
            ["userHamsterList"] = Column(u),
            ["userShop"] = Shop(u),
        });

        JsonNode Sync(UserData u) => Env(new JsonObject
        {
            ["synthesispet"] = NextPet(),
            ["rank"] = ComboRank(),
            ["matchRank"] = MatchRank(),
            ["getMatchRank"] = UserMatchRank(u),
            ["previousMatchRank"] = FrontRank(),
            ["getUserOfflineTime"] = OffLine(u, false),
            ["getUserDayData"] = DayCounts(u),
            ["getmatch"] = Match(),
            ["getAdCount"] = AdCounts(u),
            ["bonusdetail"] = ShareRedInfo(u),
            ["getinvitationlist"] = Invitations(u),
            ["thousandfund"] = Fund(u),
            ["getPhoneActivityData"] = PhoneActivity(u),
            ["getTurnTableCount"] = TurnCount(u),
            ["bonuscountdown"] = ShareRedCountdown(u),
            ["getuserdonation"] = Donations(u),
            ["getuseractivity"] = Activity(u),
            ["getusertask"] = Tasks(u),
        });

        // ---- match (1100-1103) and ranks (1200-1205)

        long MatchIdOf(DateTime day) => long.Parse(day.ToString("yyyyMMdd"));

        string CurrentMatchId() => MatchIdOf(data.Settings.DailyMatch ? Now : Now.AddDays(-1)).ToString();

        MatchEntry Entry(string matchId, string userId, bool create)
        {
            if (!data.Matches.TryGetValue(matchId, out var users))
            {
                if (!create) return null;
                data.Matches[matchId] = users = new Dictionary<string, MatchEntry>();
            }
            if (!users.TryGetValue(userId, out var e) && create) users[userId] = e = new MatchEntry();
            return e;
        }

        /// <summary>1100: a match runs each day from 00:00 to 24:00 (seconds of server time); with DailyMatch off, yesterday's (over).</summary>
        JsonNode Match()
        {
            DateTime day = (data.Settings.DailyMatch ? Now : Now.AddDays(-1)).Date;
            long start = (day.ToUniversalTime() - Epoch).Ticks / TimeSpan.TicksPerSecond;
            return Env(new JsonObject { ["matchid"] = MatchIdOf(day), ["startdate"] = start, ["enddate"] = start + 86400 });
        }

        JsonNode MatchUser(Req r, UserData u)
        {
            string id = long.TryParse(Arg(r, 0), out long m) ? m.ToString() : CurrentMatchId();
            var e = Entry(id, u.Id, false);
            var o = new JsonObject
            {
                ["matchId"] = long.Parse(id),
                ["petListJson"] = e?.PetListJson,
                ["progress"] = e?.Progress ?? 0,
                ["shopJson"] = e?.ShopJson,
                ["offlineTime"] = e == null || e.LastUpdateMs <= 0 ? 0 : Seconds(NowMs - e.LastUpdateMs),
                ["maxLev"] = e?.MaxLev ?? 1,
            };
            if (e?.CoinStr != null) o["coinStr"] = e.CoinStr;   // absent: the client's own starting match coin
            return Env(o);
        }

        // 1102 ...?maxLev=&petListJson=&shopJson=&coinStr=&progress=&matchId=
        JsonNode SetMatchUser(Req r, UserData u)
        {
            string id = r.Query.TryGetValue("matchId", out string m) && long.TryParse(Dec(m), out long mid) ? mid.ToString() : CurrentMatchId();
            var e = Entry(id, u.Id, true);
            if (r.Query.TryGetValue("maxLev", out string v) && int.TryParse(Dec(v), out int lv)) e.MaxLev = lv;
            if (r.Query.TryGetValue("petListJson", out v) && IsJsonObject(FormDec(v))) e.PetListJson = FormDec(v);
            if (r.Query.TryGetValue("shopJson", out v) && IsJsonObject(FormDec(v))) e.ShopJson = FormDec(v);
            if (r.Query.TryGetValue("coinStr", out v) && Dec(v).Length > 0 && Dec(v).All(char.IsDigit)) e.CoinStr = Dec(v);
            if (r.Query.TryGetValue("progress", out v) && double.TryParse(Dec(v), NumberStyles.Float, CultureInfo.InvariantCulture, out double p)) e.Progress = p;
            e.LastUpdateMs = NowMs;
            return Env(null);
        }

        JsonNode MatchOffline(Req r, UserData u)
        {
            var e = Entry(long.TryParse(Arg(r, 0), out long m) ? m.ToString() : CurrentMatchId(), u.Id, false);
            return Env(e == null || e.LastUpdateMs <= 0 ? 0 : Seconds(NowMs - e.LastUpdateMs));
        }

        // 1203 rank/matchRank/<progress>
        JsonNode SetMatchProgress(Req r, UserData u)
        {
            if (!double.TryParse(Arg(r, 0), NumberStyles.Float, CultureInfo.InvariantCulture, out double p)) return Env(null, 1, "参数错误");
            var e = Entry(CurrentMatchId(), u.Id, true);
            e.Progress = p;
            e.LastUpdateMs = NowMs;
            return Env(null);
        }

        /// <summary>A match's players with progress, best first (earlier update first on a tie).</summary>
        List<KeyValuePair<string, MatchEntry>> Ranked(string matchId)
        {
            if (matchId == null || !data.Matches.TryGetValue(matchId, out var users)) return new List<KeyValuePair<string, MatchEntry>>();
            return users.Where(kv => kv.Value.Progress > 0 && data.Users.ContainsKey(kv.Key))
                .OrderByDescending(kv => kv.Value.Progress).ThenBy(kv => kv.Value.LastUpdateMs).ThenBy(kv => kv.Key, StringComparer.Ordinal).ToList();
        }

        string PreviousMatchId()
        {
            long cur = long.Parse(CurrentMatchId());
            long best = -1;
            foreach (var k in data.Matches.Keys)
                if (long.TryParse(k, out long id) && id < cur && id > best) best = id;
            return best < 0 ? null : best.ToString();
        }

        JsonObject RankItem(string userId, int num, int rank)
        {
            var u = data.Users[userId];
            return new JsonObject { ["headImageUrl"] = HeadUrl(u), ["name"] = u.Nickname, ["num"] = num, ["rank"] = rank, ["userId"] = u.Id };
        }

        JsonArray RankList(string matchId, int size)
        {
            var list = new JsonArray();
            var ranked = Ranked(matchId);
            for (int i = 0; i < ranked.Count && i < size; i++) list.Add(RankItem(ranked[i].Key, (int)ranked[i].Value.Progress, i + 1));
            return list;
        }

        JsonNode MatchRank() => Env(RankList(CurrentMatchId(), data.Settings.RankSize));

        JsonNode FrontRank() => Env(RankList(PreviousMatchId(), data.Settings.FrontRankSize));

        // 1204: the merge ranking, everyone by the highest animal level (num: the animal id that UI_RankItem shows).
        JsonNode ComboRank()
        {
            var list = new JsonArray();
            var users = data.Users.Values.OrderByDescending(u => u.MaxLv).ThenBy(u => u.CreatedMs).ThenBy(u => u.Id, StringComparer.Ordinal).ToList();
            for (int i = 0; i < users.Count && i < data.Settings.RankSize; i++)
                list.Add(RankItem(users[i].Id, users[i].MaxLv, i + 1));
            return Env(list);
        }

        static int RankOf(List<KeyValuePair<string, MatchEntry>> ranked, string userId)
        {
            int i = ranked.FindIndex(kv => kv.Key == userId);
            return i < 0 ? -1 : i + 1;
        }

        // 1200: my rank now, and my previous-match rank, score and reward state (0 none, 1 to claim, 2 claimed).
        JsonNode UserMatchRank(UserData u)
        {
            string prev = PreviousMatchId();
            var prevRanked = Ranked(prev);
            int prevRank = RankOf(prevRanked, u.Id);
            var pe = prev == null ? null : Entry(prev, u.Id, false);
            return Env(new JsonObject
            {
                ["rank"] = RankOf(Ranked(CurrentMatchId()), u.Id),
                ["previousRank"] = prevRank,
                ["status"] = prevRank < 0 ? 0 : pe.RewardTaken ? 2 : 1,
                ["previousScore"] = pe == null ? 0 : (int)pe.Progress,
            });
        }

        // 1201: pays the previous match's reward row for my rank (config_match_reward, last row past the end).
        JsonNode MatchReward(UserData u)
        {
            string prev = PreviousMatchId();
            int rank = RankOf(Ranked(prev), u.Id);
            if (rank < 0) return Env(null, 1, "未上榜");
            var e = Entry(prev, u.Id, false);
            if (e.RewardTaken) return Env(null, 1, "奖励已领取");
            var rows = tables.Rows("config_match_reward");
            var row = rows.FirstOrDefault(x => Tables.Int(x, 0) == rank) ?? rows.LastOrDefault();
            if (row != null)
                foreach (var part in Tables.Str(row, 1).Split(','))
                {
                    var kv = part.Split(':');
                    if (kv.Length == 2 && int.TryParse(kv[0], out int ct) && int.TryParse(kv[1], out int amount)) Credit(u, ct, amount);
                }
            e.RewardTaken = true;
            return Env(null);
        }

        // ---- turntable (1400, 1801 on the same path), ads (1401/1403/1404), score shop (1501), speed-up (1601/1602)

        List<string[]> TurnRows(int turnType) => tables.Rows("config_zhuanpan").Where(x => Tables.Int(x, 5) == turnType).ToList();

        int MatchSpinsLeft(MatchEntry e) => e == null ? 0 : Math.Max(0, ((int)e.Progress / 100 - 1) - e.Spins);

        // ad/turntable/<type>: 1 default, 2 default after a multiplier, 3 match, 4 match after a multiplier; 101.. a share-red table (1801).
        JsonNode Turntable(Req r, UserData u)
        {
            int type = ArgInt(r, 0, 1);
            if (type >= 101) return LuckDraw(u, type);
            bool match = type == 3 || type == 4, buffed = type == 2 || type == 4;
            int table = match ? 3 : 1;
            var me = match ? Entry(CurrentMatchId(), u.Id, false) : null;
            int left = match ? MatchSpinsLeft(me) : u.TurnCount;
            if (buffed && u.PendingMultiplier < 2) return Env(null, 5003, "没有翻倍奖励");  // the client then spins again without it
            int multiplier = buffed ? u.PendingMultiplier : 1;
            if (left <= 0) return Env(null, 5001, "转盘次数不足");
            var rows = TurnRows(table);
            if (rows.Count == 0) return Env(null, 1, "转盘配置缺失");
            var row = Pick(rows, x => Tables.Num(x, 4, 1));
            int prop = Tables.Int(row, 1), amount = Tables.Int(row, 2);
            u.PendingMultiplier = 0;
            if (prop == 3)
            {
                u.PendingMultiplier = amount;   // a multiplier for the next spin; this spin is free
            }
            else
            {
                if (match) me.Spins++; else u.TurnCount--;
                left--;
                if (prop == 2 || prop == 5) amount *= multiplier;
                Credit(u, prop == 2 ? 2 : prop == 5 ? 4 : 0, amount);
            }
            u.Day.TurnSpins++;
            return Env(new JsonObject
            {
                ["adCount"] = u.Day.AdCount,
                ["index"] = Tables.Int(row, 0),
                ["lastNum"] = left,
                ["propId"] = prop,
                ["rewardNum"] = amount,
                ["tableId"] = table,
                ["zhuanpanCount"] = u.Day.TurnSpins,
            });
        }

        // 1401 ad/addCount/<type>: 0 an ad watched, 2 turntable spins granted by an ad.
        JsonNode AddAd(Req r, UserData u)
        {
            int type = ArgInt(r, 0);
            string key = type.ToString();
            if (type == 2)
            {
                if (u.Day.AdTurnGrants >= data.Settings.MaxAdTurnGrants) return Env(null, 1, "今日加次已用完");
                u.Day.AdTurnGrants++;
                u.TurnCount += data.Settings.TurnsPerAd;
            }
            else u.Day.AdCount++;
            if (type == 0) u.AdReward = 2;
            u.Day.AdTypes.TryGetValue(key, out int n);
            u.Day.AdTypes[key] = n + 1;
            return Env(new JsonObject { ["adCount"] = u.Day.AdCount, ["type"] = type, ["typeCount"] = n + 1 });
        }

        // 1403: today's ads per type; type 6 counts the spins used in the current match.
        JsonNode AdCounts(UserData u)
        {
            var list = new JsonArray();
            foreach (var kv in u.Day.AdTypes.OrderBy(kv => int.TryParse(kv.Key, out int t) ? t : 0))
                if (kv.Key != "6") list.Add(new JsonObject { ["adCount"] = u.Day.AdCount, ["type"] = int.Parse(kv.Key), ["typeCount"] = kv.Value });
            var me = Entry(CurrentMatchId(), u.Id, false);
            if (me != null && me.Spins > 0) list.Add(new JsonObject { ["adCount"] = u.Day.AdCount, ["type"] = 6, ["typeCount"] = me.Spins });
            return Env(list);
        }

        JsonNode TurnCount(UserData u) => Env(new JsonObject
        {
            ["turntableCount"] = u.TurnCount,
            ["addTunrtableCount"] = u.Day.AdTurnGrants < data.Settings.MaxAdTurnGrants ? 1 : 0,
            ["bonusTurntableCount"] = u.Day.ShareDraws,
        });

        // 1501 shop/buy/<showId>/<goodsId>: score exchange, 1 coin (the client reports the coin), 2 diamonds.
        JsonNode ScoreBuy(Req r, UserData u)
        {
            int goods = ArgInt(r, 1);
            if (goods != 1 && goods != 2) return Env(null, 1, "商品不存在");
            if (u.Score < data.Settings.ScoreShopCost) return Env(null, 1, "积分不足");
            u.Score -= data.Settings.ScoreShopCost;
            if (goods == 2) u.Diamond += data.Settings.ScoreShopDiamonds;
            return Env(null);
        }

        // 1601 userspeed/updateuserspeed/<type>/<mode>: +1 h (4 h at most), multiple +1 (4 at most); mode 2 costs diamonds.
        JsonNode AddQuick(Req r, UserData u)
        {
            var s = data.Settings;
            if (ArgInt(r, 1) == 2)
            {
                if (u.Diamond < s.QuickDiamondCost) return Env(null, 1, "钻石不足");
                u.Diamond -= s.QuickDiamondCost;
            }
            long now = NowMs;
            bool running = u.HasQuick && u.QuickExpireMs > now;
            u.QuickMultiple = Math.Min(u.QuickMultiple + 1, s.QuickMaxMultiple);   // as QuickVarData.addQuickLogic: the level stays after a boost ends
            u.QuickExpireMs = Math.Min((running ? u.QuickExpireMs : now) + s.QuickSeconds * 1000L, now + s.QuickMaxSeconds * 1000L);
            u.HasQuick = true;
            return Env(null);
        }

        JsonNode Quick(UserData u) => Env(!u.HasQuick ? null : new JsonObject
        {
            ["currentTime"] = Stamp(Now),
            ["expireTime"] = Stamp(FromMs(u.QuickExpireMs)),
            ["multiple"] = u.QuickMultiple,
        });
    }
}
