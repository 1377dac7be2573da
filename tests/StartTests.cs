// Issue "The start": the jobs A1..A18 from MainProcess to the main board and back to the login screen,
// each through the taps the scene wires (the host's typed lines), and the start's error paths.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Drives the game's start, one test per job A1 to A18: the path from boot through the version
/// check, privacy terms, each kind of login, loading and the initial sync to the main board, and
/// back to the login screen. Each test creates its own disposable Game, taps named buttons with Do,
/// and waits with Until, UntilLoaded or Seconds. Assertions read state from the game's singletons.
/// A data folder can be passed to a later Game so a second start sees what the first one saved.
/// </summary>
public class StartTests
{
    /// <summary>
    /// A getter, not a cached field, so it reads the login data of whichever Game is running at the
    /// moment it is used.
    /// </summary>
    static GS_LoginData Login => Singleton<GameServerData>.Instance.gsLoginData;
    static UIManager UI => UIManager.Instance;
    /// <summary>
    /// Both parts are needed: the login panel can already be shown while the version check is still
    /// running, and the login buttons only matter once that check has ended.
    /// </summary>
    static bool OnLoginScreen() => UI.uiLogin.isShow() && Game.ExamineDone();
    /// <summary>
    /// Loads the server's saved file for dir, lets the caller change the JSON tree in place, and
    /// writes it back whole. A Game started on dir afterwards reads the changed data.
    /// </summary>
    static void EditServerFile(string dir, Action<JsonNode> edit)
    {
        var j = ServerFile(dir);
        edit(j);
        File.WriteAllText(Path.Combine(dir, "server.json"), j.ToJsonString());
    }

    /// A logged-in phone's data folder, its game closed (the server stand-in has saved its file).
    static string PhoneWithGuest(out string userId)
    {
        // The using declaration closes this game when the method returns, so the folder is handed
        // back with the game shut down. The user id is read before that happens.
        using var g = Game.LoggedIn();
        userId = Login.userId;
        return g.DataDir;
    }

