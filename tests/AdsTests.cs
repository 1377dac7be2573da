// Issue "Ads, SDK bridges and analytics": the rewarded-ad pipeline, banner and info-flow ads, the
// prefab ad helpers, the iOS ad slots, the Android and iOS bridges, TalkingData, ReYun and the log server.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using AnyThinkAds.Api;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Each test drives a fresh game through the harness and checks both the game's own state and the
/// lines the SDK bridges wrote to the log, so a changed log format breaks these assertions as
/// surely as changed logic.
/// </summary>
public class AdsTests
{
    /// <summary>
    /// Walks the day's task list by index and returns the first task whose sub type is TST_AD;
    /// First throws when the day holds no such task, which fails every test that calls it.
    /// </summary>
    static GameTaskVarItem AdTask()
    {
        var days = GameTaskVarManager.Instance().getTaskDaySystem();
        return Enumerable.Range(0, days.size()).Select(days.getItemOfIndex).First(t => t.getDictItem().task_sub_type == TaskSubType.TST_AD);
    }

    /// <summary>
    /// Logs a guest in and waits until a rewarded video is loaded, so that a tap on an ad button
    /// reaches the ad SDK instead of the not-prepared tip.
    /// </summary>
    static Game ReadyToWatch()
    {
        var g = Game.LoggedIn();
        g.Until(() => AndroidGameManager.canShowVideo(false));
        return g;
    }

    [Fact]
    public void RewardedAdPaysTheQuickPanelCountsTheViewAndPaysTheAdTime()
    {
        using var g = ReadyToWatch();
        // The expected coin below is exact only while nothing else adds coin during the video.
        GzDebug.FLAG_RUN_COLUMN_PRODUCE = false;   // the board's production off: only the ad-time bonus moves the coins
        var quick = Singleton<QuickVarData>.Instance;
        int lv = quick.quickLv;
        var coin = CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Coin);
        g.Do("UI_Quick.btn_adGetLogic");
        Assert.True(g.Logged("[AnyThink] rewarded video shown: ad_unit_2"));
        System.Threading.Thread.Sleep(1100);   // the phone's clock runs while the video plays
        // Both counters are awaited together because the reward is paid only after the video
        // closes, not when it is shown.
        g.Until(() => Singleton<GameADCount>.Instance.allADCount == 1 && quick.quickLv == lv + 1);

