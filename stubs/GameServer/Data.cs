// Stand-in for the game's server: the data it keeps. One JSON file (server.json in the data folder)
// holds every user keyed by user id, the login indexes (token, device, WeChat code, phone), the
// per-match entries, the fund totals and the server's own settings. It is read at start and written
// after each request.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace GameServer
{
    /// <summary>The server's tunable values; a fresh file gets the client's own defaults where it has them.</summary>
    public sealed class Settings
    {
        public string ServerEditor = "1.01";      // 999 ServerEditor (Protocol_ExamineVer default)
        public bool GoldAutoAD = true;            // 999 GoldAutoAD (Protocol_ExamineVer default)
        public int LuckyBoxCount = 3;             // 999 luckyBoxCount (Protocol_ExamineVer default)
        public bool DailyMatch = true;            // 1100: a match runs every day, 00:00 to 24:00
        public int RankSize = 100;                // rows in 1202 / 1204 lists
        public int FrontRankSize = 10;            // rows in 1205 (previous match top ten)
        public int DailyFreeTurns = 5;            // "每日0时,剩余次数增至5次" (UI_Turntable)
        public int TurnsPerAd = 5;                // TurnVarData.logicADAddCount adds 5
        public int MaxAdTurnGrants = 5;           // TurnVarData.getDefaultTurnADCount: 5 a day
        public int QuickSeconds = 3600;           // QuickVarData.addQuickLogic: +1 h
        public int QuickMaxSeconds = 14400;       // capped at 4 h
        public int QuickMaxMultiple = 4;          // quickLv up to 4
        public int QuickDiamondCost = 100;        // UI_Quick.btn_diamondGet
        public int OfflineDiamondCost = 5;        // UI_Offline.btn_DiamondGet (302)
        public int ScoreShopCost = 1000;          // UI_ScoreShop: 1000 score per exchange (1501)
        public int ScoreShopDiamonds = 100;       // UI_ScoreShop.btn_GetDiamond
        public double HamsterIncome = 172.8;      // 1800 hamsterIncome, yuan a day per dividend hamster
        public int AutoPayLimitFen = 1000;        // 2400: orders up to this are paid at once (state 2), larger ones wait (state 1)
        public int DailyWithdrawLimit = 1;        // 2400: red-packet withdrawals a day outside first-time tiers (0 = no limit)
        public int FundDailyQuotaFen = 200000;    // 2001: "2000元" shared by the tickets donated that day
        public int FundVirtualNum = 0;            // 2000 virNum
        public int AnnounceType = 1;              // 2300 announceType of a withdrawal
        public int AnnounceSeconds = 300;         // 2300 lists withdrawals of the last 5 minutes
        public string LogKey = "YOUR_LOG_KEY";    // HZ_Logic.test_key, checked in the log signature
        public string Notice = "";                // a broadcast: each user's next game reply carries it once (msgFlag true)
    }

    public sealed class ServerData
    {
        public int NextUserId = 100001;
        public long NextOrderId = 1;
        public Settings Settings = new Settings();
        public Dictionary<string, UserData> Users = new Dictionary<string, UserData>();
        public Dictionary<string, string> Tokens = new Dictionary<string, string>();     // token -> user id
        public Dictionary<string, string> Devices = new Dictionary<string, string>();    // device id -> user id
        public Dictionary<string, string> WeChats = new Dictionary<string, string>();    // WeChat code -> user id
        public Dictionary<string, string> Phones = new Dictionary<string, string>();     // phone key -> user id
        public Dictionary<string, Dictionary<string, MatchEntry>> Matches = new Dictionary<string, Dictionary<string, MatchEntry>>(); // match id -> user id -> entry
        public Dictionary<string, int> FundByDay = new Dictionary<string, int>();       // yyyy-MM-dd -> tickets donated by everyone
        public List<string> FundDonors = new List<string>();

        static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            WriteIndented = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
        };

        public static ServerData Load(string file)
        {
            if (!File.Exists(file)) return new ServerData();
            var data = JsonSerializer.Deserialize<ServerData>(File.ReadAllText(file), Options) ?? new ServerData();
            if (data.Settings == null) data.Settings = new Settings();
            return data;
        }

        public void Save(string file)
        {
            string tmp = file + ".tmp";
            File.WriteAllText(tmp, JsonSerializer.Serialize(this, Options));
            File.Move(tmp, file, true);
        }
    }

    /// <summary>Counters that start again each day.</summary>
    public sealed class DayData
    {
        public string Date;
        public Dictionary<string, int> DataMap = new Dictionary<string, int>();      // 1301/1302 CountType -> value
        public Dictionary<string, int> TaskProgress = new Dictionary<string, int>(); // 601 TaskSubType -> count
        public List<int> TasksReceived = new List<int>();                            // 602
        public int Active;                                                           // activity points (task active_reward)
        public int ActiveClaimed;                                                    // highest active_config threshold claimed (611)
        public int AdCount;                                                          // 1401 ads today
        public Dictionary<string, int> AdTypes = new Dictionary<string, int>();      // 1401 type -> count
        public int TurnSpins;                                                        // 1400 spins today
        public int AdTurnGrants;                                                     // 1401 type 2 today
        public bool PhoneSigned;                                                     // 2101
        public int PhoneDraws;                                                       // 2102 today
        public int ShareSpent;                                                       // 1801 invitation points spent today
        public int ShareDraws;                                                       // 1801 draws today
    }

    public sealed class UserData
    {
        public string Id;
        public string Token;
        public string DeviceId;
        public string WxCode;
        public string PhoneKey;
        public string Nickname;
        public long CreatedMs;
        public string CreatedDay;
        public int LoginCount;
        public long LastActiveMs;
        public int LoginOfflineSec;   // time away before the latest login (1300)

        // currencies (300)
        public string Coin = "8000";
        public int Diamond = 100;
        public int RedPacket;       // fen
        public int Score;           // matchCoin
        public int Bonus;           // "bouns": share-red balance in fen

        // board and shop (100/101, 200/201)
        public string ShopJson;
        public string ShopTime;
        public string ColumnJson;
        public int MaxLv = 1;

        // stage (400/401/402)
        public bool HasStage;
        public int StageLevel = 1;
        public int StageProgress = 1;
        public int Ranking = 9000;
        public List<int> RedClaimed = new List<int>();   // stage*100+sub of paid stage red packets

        // research (500/501): attack, hp, defense, strike, synthesis, retain, offlineRevenue, moneyup
        public int[] Research = new int[8];

        public DayData Day = new DayData();

        // turntable (1400/1401/1404)
        public int TurnCount;
        public string TurnDay;
        public int PendingMultiplier;

        // sign-in streak (1303/1304) and activity streak (610)
        public int SignCount;
        public int SignCountMax;
        public string LastSignDay;
        public int ActCount;
        public int ActCountMax;
        public string LastActDay;

        // speed-up (1601/1602)
        public bool HasQuick;
        public long QuickExpireMs;
        public int QuickMultiple;

        // share red (1800/1801/1802)
        public long ShareRedEndMs;
        public int ShareDrawsTotal;
        public int ShareIncomeTotal;
        public Dictionary<string, int> ShareIncomeByDay = new Dictionary<string, int>();

        // invitations (1900/1901) and fund (2000-2002)
        public string InvitedBy;
        public List<Invite> Invites = new List<Invite>();
        public List<Donation> Donations = new List<Donation>();

        // win a phone (2100-2102)
        public int PhonePieces;
        public int RedPieces;
        public int PhoneSignCount;
        public string PhoneSignDay;
        public int PhoneDrawsLeft;
        public int PhoneDrawsUsed;

        // withdrawals (2400/2200/2300)
        public List<Order> Orders = new List<Order>();

        public string AdTransId;
        public int AdReward;       // an ad watched (1401/0) whose reward has not come: 2 before its own coins, 1 after; a 501 then is that reward
        public string NoticeSeen;     // the broadcast (Settings.Notice) this user was last shown
    }

    public sealed class Invite
    {
        public string UserId;
        public long CreatedMs;
        public bool Effective = true;
    }

    public sealed class Donation
    {
        public string Day;
        public int Num;
    }

    public sealed class Order
    {
        public long Id;
        public int CashId;
        public int Amount;     // fen
        public bool First;     // a first-time tier (config_cash firstType 1)
        public int PickType;   // 0 red packet, 1 share red
        public int State;      // 0 failed, 1 pending, 2 paid
        public long CreatedMs;
    }

    /// <summary>One user's data in one match (1101/1102/1103/1203, ranks 1200-1205).</summary>
    public sealed class MatchEntry
    {
        public string PetListJson;
        public string ShopJson;
        public string CoinStr;
        public double Progress;
        public int MaxLev = 1;
        public long LastUpdateMs;
        public int Spins;          // match turntable spins used (1403 type 6)
        public bool RewardTaken;   // 1201
    }
}