    [Fact]
    public void A1_BootOpensTheLoginScreen()
    {
        using var g = new Game();
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainProcess>());
        Assert.True(UI.uiLogin.isShow());
        Assert.Equal("1.0.0 : unity", UI.uiLogin.txt_var.text);   // version and the phone's channel
        Assert.False(UI.uiLogin.btn_token.activeSelf);              // init hid it
        Assert.False(UI.uiPrivacy.isShow());                        // not the channel that asks
        Assert.False(UI.uiLoading.mainNode.activeSelf);
    }

    [Fact]
    public void A2_VersionCheckReplySetsTheFlagsThenTheLoginButtonsShow()
    {
        // A fresh temp folder with its own server.json, so the settings below come from this reply
        // alone: three keys, each checked in a different singleton.
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "server.json"), "{\"Settings\":{\"ServerEditor\":\"2.05\",\"GoldAutoAD\":false,\"LuckyBoxCount\":7}}");
        using var g = new Game(dir);
        g.Until(OnLoginScreen);
        Assert.Equal("2.05", Singleton<GameServerData>.Instance.ServerEditor);
        Assert.False(Singleton<GameSettingSwitch>.Instance.FLAG_NO_GOLD_AUTO_AD);
        Assert.Equal(7, Singleton<GameTempData>.Instance.CDN_Data.luckyBoxCount);
        Assert.True(UI.uiLogin.btn_tourist.activeSelf && UI.uiLogin.btn_login_wx.activeSelf && UI.uiLogin.btn_phone.activeSelf);
        Assert.True(Time.time < 5);   // the reply, not the timeout, ended the check
    }

    [Fact]
    public void A2_WithTheServerDownTheTimeoutLetsTheGameGoOn()
    {
        // The server address points at a port where nothing is expected to answer, so every
        // request fails.
        using var g = new Game(serverUrl: "http://127.0.0.1:1");
        // The 15 allowed here is longer than the check's 5 s timeout, so the wait can end through
        // the timeout.
        g.Until(OnLoginScreen, 15);
        // the failed requests are handled as failures (retried, each to the version file's address),
        // so the game goes on after the 5 s timeout, with no server settings
        Assert.True(Time.time >= UnityEngine.Object.FindObjectOfType<ExamineLogic>().MaxTime);
        Assert.Equal("", Singleton<GameServerData>.Instance.ServerEditor);
        Assert.Contains("没成功发送的协议是http://files.example/android/iosclientver", g.Log.ToString());
        // The trailing newline makes this match only a log line that ends at the bare API base
        // address.
        Assert.DoesNotContain("没成功发送的协议是https://api.example/hamsterandroid/\n", g.Log.ToString());
        Assert.True(UI.uiLogin.btn_tourist.activeSelf);
    }

    [Fact]
    public void A3_PrivacyTermsOnTheFirstStartOfTheChannelThatAsks()
    {
        // The channel is a static shared by all tests; the finally puts back "unity", the channel
        // A1 expects.
        AndroidJavaObject.channel = "yyb";
        try
        {
            string dir;
            using (var g = new Game())
            {
                dir = g.DataDir;
                Assert.True(UI.uiPrivacy.isShow());
                g.Do("UI_Privacy.btn_No");
                Assert.Contains("需要先同意隐私政策以及服务协议才能进入游戏", Tips());
                Assert.True(UI.uiPrivacy.isShow());
                g.Do("UI_Privacy.btn_show_privacy");
                Assert.True(UI.uiPrivacy.privacy_node.activeSelf);
                g.Do("UI_Privacy.btn_ok_of_privacy");
                Assert.False(UI.uiPrivacy.privacy_node.activeSelf);
                Assert.True(UI.uiPrivacy.isShow());     // the first showing closes only by agreeing
                // Nothing is saved before the first agreement; agreeing stores "1", and that
                // stored flag is what keeps the dialog closed on the second start below.
                Assert.Null(GzSave.LoadDataOfJson("JS_PRIVACY"));
                g.Do("UI_Privacy.btn_OK_Of_First");
                Assert.False(UI.uiPrivacy.isShow());
                Assert.Equal("1", GzSave.LoadDataOfJson("JS_PRIVACY"));
            }
            using (new Game(dir)) Assert.False(UI.uiPrivacy.isShow());
        }
        finally { AndroidJavaObject.channel = "unity"; }
    }

    [Fact]
    public void A4_TheSavedLoginIsRestoredAtTheNextStart()
    {
        string dir = PhoneWithGuest(out string id);
        using (var g = new Game(dir))
        {
            g.Until(Game.ExamineDone);
            Assert.Equal(id, Login.userId);
            Assert.Equal(LoginType.MOBILE_HISTORY_LOGIN, Login.loginType);   // a token login does not set it
            g.UntilLoaded();
            // a saved login without a login type is not taken: no token login, the guide flag set
            var saved = JsonNode.Parse(GzSave.LoadDataOfJson(GameConstant.GetUserJsonSaveKey()));
            // A type of -1 is written straight to the saved login while this game still runs, so
            // the next start reads it.
            saved["loginType"] = -1;
            GzSave.SaveDataOfJson(GameConstant.GetUserJsonSaveKey(), saved.ToJsonString());
        }
        using (var g = new Game(dir))
        {
            g.Until(OnLoginScreen);
            // One more second after the login screen shows, so a token login would have had time
            // to begin if it were going to.
            g.Seconds(1);
            Assert.Equal("", Login.userId);
            Assert.True(Singleton<GameTempData>.Instance.isShowGuide);
            Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
        }
    }

    [Fact]
    public void A5_ASecondStartLogsInByTokenAndAnUnknownTokenGoesBackToLogin()
    {
        string dir = PhoneWithGuest(out string id);
        using (var g = new Game(dir))
        {
            g.UntilLoaded();
            Assert.Equal(id, Login.userId);
            // Two logins on this account: the guest login in PhoneWithGuest and this start's token
            // login.
            Assert.Equal(2, Login.loginCount);
            Assert.False(GuideLogic.NeedGuide());
            Assert.False(UI.uiLogin.isShow());
            var saved = JsonNode.Parse(GzSave.LoadDataOfJson(GameConstant.GetUserJsonSaveKey()));
            // A token the server never issued, so the next start's automatic login is refused.
            saved["token"] = "not-a-token";
            GzSave.SaveDataOfJson(GameConstant.GetUserJsonSaveKey(), saved.ToJsonString());
        }
        using (var g = new Game(dir))
        {
            // Waits for any tip at all, then checks that it is the login-failure text.
            g.Until(() => Tips().Length > 0);
            Assert.Contains("登录失败，请稍后尝试。", Tips());
            Assert.True(UI.uiLogin.isShow());
            Assert.False(UI.uiLogin.login_mask.activeSelf);
            Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
        }
    }

    [Fact]
    public void A6_GuestLoginReachesTheBoardAsTheSameAccountEachTime()
    {
        using var g = Game.LoggedIn();
        string id = Login.userId;
        Assert.Equal(LoginType.MOBILE_HISTORY_LOGIN, Login.loginType);
        // The server stores the device id with the guest, which is why logging in again as a guest
        // on the same device gives the same user id.
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, (string)g.User()["DeviceId"]);
        g.Do("UI_Setting.btn_logout");
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.UntilLoaded();
        Assert.Equal(id, Login.userId);
        Assert.Equal(2, Login.loginCount);
    }

    [Fact]
    public void A7_WeChatLoginThroughThePhoneCallbackAndARefusedOne()
    {
        using var g = new Game();
        g.Until(OnLoginScreen);
        // Only the next login fails: the first WX tap is refused and the second one goes through.
        AndroidJavaObject.failNextLogin = true;
        g.Do("UI_Login.btnLogic_LoginWX");
        Assert.Contains("微信登录失败", Tips());
        Assert.False(UI.uiLogin.login_mask.activeSelf);
        Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
        g.Do("UI_Login.btnLogic_LoginWX");
        g.UntilLoaded();
        Assert.Equal(LoginType.LT_WX, Login.loginType);
        Assert.Equal("wx_" + SystemInfo.deviceUniqueIdentifier, Login.GetWxCode());
        Assert.True(Login.isBindingWX());
        Assert.Equal((string)g.User()["Token"], Login.token);
    }

    [Fact]
    public void A8_PhoneLoginThroughThePhoneCallbackAndARefusedOne()
    {
        using var g = new Game();
        g.Until(OnLoginScreen);
        AndroidJavaObject.failNextLogin = true;
        g.Do("UI_Login.btnLogic_LoginMob");
        Assert.Contains("请关闭wifi,打开手机移动网络权限后再进行手机登录", Tips());
        Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
        g.Do("UI_Login.btnLogic_LoginMob");
        g.UntilLoaded();
        Assert.Equal(LoginType.LT_MOBILE, Login.loginType);
        Assert.Equal("phone_" + SystemInfo.deviceUniqueIdentifier, Singleton<GameTempData>.Instance.token);
        Assert.Equal((string)g.User()["Token"], Login.token);
    }

    [Fact]
    public void A9_LocalLoginLoadsWithoutAnAccountAndTheWaitTimesOutBackToLogin()
    {
        using var g = new Game();
        g.Until(OnLoginScreen);
        g.Do("UI_Login.btnLogin_LoginLocal");
        Assert.False(UI.uiLogin.isShow());
        Assert.True(UI.uiLoading.mainNode.activeSelf);
        // A local login carries no token.
        Assert.Equal("", Login.token);
        // the server knows no such player: the sync answers nothing, so the wait list never fills
        g.Until(() => UI.uiLogin.isShow(), 20);
        // The login screen returns only after the loading logic's server wait limit has passed.
        Assert.True(Time.time >= LoadingLogic.waitServerProtocolMaxTime);
        Assert.Contains("请检查网络,稍后再试", Tips());
        Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
        Assert.False(Login.isLogin());
    }

    [Fact]
    public void A10_TheTokenButtonLogsInWithTheSessionToken()
    {
        using var g = Game.LoggedIn();
        string id = Login.userId;
        g.Do("UI_Setting.btn_logout");
        g.Do("UI_Login.btnLogic_LoginToken");
        g.UntilLoaded();
        Assert.Equal(id, Login.userId);
        Assert.Equal(LoginType.MOBILE_HISTORY_LOGIN, Login.loginType);   // a token login keeps the type
        Assert.False(UI.uiLogin.isShow());
    }

    [Fact]
    public void A11_LoginSuccessStoresAndSavesTheAccountAndStartsTheGuide()
    {
        using var g = Game.LoggedIn();
        var user = g.User();
        Assert.Equal((string)user["Token"], Login.token);
        var saved = GS_LoginData.Parse(GzSave.LoadDataOfJson(GameConstant.GetUserJsonSaveKey()));
        Assert.Equal(Login.userId, saved.userId);
        Assert.Equal(Login.token, saved.token);
        // After one login the saved count is 1 and the registration day is today, which is the
        // case in which the guide starts.
        Assert.Equal(1, saved.loginCount);
        Assert.True(saved.isCurDayReg);
        Assert.True(GuideLogic.NeedGuide());
        Assert.True(UI.uiGuide.isShow());
        Assert.Equal("点击购买仓鼠", UI.uiGuide.txt_tips.text);
    }

    [Fact]
    public void A12_ReferralFromTheInstallIsSentOnce()
    {
        using var first = Game.LoggedIn();
        string inviter = Login.userId;
        Assert.Equal("-1", GzSave.LoadDataOfJson(GameConstant.JS_ADD_REFERRER));   // an install nobody invited
        // The inviter's id is given as the install code seen by the next phone; the finally clears
        // it so later tests start uninvited.
        AndroidJavaObject.installCode = inviter;
        try
        {
            // No data folder is passed, so this is a new phone with empty saves, but it uses the
            // first game's server, so the referral lands in that server's file.
            using var g = new Game(serverUrl: first.Server.BaseUrl);   // another phone, same server
            g.Until(OnLoginScreen);
            g.Do("UI_Login.btnLogic_LoginTourist");
            g.UntilLoaded();
            string id = Login.userId;
            Assert.NotEqual(inviter, id);
            Assert.Equal(inviter, GzSave.LoadDataOfJson(GameConstant.JS_ADD_REFERRER));
            // The server's saved file, read through the first game's folder, records who invited
            // the new user.
            Assert.Equal(inviter, (string)ServerFile(first.DataDir)["Users"][id]["InvitedBy"]);
            g.Do("UI_Setting.btn_logout");
            g.Do("UI_Login.btnLogic_LoginTourist");
            g.UntilLoaded();
            // Two logins in this session, yet the install lookup is logged exactly once.
            Assert.Single(g.Log.ToString().Split('\n'), l => l.Contains("准备调用安卓 GetInstall"));   // asked once
        }
        finally { AndroidJavaObject.installCode = null; }
    }

    [Fact]
    public void A13_LoadingRunsEveryStateWithTheBarRisingTo100()
    {
        using var g = new Game();
        g.Until(OnLoginScreen);
        // Records every value sent with the loading-text event from here on.
        var seen = new Heard((int)GameEventKey.LOADING_UI_CHANGE_TXT);   // each state as it is set
        var bar = new List<int>();
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.Until(() =>
        {
            bar.Add(UI.uiLoading.progress_value);
            // Samples the bar on each step until the loading logic disables itself.
            return !UnityEngine.Object.FindObjectOfType<LoadingLogic>().enabled;
        });
        g.Seconds(2);   // the bar creeps on to the last target
        // Keeps only the event values that are LoadSta names, since the event also carries other
        // text.
        var states = seen.Values.OfType<string>().Where(t => Enum.IsDefined(typeof(LoadSta), t)).Select(t => Enum.Parse<LoadSta>(t)).ToList();
        // Range takes a start and a count, so the expected list begins at LS_BEGIN and holds
        // (int)LS_HIDE_LOADING states; for example, a start of 1 and a count of 5 gives states 1
        // through 5, in order.
        Assert.Equal(Enumerable.Range((int)LoadSta.LS_BEGIN, (int)LoadSta.LS_HIDE_LOADING).Select(i => (LoadSta)i), states);
        // Pairs each sample with the next one; for example, 10, 30, 30 passes and 10, 30, 20
        // fails, so the bar never moves back.
        Assert.True(bar.Zip(bar.Skip(1), (a, b) => a <= b).All(x => x));
        Assert.Equal("100%", UI.uiLoading.txt_progress_value.text);
        Assert.False(UI.uiLoading.mainNode.activeSelf);
        Assert.Equal("13 / 13", UnityEngine.Object.FindObjectOfType<LoadingLogic>().getWaitProtocolListShortMsg());
    }

    [Fact]
    public void A14_HotDownloadFetchesTheListedTableRetriesAFailedFileAndUsesIt()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        string hot = Path.Combine(dir, "hotdown"), file = Path.Combine(hot, "game_config.txt");
        Directory.CreateDirectory(hot);
        // The shipped table is copied into the hot-download folder with ad_time_up changed from 60
        // to 61, so reading 61 proves the downloaded copy was used.
        string table = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "text", "game_config.txt"));
        File.WriteAllText(file, table.Replace("ad_time_up\t60", "ad_time_up\t61"));
        using var g = new Game(dir);
        g.Until(OnLoginScreen);
        File.Move(file, file + ".away");   // listed by the version file, gone when it is fetched
        g.Do("UI_Login.btnLogic_LoginTourist");
        // Waits until the logged download error shows that the first fetch failed.
        g.Until(() => g.Log.ToString().Contains("热更文件下载出错"));
        // With the file back, the retry can succeed.
        File.Move(file + ".away", file);
        g.UntilLoaded();
        Assert.Equal(61, GameConfig.GetValueOfInt(GameConfig.AD_SHOW_MAX_COUNT));
        // The table is saved inside a JSON string, where the tab appears escaped as \t.
        Assert.Contains("ad_time_up\\t61", GzSave.LoadDataOfJson("JS_HOT_DOWN_DATA_NEW"));
    }

    [Fact]
    public void A15_AllTablesAreRead()
    {
        using var g = Game.LoggedIn();
        // Counts a table's data rows: every line after the header that is not blank.
        int Rows(string t) => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "text", t + ".txt")).Skip(1).Count(l => l.Trim().Length > 0);
        Assert.True(SingletonMono<ReadText>.Instance.isInit);
        Assert.Equal(Rows("tb_z_animal_constant"), AnimalDictSystem.Instance().size());
        Assert.Equal(Rows("tb_z_client_battle_info"), BattleDictRoleSystem.getInstance().size());
        Assert.Equal(Rows("game_config"), Singleton<GameConfig>.Instance.map.size());
        // The shipped table's value, unlike the 61 written by A14's download.
        Assert.Equal(60, GameConfig.GetValueOfInt(GameConfig.AD_SHOW_MAX_COUNT));
        Assert.Equal(Rows("tb_z_currency_type"), CurrencySystem.Instance().size());
    }

    [Fact]
    public void A16_TheInitialSyncFillsTheGameFromTheServer()
    {
        string dir = PhoneWithGuest(out string id);
        // The player's server record is changed between the two starts, so every value checked
        // below can only have come from the initial sync. ColumnJson puts animal 5 in slot 3.
        EditServerFile(dir, j =>
        {
            var u = j["Users"][id];
            u["Coin"] = "123456789"; u["Diamond"] = 77; u["Score"] = 5;
            u["HasStage"] = true; u["StageLevel"] = 3; u["StageProgress"] = 2;
            u["Research"] = new JsonArray(2, 0, 0, 0, 0, 0, 0, 4);
            u["ColumnJson"] = "{\"datas\":[{\"animal_id\":5,\"p_index\":3,\"isColumnBox\":false}]}"; u["MaxLv"] = 5;
            u["TurnCount"] = 3;
        });
        using var g = new Game(dir);
        g.UntilLoaded();
        var cs = CurrencySystem.Instance();
        Assert.Equal("123456789", cs.getCurrencyValueOfProtocol(CurrencyType.Coin));
        Assert.Equal(77, cs.getDiamondValue());
        Assert.Equal(5, cs.getCurrencyValueOfInt(CurrencyType.Score));
        var board = ColumnManager.Instance().getDefaultStageColumnSystem();
        Assert.Equal(5, board.getColumnItemOfIndex(3).getAnimalID());
        Assert.False(board.getColumnItemOfIndex(0).hasAnimal());
        Assert.Equal(5, Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv);
        Assert.Equal(3, StageTempSystem.Instance().getDefaultStage().curStageID);
        Assert.Equal(2, Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_ATTACK));
        Assert.Equal(4, Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_PRODUCE));
        Assert.Equal(3, Singleton<TurnVarData>.Instance.default_turn_count);
        // The match id is the local date written as yyyyMMdd and read as a number.
        Assert.Equal(long.Parse(DateTime.Now.ToString("yyyyMMdd")), Singleton<GameMatchData>.Instance.matchID);
        Assert.True(GameTaskVarManager.Instance().getTaskDaySystem().size() > 0);
        Assert.Equal(3, Singleton<GameCountData>.Instance.getCount(CountType.CT_LUCKY_CUR_COUNT));   // the first day's lucky boxes
    }

    [Fact]
    public void A17_TheMainBoardOpensWithTheBalanceFromTheServer()
    {
        using var g = Game.LoggedIn();
        // The main board's panel is the last one in the UI list.
        Assert.Same(UI.uiColumnFunction, UI.uiList.Last());
        Assert.True(UI.uiColumnFunction.mainNode.activeSelf);
        Assert.Equal(CurrencySystem.Instance().getCurStageCurrencyShowValue(), UI.uiColumnFunction.txt_currency_value.text);
        // The diamond balance a new player receives from the server.
        Assert.Equal("100", UI.uiTop.txt_diamond.text);
        Assert.True(UI.uiTop.isShow() && UI.uiAnnoounce.isShow());
        Assert.False(UI.uiLogin.isShow());
        Assert.Equal(1, ColumnManager.Instance().getDefaultStageColumnSystem().getColumnItemOfIndex(0).getAnimalID()); // a new player's board
    }

    [Fact]
    public void A18_LogOutGoesBackToTheLoginScreenAndForgetsTheSavedLogin()
    {
        string dir;
        using (var g = Game.LoggedIn())
        {
            dir = g.DataDir;
            g.Do("UI_Setting.btn_logout");
            Assert.True(UI.uiLogin.isShow());
            Assert.False(UI.uiColumnFunction.mainNode.activeSelf);
            Assert.False(UI.uiTop.isShow());
            Assert.False(Login.isLogin());
            Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
            // Logging out deletes the saved login, so the next start below does not attempt a
            // token login.
            Assert.Null(GzSave.LoadDataOfJson(GameConstant.GetUserJsonSaveKey()));
        }
        using (var g = new Game(dir))
        {
            g.Until(OnLoginScreen);
            g.Seconds(1);
            Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);   // no token login
        }
    }
}