        // The expected coin is the old coin plus the per-second produce times the ad time, done in
        // StringMath because currency values are strings: 5 a second over an ad time of 3 adds 15.
        int adTime = GameAD.rewardParam.getADAllTime();
        Assert.InRange(adTime, 1, 10);
        var perSec = ColumnManager.Instance().getCurColumnSystem().getCurProduceOfSecOfMinOne();
        Assert.Equal(StringMath.Add(coin, StringMath.Mult(perSec, adTime.ToString())), CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Coin));
        Assert.Equal(1, AdTask().task_cur_progress);
        // The quick slot's cooldown starts with the reward, so a second tap right away is refused.
        Assert.False(LookAdCDTimeSystem.GetInstance().GetLookAdCDTimeItemOfTyoe(AD_ShowType.AD_T_QUICK).IsAdCDTimeOver());
        // The charge request and the charge success must both carry the same order id that
        // getAD_OnlyID returns.
        string order = ABS_SYRODOR_TK.getAD_OnlyID();
        Assert.True(g.Logged("[TalkingData] charge request " + order + " item AD_T_QUICK") && g.Logged("[TalkingData] charge success " + order));
        g.Until(() => AndroidGameManager.canShowVideo(false));   // the closed video's placement loads again
        var user = g.User();
        Assert.Equal(1, (int)user["Day"]["AdCount"]);                  // 1401
        Assert.Equal("0", (string)user["AdTransId"]);                  // 1406
    }

    [Fact]
    public void AdInsideItsCooldownPastTheDailyCapOrNotLoadedGivesItsTipAndNoVideo()
    {
        using (var g = ReadyToWatch())
        {
            // A first video is watched and its placement reloaded, so the second tap fails only on
            // the cooldown and not on loading.
            g.Do("UI_Quick.btn_adGetLogic");
            g.Until(() => Singleton<GameADCount>.Instance.allADCount == 1);
            g.Until(() => AndroidGameManager.canShowVideo(false));
            g.Do("UI_Quick.btn_adGetLogic");
            Assert.Contains(Tips(), t => t.StartsWith("广告冷却还剩") && t.EndsWith("s,请稍后重试"));
            // Setting the counter to the daily cap through the debug line makes the next tap fail
            // on the cap instead of on the cooldown.
            g.Do("GameADCount.allADCount " + GameConfig.GetOneDayMaxShowRewardCount());
            g.Do("UI_Quick.btn_adGetLogic");
            Assert.Contains(Singleton<GameWord>.Instance.AD_COUNT_OUT, Tips());
            // After three seconds the SDK has still shown only the first video, so neither refused
            // tap reached it.
            g.Seconds(3);
            Assert.Equal(1, g.LogCount("[AnyThink] rewarded video shown"));
        }
        // the untargeted video fails to load at the ad SDK's start
        using (var g = new Game(beforeStart: () => ATRewardedVideo.failNextLoad = true))
        {
            // The login screen and the examine step must both be done before the guest login is
            // tapped.
            g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
            g.Do("UI_Login.btnLogic_LoginTourist");
            g.UntilLoaded();
            g.Seconds(1);
            g.Do("UI_Quick.btn_adGetLogic");
            Assert.Contains(Singleton<GameWord>.Instance.AD_NOT_PREPARE, Tips());
            Assert.False(g.Logged("[AnyThink] rewarded video shown"));
            // The run with the failed load must also have logged ReYun's event_3.
            Assert.True(g.Logged("[ReYun] event event_3"));
        }
    }

    [Fact]
    public void BannerShowsOnceClosesReloadsAndReloadsAfterAFailure()
    {
        using var g = new Game();
        // A banner can only be shown once it has loaded.
        g.Until(() => AndroidGameManager.IsCanShowBanner());
        g.Do("AndroidGameManager.ShowBanner");
        g.Do("AndroidGameManager.ShowBanner");   // already shown: not shown twice
        Assert.Equal(1, g.LogCount("[AnyThink] banner shown at bottom: ad_unit_4"));
        // Closing the banner makes it load again, so it can be shown a second time.
        g.Do("AndroidGameManager.closeBannerAd");
        g.Until(() => AndroidGameManager.IsCanShowBanner());
        g.Do("AndroidGameManager.ShowBanner");
        Assert.Equal(2, g.LogCount("banner shown"));
        // The SDK's close callback is invoked directly: the banner cannot be shown at once and is
        // loaded again within two frames.
        AndroidGameManager.bannercallBack.onAdClose("ad_unit_4");   // the user closed it: cleaned and loaded again
        Assert.False(AndroidGameManager.IsCanShowBanner());
        g.Frames(2);
        Assert.True(AndroidGameManager.IsCanShowBanner());
        // A load failure follows the same path as a close: not showable, then reloaded within two
        // frames.
        AndroidGameManager.bannercallBack.onAdLoadFail("ad_unit_4", "-1", "no fill");
        Assert.False(AndroidGameManager.IsCanShowBanner());
        g.Frames(2);
        Assert.True(AndroidGameManager.IsCanShowBanner());
    }

    [Fact]
    public void InfoFlowAdAsksTheJavaSideForItsHeightAndScreenAndCloses()
    {
        using var g = new Game();
        g.Do("AD_CSJ.ShowExpressBannerAd");
        g.Do("AD_CSJ.destroyExpressBannerAD");
        // The Java call takes the ad height 600 first, then the screen height, then the screen
        // width, in that order.
        Assert.True(g.Logged("UnityPlayerActivity.OpenInfoAdOfCSJ(600, " + Screen.height + ", " + Screen.width + ")"));
        Assert.True(g.Logged("UnityPlayerActivity.CloseInfoAdOfCSJ()"));
    }

    [Fact]
    public void AutoLookADCountsDownOnItsTextAndFiresOnceUntilShownAgain()
    {
        using var g = new Game();
        var auto = EngineLoop.SceneObject("auto_ad", typeof(AutoLookAD)).GetComponent<AutoLookAD>();
        int fired = 0;
        // With maxTime 3 the text shows the whole seconds left: after 1.2 s it reads (1) and after
        // 2.2 s it reads (0).
        auto.maxTime = 3;
        auto.defaultTxt = "跳过";
        auto.eventLogic.AddListener(() => fired++);
        g.Seconds(1.2f);
        Assert.Equal("跳过(1)", auto.txt.text);
        Assert.Equal(0, fired);
        g.Seconds(1);
        Assert.Equal("跳过(0)", auto.txt.text);
        // Once fired, the countdown does not fire again however long it keeps running.
        g.Seconds(3);                      // past its time: not fired again
        Assert.Equal(1, fired);
        auto.gameObject.SetActive(false);
        // Disabling and enabling the object resets time to 0, and the new countdown fires again
        // within 2.5 s.
        auto.gameObject.SetActive(true);   // shown again: counts from the start
        Assert.Equal(0, auto.time);
        g.Seconds(2.5f);
        Assert.Equal(2, fired);
    }

    [Fact]
    public void AdButtonHidesItsNoAdChild()
    {
        using var g = new Game();
        // Adding AD_Button to a button is enough to hide its btn_no_ad child.
        var button = EngineLoop.SceneObject("btn_ad", typeof(UnityEngine.UI.Button), typeof(AD_Button));
        Assert.False(button.transform.Find("btn_no_ad").gameObject.activeSelf);
    }

    [Fact]
    public void IosRewardSlotLoadsReloadsAfterAnErrorAndShowsOnce()
    {
        using var g = new Game();
        var ads = MaoMaoAD_Manager.Instance();
        var slot = ads.getAD_StaItemOfKey("YOUR_CSJ_REWARD_AD_ID");
        // The static updater loads nothing off iOS, so the slot stays S_NO_LOAD until the
        // manager's own update runs.
        AD_Update_Logic.updateLogic();               // not on iOS: nothing loads
        Assert.Equal(AD_STA.S_NO_LOAD, slot.ad_sta);
        g.Do("MaoMaoAD_Manager.updateLogic");
        Assert.Equal(AD_STA.S_LOADING, slot.ad_sta);
        // The simulated iOS error callback names the slot by its id, and an errored slot gives
        // nothing to show.
        g.Do("AD_IOS_SYRODOR.RewardAdLoadError YOUR_CSJ_REWARD_AD_ID");
        Assert.Equal(AD_STA.S_LOADERROR, slot.ad_sta);
        Assert.Null(ads.showRewardAD());
        // An errored slot is retried on the next update, just like a slot that never loaded.
        g.Do("MaoMaoAD_Manager.updateLogic");
        Assert.Equal(AD_STA.S_LOADING, slot.ad_sta);
        g.Do("AD_IOS_SYRODOR.RewardAdLoaded other_slot");   // a slot the game does not hold: ignored
        g.Do("AD_IOS_SYRODOR.RewardAdLoaded YOUR_CSJ_REWARD_AD_ID");
        // Showing returns the loaded slot and records it as AD_CSJ.curShowRewardAD.
        Assert.Same(slot, ads.showRewardAD());
        Assert.Same(slot, AD_CSJ.curShowRewardAD);
        // Showing resets the slot to S_NO_LOAD, so a second show at once returns null.
        Assert.Null(ads.showRewardAD());             // shown: loads again on the next update
        Assert.Equal(AD_STA.S_NO_LOAD, slot.ad_sta);
    }

    [Fact]
    public void AndroidCallbacksRunTheGameHandlers()
    {
        using var g = new Game();
        g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
        // Install data with no invite code stores "-1" as the referrer.
        g.Do("AndroidGameManager.OpenInstallCallBack not-install-data");   // no code in it: nobody invited
        Assert.Equal("-1", GzSave.LoadDataOfJson(GameConstant.JS_ADD_REFERRER));
        int records = Singleton<AD_To_Server_Manager>.Instance.noLookList.Count;
        // A closed video adds one record to the manager's noLookList.
        g.Do("AndroidGameManager.CloseVideoLogic");
        Assert.Equal(records + 1, Singleton<AD_To_Server_Manager>.Instance.noLookList.Count);
        // A share image that does not exist must log the failure of the print-share callback.
        g.Do("AndroidGameManager.ShareImg " + Path.Combine(g.DataDir, "none.png") + " true");
        Assert.True(g.Logged("callbackOfPrintShareImg failed"));
        g.Do("GzAndroid.DebugLog sent");
        Assert.True(g.Logged("[android] sent"));
    }

    [Fact]
    public void IosCallbacksKeepTheIdfaAndLogInWithTheWeChatCode()
    {
        using var g = new Game();
        g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
        // The IDFA handed over by the iOS callback is kept and returned by SYRODOR_Drive.getIDFA.
        g.Do("GzIOSCallBack.IOS_CallBackOfIDFA idfa-1");
        Assert.Equal("idfa-1", SYRODOR_Drive.getIDFA());
        // An empty code gives the failed-login tip and logs nobody in.
        g.Do("GzIOSCallBack.IOS_CallBack \"\"");          // no code: the WeChat login failed
        Assert.Contains("微信登录失败", Tips());
        // A non-empty code logs in, and that code is kept in the login data.
        g.Do("GzIOSCallBack.IOS_CallBack wx_ios");
        g.UntilLoaded();
        Assert.Equal("wx_ios", Singleton<GameServerData>.Instance.gsLoginData.GetWxCode());
    }

    [Fact]
    public void TalkingDataAndReYunHearTheStartTheLoginAndTheEvents()
    {
        using var g = Game.LoggedIn();
        string user = Singleton<GameServerData>.Instance.gsLoginData.userId;
        Assert.True(g.Logged("[TalkingData] start app " + GzTK.TK_KEY + " channel unity"));
        Assert.True(g.Logged("[TalkingData] account " + SystemInfo.deviceUniqueIdentifier));
        Assert.True(g.Logged("[ReYun] init " + SYRODOR_ReYun.appKey + " channel unity"));
        Assert.True(g.Logged("[ReYun] register " + user) && g.Logged("[ReYun] login " + user));
        Assert.True(g.Logged("[ReYun] event event_1") && g.Logged("[ReYun] event event_2"));
        // With a null value the event's key is also used as its value.
        ABS_SYRODOR_TK.TKEventOfValue("TK_CHECK", null);    // no value: the key stands for it
        Assert.True(g.Logged("[TalkingData] event TK_CHECK {TK_CHECK=TK_CHECK}"));
        int events = g.LogCount("[ReYun] event event_");
        // Tier id 11 logs event_9, while id 5 logs nothing, so the event count grows by exactly
        // one.
        SYRODOR_ReYun.SetPickup(new CashDictItem { id = 11 });
        SYRODOR_ReYun.SetPickup(new CashDictItem { id = 5 });  // a tier with no event
        Assert.Equal(events + 1, g.LogCount("[ReYun] event event_"));
        Assert.True(g.Logged("[ReYun] event event_9"));
    }

    [Fact]
    public void LogServerGetsSignedRegisterLoginAndAdEvents()
    {
        using var g = ReadyToWatch();
        g.Do("UI_Quick.btn_adGetLogic");
        g.Until(() => Singleton<GameADCount>.Instance.allADCount == 1);
        g.Do("HZ_Logic.sendLogin false");
        // Each log line is tab-separated with a JSON object as its last field, which Events parses
        // for "action".
        var lines = File.ReadAllLines(Path.Combine(g.DataDir, "applog.log"));
        Assert.All(lines, l => Assert.Contains("\tgameid=1025\tsignature=ok\t", l));
        // Joins the "action" values of every line with the given event, in file order; a line with
        // no action gives "-".
        string Events(string e) => string.Join(" ", lines.Where(l => l.Contains("\tevent=" + e + "\t")).Select(l => JsonNode.Parse(l.Split('\t').Last())["action"]?.ToString() ?? "-"));
        Assert.Equal("-", Events("1"));
        Assert.Equal("1 2", Events("2"));
        // Event 4's actions are sorted before comparing, since the test does not depend on the
        // order they were written in.
        Assert.Equal("1 2 3", string.Join(" ", Events("4").Split(' ').OrderBy(a => a)));
        var hz = Singleton<HZ_Logic>.Instance;
        // An empty eventParam is left out of the path, so it starts at accountID.
        hz.eventParam = "";       // an empty key is left out of the path
        hz.accountID = "7";
        hz.data = "{}";
        g.Do("HZ_Logic.testGetPath true");
        Assert.True(g.Logged(HZ_Logic.DefaultPath + "accountID=7&gameid=1025&data="));
    }
}
