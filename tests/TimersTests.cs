// Issue "Timers and system": offline income, the one-second timer, announcements, dialogs, red dots,
// guide, day counters, head images, screen adaptation, request retry, local save, pause and quit.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class TimersTests
{
    static UI_OffLine OffLine => UIManager.Instance.uiOffLine;

    /// A second start of a phone whose player was last seen `away` ago (the first start logs in as a guest).
    static Game StartAfter(TimeSpan away, Action<Game> firstSession = null)
    {
        string dir;
        using (var first = Game.LoggedIn())
        {
            dir = first.DataDir;
            firstSession?.Invoke(first);
            first.Server.Clock = () => DateTime.Now - away;
            first.Do("GameCountData.addCount 2");   // the last request, stamped `away` ago by the server's clock
            first.Until(Settled);
        }
        var g = new Game(dir);
        g.UntilLoaded();
        return g;
    }

    static NetManagerSubLogic Net => Singleton<NetManager>.Instance.netManagertLogic;

    /// The phone goes to the background and comes back `away` later (both clocks moved on by that much).
    static void Resume(Game g, TimeSpan away)
    {
        g.Do("focus false");
        Singleton<AppStaData>.Instance.pauseTime -= away.Ticks;
        var before = g.Server.Clock;
        g.Server.Clock = () => before() + away;
        g.Do("focus true");
        g.Seconds(1.5f);
    }

    [Fact]
    public void OfflineIncomeAtStartAndOnResumeIsCappedAndClaimedOnceTwiceOrThrice()
    {
        // first start: the starter animal and two bought make 3 coins a second; 5 h away is capped at 3 h
        using var g = StartAfter(TimeSpan.FromHours(5), first => { first.Do("UI_ColumnBuyBtn.btnBuyLogic"); first.Do("UI_ColumnBuyBtn.btnBuyLogic"); });
        g.Until(() => OffLine.isShow());
        Assert.Equal("32400", OffLine.defaultProduce);
        Assert.Equal("3.24万", OffLine.txt_get_currency_value.text);
        string coin = Coin;
        g.Do("UI_OffLine.btn_DefaultGet");
        Assert.Equal(StringMath.Add(coin, "32400"), Coin);
        Assert.True(OffLine.uiReward.gameObject.activeSelf);
        g.Do("UI_OffLineGetReward.btn_close");
        Assert.False(OffLine.isShow());
        g.Settle();
        Assert.Equal(Coin, (string)g.User()["Coin"]);

        // resume after 2 h: 1305; diamonds double it (5 diamonds, 302 on the server)
        Resume(g, TimeSpan.FromHours(2));
        Assert.True(OffLine.isShow());
        Assert.Equal("21600", OffLine.defaultProduce);
        coin = Coin;
        g.Do("UI_OffLine.btn_DiamondGet");
        Assert.Equal(StringMath.Add(coin, "43200"), Coin);
        Assert.Equal(95, Diamonds);
        Assert.Equal(95, (int)g.User()["Diamond"]);
        g.Do("UI_OffLineGetReward.btn_close");

        // resume after 1 h: the ad pays three times
        Resume(g, TimeSpan.FromHours(1));
        coin = Coin;
        g.Do("UI_OffLine.btn_AdGet");
        g.Until(() => OffLine.uiReward.gameObject.activeSelf);
        Assert.Equal("3.24万", OffLine.uiReward.txt_value.text);
        Assert.False(StringMath.isBigger(StringMath.Add(coin, "32400"), Coin));

        // back after 2 minutes, under the 300 s threshold: no request, no popup
        g.Do("UI_OffLineGetReward.btn_close");
        g.Log.Clear();
        Resume(g, TimeSpan.FromMinutes(2));
        Assert.False(OffLine.isShow());
        Assert.DoesNotContain("获取离线时间", g.Log.ToString());
    }

    [Fact]
    public void ResumeInAMatchShowsTheMatchOfflineIncome()
    {
        using var g = Game.LoggedIn();
        g.Do("StageTempSystem.setChangeStageMode SMT_MATCH");
        g.Until(Settled);
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        g.Until(Settled);
        Resume(g, TimeSpan.FromHours(2));
        Assert.True(OffLine.isShow());
        Assert.Equal(StageModeType.SMT_MATCH, OffLine.showType);
        Assert.Equal("7200", OffLine.defaultProduce);
    }

    [Fact]
    public void OneSecondTimerCountsOnlineMinutesOnlyWhenLoggedIn()
    {
        using var g = new Game();
        var timer = UnityEngine.Object.FindObjectOfType<GzTimer>();
        g.Seconds(3);
        Assert.Equal(0, timer.secCount);
        g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.UntilLoaded();
        g.Seconds(61);
        Assert.Equal(1, (int)g.User()["Day"]["TaskProgress"][((int)TaskSubType.TST_ONLINE).ToString()]);
        Assert.Contains("\"onlineTimeSecond\":60", File.ReadAllText(Path.Combine(g.DataDir, "applog.log")));
    }

    /// A guest's first login on a server whose kept data `seed` prepared (other players, settings).
    static Game LoggedInWith(Action<GameServer.ServerData> seed, Action<Game> beforeLogin = null)
    {
        var dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var data = new GameServer.ServerData();
        seed(data);
        data.Save(Path.Combine(dir, "server.json"));
        var g = new Game(dir);
        beforeLogin?.Invoke(g);
        g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.UntilLoaded();
        return g;
    }

    /// Server time (unix ms).
    static long Ms(DateTime t) => (t.ToUniversalTime() - DateTime.UnixEpoch).Ticks / TimeSpan.TicksPerMillisecond;

    [Fact]
    public void AnnouncementsOfRecentWithdrawalsScrollByAndAreAskedForAgainWhenDue()
    {
        var serverNow = DateTime.Now.AddMinutes(-6);   // the server's clock is 6 minutes behind the phone's
        Heard lists = null;
        using var g = LoggedInWith(d =>
        {
            d.Users["200001"] = new GameServer.UserData { Id = "200001", Nickname = "小明", Orders = { new GameServer.Order { State = 2, CreatedMs = Ms(serverNow.AddMinutes(-1)) } } };
            d.Users["200002"] = new GameServer.UserData { Id = "200002", Nickname = "小红", Orders = { new GameServer.Order { State = 2, CreatedMs = Ms(serverNow.AddMinutes(-2)) },
                new GameServer.Order { State = 1, CreatedMs = Ms(serverNow.AddSeconds(-30)) } } };   // not paid yet: not announced
        }, g => { g.Server.Clock = () => DateTime.Now.AddMinutes(-6); lists = new Heard(48000); });
        var ui = UIManager.Instance.uiAnnoounce;
        g.Until(() => ui.bg.activeSelf);
        Assert.Equal("恭喜小明成功提现", ui.txt_content.text);
        Assert.Equal(2, AnnounceSystem.Instance.size());
        g.Seconds(2);   // scrolling at the prefab's speed (7 s an item here): still on screen
        Assert.Equal(("恭喜小明成功提现", true), (ui.txt_content.text, ui.bg.activeSelf));
        g.Until(() => ui.txt_content.text == "恭喜小红成功提现", 8);
        Assert.Equal(1, lists.count);

        // the newest was made more than 300 s ago by the phone's clock: the next 10-second check asks again
        g.Until(() => lists.count == 2, 11);

        // once they are older than 300 s on the server too, the list comes back empty, the asking stops and
        // the bar hides once the item on it has gone by
        g.Server.Clock = () => DateTime.Now;
        g.Seconds(11);
        Assert.Equal((2, 0, -1L), (lists.count, AnnounceSystem.Instance.size(), AnnounceSystem.Instance.server_next_get_time));
        g.Until(() => !ui.bg.activeSelf, 8);
        Assert.False(ui.isShow);
    }

    [Fact]
    public void ServerBroadcastOpensThePublicDialogOnceAndItCloses()
    {
        const string notice = "今晚24点停服维护,请提前领取奖励";
        using var g = LoggedInWith(d => d.Settings.Notice = notice);
        var dialog = UIManager.Instance.uiPublicDialog;
        g.Until(Settled);
        Assert.True(dialog.isShow());
        Assert.Equal(notice, dialog.txt.text);
        g.Do("UI_PublicDialog.btnLogic");
        Assert.False(dialog.isShow());
        // later replies (the server told this player already), key 10's test request's among them, open nothing
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        Net.testSend();
        g.Until(Settled);
        Assert.False(dialog.isShow());
    }

    [Fact]
    public void RedDotValuesShowAndHideTheirRegisteredDots()
    {
        using var g = Game.LoggedIn();
        var turntable = ViewRedDotSystem.GetInstance().getItemOfRedDotKey(RedDotConstant.RT_TURNTABLE);
        var fund = ViewRedDotSystem.GetInstance().getItemOfRedDotKey(RedDotConstant.RT_THOUSAND_FUND);
        Assert.True(turntable.gameObject.activeInHierarchy);   // five free spins today
        Assert.False(fund.gameObject.activeSelf);
        g.Do("RedDotVatSystem.setRedDotValue 6 false");
        g.Do("RedDotVatSystem.setRedDotValue 3 true");
        Assert.False(turntable.gameObject.activeSelf);
        Assert.True(fund.gameObject.activeSelf);
        // a key no view registered changes nothing
        g.Do("RedDotVatSystem.setRedDotValue 99 true");
        Assert.True(RedDotVatSystem.GetInstance().getItemOfRedDotKey(99).isShowRedDot());
        Assert.False(turntable.gameObject.activeSelf);
        Assert.True(fund.gameObject.activeSelf);
    }

    [Fact]
    public void GuideOnFirstLoginWalksBuyMergeNewAnimalBuyBuyFightThenStartsTheBattle()
    {
        using var g = Game.LoggedIn();
        var guide = UIManager.Instance.uiGuide;
        Assert.Equal(Guide_Step.S_1_CLICK_BUY, guide.curGuideStep);
        Assert.Equal("点击购买仓鼠", guide.txt_tips.text);
        Assert.False(OffLine.isShow());
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        Assert.Equal(Guide_Step.S_2_COMBO, guide.curGuideStep);
        g.Drag(0, 0);   // dropped back on its own slot: not the merge the guide waits for
        Assert.Equal(Guide_Step.S_2_COMBO, guide.curGuideStep);
        g.Drag(0, 1);
        Assert.Equal(Guide_Step.S_3_NEW_ANIMAL, guide.curGuideStep);
        Assert.Equal(2, ColumnManager.Instance().getCurColumnSystem().getColumnItemOfIndex(1).getAnimalLv());
        g.Do("UI_ColumnNewAni.btnClose");
        Assert.Equal(Guide_Step.S_4_BUY_1, guide.curGuideStep);
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        Assert.Equal(Guide_Step.S_6_FIGHT, guide.curGuideStep);
        Assert.Equal("自动选择3只最高等级的仓鼠进行战斗", guide.txt_tips.text);
        Assert.False(SingletonMono<ViewBattleManager>.Instance.beginBattle);
        g.Do("UI_Guide.btn_close_all_Guide");
        Assert.True(GuideLogic.guideOver);
        Assert.True(guide == null);
        Assert.True(SingletonMono<ViewBattleManager>.Instance.beginBattle);
    }

    [Fact]
    public void DayCountersAreSentAsTheyChangeAndLoadedBackOnTheNextStart()
    {
        string dir;
        using (var g = Game.LoggedIn())
        {
            dir = g.DataDir;
            var map = g.User()["Day"]["DataMap"];
            Assert.Equal(3, (int)map["6"]);   // first login of the day: three lucky boxes
            Assert.Equal(1, (int)map["3"]);
            g.Do("GameCountData.addCount 2");
            g.Do("GameCountData.addCount 2");
            g.Do("GameCountData.subCount 6 1");
            SendProtocolLogic.SendProtocol_SetUserCurDayData(42, 5);   // a key this client has no counter for
            map = g.User()["Day"]["DataMap"];
            Assert.Equal(2, (int)map["2"]);
            Assert.Equal(2, (int)map["6"]);
        }
        using (var g = new Game(dir))
        {
            g.UntilLoaded();
            g.Until(Settled);
            var counts = Singleton<GameCountData>.Instance;
            Assert.Equal(2, counts.getCount(CountType.CT_BOX_COUNT));
            Assert.Equal(2, counts.getCount(CountType.CT_LUCKY_CUR_COUNT));
            Assert.Equal(1, counts.getCount(CountType.CT_DEFAULT_LOGIN));
            Assert.Equal(0, counts.getCount(CountType.CT_EGG_COUNT));
            Assert.Equal((int)CountType.CT_END, counts.map.size());
        }
    }

    [Fact]
    public void HeadImagesDownloadSaveAndAreReadBackOnTheNextStart()
    {
        string dir, headFile;
        using (var g = new Game())
        {
            dir = g.DataDir;
            g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
            g.Do("UI_Login.btnLogic_LoginWX");
            g.UntilLoaded();
            g.Until(Settled);
            var login = Singleton<GameServerData>.Instance.gsLoginData;
            string url = login.wxInfo.headimgurl;
            Assert.Equal(g.Server.BaseUrl + "/head/" + login.userId + ".png", url);
            g.Until(() => Singleton<GameTempData>.Instance.headTexture != null);
            Assert.Equal(8, Singleton<GameTempData>.Instance.headTexture.width);
            headFile = APP_Path.DataPath + "head_" + login.userId + ".png";
            Assert.True(File.Exists(headFile));
            // the rank list's heads go through the queue one at a time
            g.Until(() => WX_HeadManager.Instance.getTexture(url) != null);
            string missing = g.Server.BaseUrl + "/head/999999.png";
            g.Do("WX_HeadManager.addHead " + missing);
            g.Seconds(2);
            Assert.Null(WX_HeadManager.Instance.getTexture(missing));
            Assert.Equal(4, WX_HeadManager.Instance.allHeadSystem.getWXItemOfKey(missing).errorCount);   // tried four times, then dropped
            Assert.Equal(0, WX_HeadManager.Instance.needDownload.size());
        }
        File.WriteAllBytes(headFile, new Texture2D(3, 5).EncodeToPNG());
        using (var g = new Game(dir))
        {
            g.UntilLoaded();
            Assert.Equal(3, Singleton<GameTempData>.Instance.headTexture.width);   // the saved picture, not a new download
        }
    }

    [Fact]
    public void ScreenAdaptationFollowsTheScreenSize()
    {
        using (var g = Game.LoggedIn())   // 1080x1920, the layout's own 9:16: no notch bars
        {
            Assert.False(Singleton<UI_Rect>.Instance.isBigScreen);
            Assert.False(Singleton<UI_Rect>.Instance.liuhai_node.activeSelf);
        }
        using (var g = new Game(beforeStart: () => { Screen.width = 1080; Screen.height = 2340; }))
        {
            g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
            g.Do("UI_Login.btnLogic_LoginTourist");
            g.UntilLoaded();
            var rect = Singleton<UI_Rect>.Instance;
            Assert.True(rect.isBigScreen);
            Assert.Equal(1560, rect.transform_height);
            Assert.Equal(100f, rect.liuhai_height);
            Assert.True(rect.liuhai_node.activeSelf);
            Assert.Equal(new Vector2(0, 100), rect.bottom_lh.GetComponent<RectTransform>().anchoredPosition);
            Assert.Equal(100f, rect.top_lh.GetComponent<RectTransform>().sizeDelta.y);
            Assert.Equal(new Vector3(0, 680, 0), Singleton<StaPanel>.Instance.transform.localPosition);   // top edge under the bar
            var map = SingletonMono<ViewBattleManager>.Instance.uiMap;
            Assert.Equal(1.777f / (2340 / 1080f), map.transform.parent.parent.GetComponent<UGUI_Anchor>().world_scale, 4);
            Assert.Equal(1 / (1.777f / (2340 / 1080f)), map.transform.localScale.y, 4);
            g.Do("SYRODOR_IPAD_Scale.isIpad");   // the scene's tablet scale, made as the scene holds it; not a tablet: left as it is
            Assert.Equal("SYRODOR_IPAD_Scale.transform.localScale = (1.0, 1.0, 1.0)", g.Do("SYRODOR_IPAD_Scale.transform.localScale"));
        }
        using (var g = new Game(beforeStart: () => { Screen.width = 1536; Screen.height = 2048; }))   // a tablet's 3:4
        {
            g.Do("SYRODOR_IPAD_Scale.isIpad");
            Assert.Equal("SYRODOR_IPAD_Scale.transform.localScale = (0.8, 0.8, 1.0)", g.Do("SYRODOR_IPAD_Scale.transform.localScale"));
            Assert.False(Singleton<UI_Rect>.Instance.liuhai_node.activeSelf);   // wider than 9:16: no notch bars either
        }
    }

    [Fact]
    public void FailedRequestFiresTheNetworkErrorAndIsResentToItsOwnPathUpToThreeTimes()
    {
        using var g = Game.LoggedIn();
        g.Until(Settled);
        var errors = new Heard(31100);
        int port = new Uri(g.Server.BaseUrl).Port;
        g.Server.Stop();
        g.Boot.Execute("GameCountData.addCount 2");
        g.Until(() => errors.count == 1);
        var retry = Net.needSend[0];
        Assert.EndsWith("/userdata/updateUserDayData/2/1", retry.getFullPath());
        Assert.Equal(1, retry.reSendCount);
        Assert.Contains("待发送协议共有1条", Net.getNetStaMessage());
        g.Server.Start(port);   // the server is back before the retry goes out
        g.Until(Settled);
        Assert.Equal(1, errors.count);
        Assert.Equal(1, (int)g.User()["Day"]["DataMap"]["2"]);

        // the server stays away: the first try and three resends fail, then the request is dropped
        g.Server.Stop();
        g.Do("GameCountData.addCount 2");
        g.Until(Settled);
        Assert.Equal(5, errors.count);
        g.Server.Start(port);
        g.Do("GameCountData.addCount 2");
        Assert.Equal(3, (int)g.User()["Day"]["DataMap"]["2"]);
        Assert.Equal(5, errors.count);
    }

    [Fact]
    public void LocalSavesAreWrittenAndReadBackOnTheNextStart()
    {
        string dir, userId;
        using (var g = Game.LoggedIn())
        {
            dir = g.DataDir;
            userId = Singleton<GameServerData>.Instance.gsLoginData.userId;
            Assert.Contains(userId, GzSave.LoadDataOfJson(GameConstant.GetUserJsonSaveKey()));
            g.Do("SaveFile.runSave true");   // also the test of the SaveFile inspector switches (runSave, runLoad)
            Assert.Equal(Convert.FromBase64String("abcd"), File.ReadAllBytes(Path.Combine(dir, "temp.txt")));
        }
        using (var g = new Game(dir))
        {
            g.UntilLoaded();   // the saved login logs in by itself
            Assert.Equal(userId, Singleton<GameServerData>.Instance.gsLoginData.userId);
            Assert.False(UIManager.Instance.uiLogin.isShow());
            g.Log.Clear();
            g.Do("SaveFile.runLoad true");
            Assert.Contains("转成stringabcd", g.Log.ToString());
            GzSave.SaveDataOfJson(GameConstant.GetUserJsonSaveKey(), "{\"loginType\":3,\"token\":\"\",\"userId\":\"" + userId + "\"}");   // a saved login without its token
        }
        using (var g = new Game(dir))
        {
            g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
            g.Seconds(1);
            Assert.False(Singleton<GameServerData>.Instance.gsLoginData.isLogin());
            Assert.True(Singleton<GameTempData>.Instance.isShowGuide);
        }
    }

    [Fact]
    public void PauseReportsTheSessionLengthAndQuitIsAllowed()
    {
        using var g = Game.LoggedIn();
        var app = UnityEngine.Object.FindObjectOfType<AppSta>();
        app.startTime -= TimeSpan.FromMinutes(10).Ticks;   // ten minutes played
        g.Log.Clear();
        g.Do("focus false");
        Assert.True(Singleton<AppStaData>.Instance.isPause);
        Assert.Matches("app duration 60[01]", g.Log.ToString());
        g.Do("focus true");
        Assert.False(Singleton<AppStaData>.Instance.isPause);
        g.Log.Clear();
        g.Do("focus false");   // under 5 s played since coming back: not reported
        Assert.DoesNotContain("app duration", g.Log.ToString());
        Assert.True(EngineLoop.Quit());
        Assert.Contains("OnApplicationQuit", g.Log.ToString());
    }
}
