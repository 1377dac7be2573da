// Issue "Menus": the screens opened from the main board and their jobs (research, speed-up, turntable,
// tasks, ranks, match, score shop, handbook, lucky box, settings, diamond popup, click sound).
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// Logged in as a guest, the newbie guide skipped: the normal main board.
    static Game Board()
    {
        var g = Game.LoggedIn();
        for (int i = 0; i < 6 && UIManager.Instance.uiGuide != null; i++) g.Do("UI_Guide.btn_close_all_Guide");
        return g;
    }

    static UIManager UI => UIManager.Instance;
    static ABS_UI Top => UI.getLastUI();
    static string UserId => Singleton<GameServerData>.Instance.gsLoginData.userId;
    static int Diamonds => CurrencySystem.Instance().getDiamondValue();
    static string Coin => CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Coin);
    static string Tip() => Singleton<UI_Tips>.Instance.lst.Count == 0 ? null : Singleton<UI_Tips>.Instance.lst.Last().txt.text;
    static TurnVarData Turn => Singleton<TurnVarData>.Instance;
    static GameTaskVarItem Task(int id) => GameTaskVarManager.Instance().getTaskDaySystem().getItemOfKey(id);

    /// What the server stand-in keeps for this user (its data file, written after each request).
    static JsonNode Kept(Game g) => JsonNode.Parse(File.ReadAllText(Path.Combine(g.DataDir, "server.json")))["Users"][UserId];

    /// A request to the server stand-in as another phone or the server's own day before would send it.
    static string Post(Game g, string path, string userId = null)
    {
        using var http = new HttpClient();
        var req = new HttpRequestMessage(HttpMethod.Post, g.Server.BaseUrl + "/hamsterandroid/" + path);
        if (userId != null) req.Headers.Add("userId", userId);
        return http.Send(req).Content.ReadAsStringAsync().Result;
    }

    /// The server's picks (turntable rows) in the given order.
    sealed class Picks : System.Random
    {
        readonly int[] seq; int i;
        public Picks(params int[] seq) { this.seq = seq; }
        public override int Next(int max) => seq[i++ % seq.Length] % max;
    }

    /// Until every request the game queued has been answered and handled.
    static void Settle(Game g)
    {
        var net = Singleton<NetManager>.Instance.netManagertLogic;
        g.Until(() => net.needSend.Count == 0 && net.curSendProtocol == null && net.handleList.Count == 0);
    }

    static void ReachLevel10() { for (int lv = 2; lv <= 10; lv++) Singleton<GameLogic>.Instance.newLvLogic(lv - 1, lv, lv); }

    [Fact]
    public void MainBoardButtonsOpenTheirScreensWithTheirData()
    {
        using var g = Board();
        var jobs = new (string line, Type ui, Func<string> shown, string expected)[]
        {
            ("UI_ColumnFunction.btnMidFun0", typeof(UI_WinPhone), null, null),
            ("UI_ColumnFunction.btnMidFun1", typeof(UI_Match), null, null),
            ("UI_ColumnFunction.btnMidFun2", typeof(UI_ThousandFunds), null, null),
            ("UI_ColumnFunction.btnMidFun3", typeof(UI_Setting), () => UI.uiSetting.text_id.text, "ID:" + UserId),
            ("UI_ColumnFunction.btnBottomFun0", typeof(UI_ShareAdMoney), null, null),
            ("UI_ColumnFunction.btnBottomFun1", typeof(UI_Share_Red), null, null),
            ("UI_ColumnFunction.btnBottomFun2", typeof(UI_ResearchShop), () => UI.uiResearchShop.uiItemList[4].title_text.text, "幸运合体 Lv.0"),
            ("UI_ColumnFunction.btnBottomFun3", typeof(UI_Shop), null, null),
            ("UI_ColumnRightButtons.btnLogic_turnLogic", typeof(UI_Turntable), () => UI.uiTurntable.txt_turn_count.text, "5次"),
            ("UI_ColumnRightButtons.btnLogic_QuickLogic", typeof(UI_Quick), () => UI.uiQuick.txt_buff_value.text.Contains("100%").ToString(), "True"),
            ("UI_ColumnRightButtons.btnLogic_TaskLogic", typeof(UI_Task), () => UI.uiTask.ui_taskItemList[0].txt_task_title.text, "每日登录"),
            ("UI_ColumnRightButtons.btnLogic_HandbookLogic", typeof(UI_Handbook), () => UI.uiHandbook.slider_num.text, "2.63%"),
            ("UI_ColumnRightButtons.btnLogic_OpenBox", typeof(UI_OpenBoxReward), () => UI.uiOpenBoxReward.txt_get_value.text, "当前剩余次数3/3"),
            ("UI_ColumnRightButtons.btnLogic_showDefaultRank", typeof(UI_Rank), () => UI.uiRank.uiList[0].playname.text, "玩家" + UserId),
            ("UI_ColumnRightButtons.btnLogic_showMatchRank", typeof(UI_Rank), () => UI.uiRank.txt_curPage.text, "1/0"),
            ("UI_Top.btn_pick_up_cash", typeof(UI_PickUpCash), null, null),
            ("UI_Top.btn_open_detail_panel", typeof(UI_ShareAdMoneyDetail), null, null),
        };
        foreach (var (line, ui, shown, expected) in jobs)
        {
            g.Do(line);
            Assert.True(Top.GetType() == ui && Top.isShow(), line + " opened " + Top.GetType().Name);
            if (shown != null) Assert.Equal(expected, shown());
            g.Do("UI_Sub_Back_Btn.btn_BackUI");
            Assert.Single(UI.uiList);
        }
        g.Do("UI_Top.btn_open_diamond");   // a popup beside the stack
        Assert.True(UI.uiDiamond.isShow());
        Assert.Single(UI.uiList);
        // the screen on top opened again is not stacked twice
        g.Do("UI_ColumnRightButtons.btnLogic_turnLogic");
        g.Do("UI_ColumnRightButtons.btnLogic_turnLogic");
        Assert.Equal(2, UI.uiList.Count);
    }

    [Fact]
    public void BackClosesTheTopScreenAndShowsTheOneBelowAgain()
    {
        using var g = Board();
        g.Do("UI_ColumnRightButtons.btnLogic_TaskLogic");
        g.Do("UI_TaskItem#1.btn_click");   // the unfinished turntable task: go to the turntable
        Assert.IsType<UI_Turntable>(Top);
        Assert.False(UI.uiTask.isShow());
        UI.uiTurntable.lockUI();           // a spin locks the back button
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        Assert.IsType<UI_Turntable>(Top);
        UI.uiTurntable.unlockUI();
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        Assert.True(Top == UI.uiTask && UI.uiTask.isShow() && !UI.uiTurntable.isShow());
        g.Do("UI_Sub_Back_Btn.btn_BackMain");
        Assert.Single(UI.uiList);
        Assert.True(UI.uiColumnFunction.mainNode.activeSelf);
        Assert.False(UI.uiSubBackBtn.isShow());
    }

    [Fact]
    public void ResearchWithDiamondsLevelsUpChargesAndRefreshesTheRows()
    {
        using var g = Board();
        g.Do("UI_ColumnFunction.btnBottomFun2");
        g.Do("UI_ResearchShop.changeTableType");   // the battle tab: attack training is row 0
        var row = UI.uiResearchShop.uiItemList[0];
        Assert.True(row.gameObject.activeSelf);
        Assert.False(UI.uiResearchShop.uiItemList[4].gameObject.activeSelf);
        for (int lv = 1; lv <= 4; lv++) g.Do("UI_ResearchShopItem#0.btn_buyLogic");   // 10+20+30+40 diamonds
        Settle(g);
        Assert.Equal(4, Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_ATTACK));
        Assert.Equal("攻击训练 Lv.4", row.title_text.text);
        Assert.Equal(0, Diamonds);
        Assert.Equal(4, (int)Kept(g)["Research"][0]);
        Assert.Equal(0, (int)Kept(g)["Diamond"]);
        g.Do("UI_ResearchShopItem#1.btn_buyLogic");   // short of diamonds
        Assert.Equal(Singleton<GameWord>.Instance.DIAMOND_NO_ENOUGH, Tip());
        Assert.Equal(0, Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_BLOOD));
        // level 5 opens after stage 1-3: the row says so and a tap does nothing
        Assert.True(row.btn_gray.activeSelf && !row.btn_up.activeSelf);
        Assert.Equal("通关1-3后解锁", row.txt_btn_gray.text);
        CurrencySystem.Instance().addValueOfIgnoreCurrencyType(CurrencyType.Diamonds, "500");
        g.Do("UI_ResearchShopItem#0.btn_buyLogic");
        Assert.Equal(500, Diamonds);
        Assert.Equal(4, Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_ATTACK));
    }

    [Fact]
    public void CoinResearchLevelsUpByAnAdForFree()
    {
        using var g = Board();
        g.Do("UI_ColumnFunction.btnBottomFun2");
        var row = UI.uiResearchShop.uiItemList[4];
        Assert.True(row.btn_ad.activeSelf && !row.btn_up.activeSelf);
        g.Do("UI_ResearchShopItem#4.btn_adLogic");
        g.Until(() => Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_LUCK_COMBO) == 1);
        Settle(g);
        Assert.Equal("幸运合体 提升至lv.1级", Tip());
        Assert.Equal("幸运合体 Lv.1", row.title_text.text);
        Assert.Equal(100, Diamonds);
        Assert.Equal(1, (int)Kept(g)["Research"][4]);
        Assert.Equal(100, (int)Kept(g)["Diamond"]);
        // a reward of another kind reaching the research screen is not a research level
        UI.uiResearchShop.adReward(AD_Param.GetADParam(AD_ShowType.AD_T_QUICK, 4));
        Assert.Equal(1, Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_LUCK_COMBO));
    }

    [Fact]
    public void RandomResearchByAdUpToFiveADay()
    {
        using var g = Board();
        g.Do("UI_ColumnFunction.btnBottomFun2");
        var levels = Singleton<BattleResearchVarData>.Instance.varLv;
        for (int n = 1; n <= 5; n++)
        {
            g.Do("UI_ResearchShop.lookVideo");
            g.Until(() => levels.Sum() == n);
            Settle(g);
            g.Seconds(10);   // the ad's cooldown
            Assert.Equal(n + "/5", UI.uiResearchShop.lookVideoNumTx.text);
        }
        Assert.Equal(5, (int)Kept(g)["Research"].AsArray().Sum(x => (int)x));
        Assert.Equal(100, (int)Kept(g)["Diamond"]);
        Assert.Equal(5, (int)Kept(g)["Day"]["DataMap"][((int)CountType.CT_AD_UP_RESEARCH).ToString()]);
        g.Do("UI_ResearchShop.lookVideo");
        Assert.Equal("已超当日最大次数", Tip());
        Assert.Equal(5, levels.Sum());
    }

    [Fact]
    public void SpeedUpMultipliesProductionAndShowsTheTimeLeft()
    {
        using var g = Board();
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");   // a level-1 animal produces 5 coins a tick
        g.Do("UI_ColumnRightButtons.btnLogic_QuickLogic");
        g.Do("UI_Quick.btn_defaultGetLogic");
        var quick = Singleton<QuickVarData>.Instance;
        Assert.Equal(1, quick.quickLv);
        Assert.Contains(UI.uiColumnFunction.rightButtons.txt_quick.text, new[] { "01:00:00", "00:59:59" });
        Assert.Contains("150%", UI.uiQuick.txt_buff_value.text);
        string before = Coin;
        g.Until(() => Coin != before, 10);
        Assert.Equal("7", StringMath.Sub(Coin, before));   // 5 x 150%, rounded down
        g.Do("UI_Quick.btn_diamondGet");   // 100 diamonds: one hour more, level 2
        Assert.Equal(0, Diamonds);
        Assert.Equal(2, quick.quickLv);
        Assert.True(quick.surplusQuickTime > 7100);
        g.Do("UI_Quick.btn_diamondGet");   // no diamonds left
        Assert.Equal("钻石不足", Tip());
        Assert.Equal(2, quick.quickLv);
        g.Do("UI_Quick.btn_adGetLogic");
        g.Until(() => quick.quickLv == 3);
        Settle(g);
        var kept = Kept(g);
        Assert.Equal(3, (int)kept["QuickMultiple"]);
        Assert.Equal(0, (int)kept["Diamond"]);
        Assert.InRange((long)kept["QuickExpireMs"] - (long)kept["LastActiveMs"], 3 * 3600_000L - 60_000, 3 * 3600_000L);
    }

    static void Spin(Game g)
    {
        if (UI.uiTurntable.turnReward.gameObject.activeSelf) g.Do("UI_TurnReward.btn_okLogic");
        g.Do("UI_Turntable.btnGoLogic");
        g.Until(() => UI.uiTurntable.turnReward.gameObject.activeSelf, 40);
    }

    [Fact]
    public void TurntableStopsOnTheServersSectorAndPaysThePrize()
    {
        using var g = Board();
        g.Server.Random = new Picks(0, 1, 3, 6);   // coin (small), 10 diamonds, next x2, an animal
        g.Do("UI_ColumnRightButtons.btnLogic_turnLogic");
        Spin(g);
        var wheel = UI.uiTurntable;
        Assert.Equal(0f, wheel.final_angle);
        Assert.Equal(0f, ((wheel.turnGO.transform.localEulerAngles.z % 360f) + 540f) % 360f - 180f, 1);
        Assert.Equal("8300", Coin);
        Assert.Equal("300", wheel.turnReward.txt_reward_currency_value.text);
        Assert.Equal("4次", wheel.txt_turn_count.text);
        g.Do("UI_TurnReward.btn_okLogic");
        Spin(g);
        Assert.Equal(45f, wheel.final_angle);
        Assert.Equal(110, Diamonds);
        Spin(g);   // a multiplier costs no spin
        Assert.Equal(3, Turn.default_turn_count);
        Assert.Equal("下次奖励翻<color=#ff0000> 2</color> 倍", wheel.turnReward.txt_ad_multiple.text);
        g.Do("UI_TurnReward.btn_okLogic");
        Spin(g);
        Assert.True(wheel.turnReward.reward_ani_node.activeSelf);
        var board = ColumnManager.Instance().getDefaultStageColumnSystem();
        Assert.Equal(1, Enumerable.Range(0, 12).Count(i => board.getColumnItemOfIndex(i).hasAnimal()));
        var kept = Kept(g);
        Assert.Equal(2, (int)kept["TurnCount"]);
        Assert.Equal(110, (int)kept["Diamond"]);
        Assert.Equal("8300", (string)kept["Coin"]);
        g.Do("UI_TurnReward.btn_okLogic");
        for (int i = 0; i < 2; i++) Spin(g);
        Assert.Equal(0, Turn.default_turn_count);
        g.Do("UI_TurnReward.btn_okLogic");
        g.Do("UI_Turntable.btnGoLogic");   // no spins left: the tip and the offer of more
        Assert.Equal("转盘次数已用完", Tip());
        Assert.True(wheel.ui_add_count_msg.activeSelf);
    }

    [Fact]
    public void MatchTurntablePaysScoreForEachBigStagePassed()
    {
        using var g = Again(Board(), "matchactivity/updateusermatchactivity?progress=201");   // today's match at 2-1
        g.Server.Random = new Picks(7);   // 100 score
        ReachLevel10();
        g.Do("UI_ColumnFunction.btnMidFun1");
        g.Do("UI_Match.btnInMatch");
        g.Do("UI_ColumnRightButtons.btnLogic_turnLogic");
        Assert.Equal("1次", UI.uiTurntable.txt_turn_count.text);
        Spin(g);
        Assert.Equal(100, CurrencySystem.Instance().getCurrencyValueOfInt(CurrencyType.Score));
        Assert.Equal("0次", UI.uiTurntable.txt_turn_count.text);
        Settle(g);
        Assert.Equal(100, (int)Kept(g)["Score"]);
        g.Do("UI_TurnReward.btn_okLogic");
        g.Do("UI_Turntable.btnGoLogic");   // none left: a tip, no offer of more in a match
        Assert.Equal("转盘次数已用完", Tip());
        Assert.False(UI.uiTurntable.ui_add_count_msg.activeSelf);
    }

    [Fact]
    public void AdsAddFiveSpinsUpToFiveTimesADay()
    {
        using var g = Board();
        g.Do("UI_ColumnRightButtons.btnLogic_turnLogic");
        var wheel = UI.uiTurntable;
        g.Do("UI_Turntable.btn_addLogic");
        Assert.True(wheel.ui_add_count_msg.activeSelf);
        g.Do("UI_Turntable.btn_add_count_ui_close");
        Assert.False(wheel.ui_add_count_msg.activeSelf);
        for (int n = 1; n <= 5; n++)
        {
            g.Do("UI_Turntable.btn_addLogic");
            g.Do("UI_Turntable.btn_add_count_ui_ok");
            g.Until(() => Turn.default_turn_count == 5 + 5 * n);
            Assert.False(wheel.ui_add_count_msg.activeSelf);
            Settle(g);
            g.Seconds(10);   // the ad's cooldown
        }
        Assert.Equal("30次", wheel.txt_turn_count.text);
        var kept = Kept(g);
        Assert.Equal(30, (int)kept["TurnCount"]);
        Assert.Equal(5, (int)kept["Day"]["DataMap"][((int)CountType.CT_AD_ADD_TURN).ToString()]);
        g.Do("UI_Turntable.btn_addLogic");   // all five used today
        Assert.Equal("广告增加转盘次数已用完,请明日再试", Tip());
        Assert.False(wheel.ui_add_count_msg.activeSelf);
    }

    [Fact]
    public void TurnRewardAdDoublesTheNextPrizeAndShareOpensTheShareScreen()
    {
        using var g = Board();
        g.Server.Random = new Picks(3, 1, 3, 1, 6);   // x2, 10 diamonds, x2, 10 diamonds, an animal
        g.Do("UI_ColumnRightButtons.btnLogic_turnLogic");
        Spin(g);
        g.Do("UI_TurnReward.btn_okLogic");   // the multiplier declined: the next prize is plain
        Assert.False(UI.uiTurntable.turnReward.gameObject.activeSelf);
        Spin(g);
        Assert.Equal(110, Diamonds);
        Spin(g);
        g.Do("UI_TurnReward.btn_adLogic");   // the multiplier taken with an ad
        g.Until(() => Turn.cur_turn_buff_count == 2);
        Spin(g);
        Assert.Equal("20", UI.uiTurntable.turnReward.txt_reward_currency_value.text);
        Assert.Equal(130, Diamonds);
        Assert.Equal(1, Turn.cur_turn_buff_count);
        Settle(g);
        Assert.Equal(130, (int)Kept(g)["Diamond"]);
        Spin(g);
        g.Do("UI_TurnReward.btn_shareLogic");
        Assert.IsType<UI_Share_Friend>(Top);
        Assert.False(UI.uiTurntable.turnReward.gameObject.activeSelf);
    }

    [Fact]
    public void FinishedTaskPaysItsRewardAndUnfinishedOneLeadsToItsScreen()
    {
        using var g = Board();
        g.Do("UI_ColumnRightButtons.btnLogic_TaskLogic");
        var task = UI.uiTask;
        Assert.Equal("每日登录", task.ui_taskItemList[0].txt_task_title.text);
        g.Do("UI_TaskItem#0.btn_click");
        Assert.Equal(110, Diamonds);
        Assert.True(task.ui_reward_node.activeSelf);
        Assert.Equal("10", task.txt_reward_value.text);
        Assert.Equal("15", task.txt_active_value.text);
        Assert.Equal("每日登录", task.ui_taskItemList[8].txt_task_title.text);   // claimed ones go last
        Assert.True(task.ui_taskItemList[8].txt_getOver.activeSelf);
        g.Do("UI_Task.btn_closeReward");
        Assert.False(task.ui_reward_node.activeSelf);
        g.Do("UI_TaskItem#8.btn_click");   // claimed already: nothing more
        Assert.Equal(110, Diamonds);
        Settle(g);
        var kept = Kept(g);
        Assert.Equal(110, (int)kept["Diamond"]);
        Assert.Equal(15, (int)kept["Day"]["Active"]);
        Assert.Equal(9, (int)kept["Day"]["TasksReceived"][0]);
        Assert.Equal("转动转盘", task.ui_taskItemList[0].txt_task_title.text);
        g.Do("UI_TaskItem#0.btn_click");
        Assert.IsType<UI_Turntable>(Top);
    }

    [Fact]
    public void GameEventsReportTaskProgressToTheServer()
    {
        using var g = Board();
        Assert.True(Task(9).isComplete());   // the day's login
        Assert.True(RedDotVatSystem.GetInstance().getItemOfRedDotKey(5).isShowRedDot());
        g.Do("UI_ColumnFunction.btnBottomFun2");
        g.Do("UI_ResearchShopItem#0.btn_buyLogic");
        Assert.True(Task(3).isComplete() && Task(7).isComplete());   // a research level, diamonds spent
        g.Do("UI_ResearchShopItem#0.btn_buyLogic");   // both full: not reported again
        Assert.Equal(1, Task(3).task_cur_progress);
        Settle(g);
        var progress = Kept(g)["Day"]["TaskProgress"];
        Assert.Equal(1, (int)progress["9"]);
        Assert.Equal(1, (int)progress["3"]);
        Assert.Equal(1, (int)progress["7"]);
    }

    [Fact]
    public void ActivityChestsPayDiamondsOnceDoubledByAnAd()
    {
        using var g = Board();
        g.Do("UI_ColumnRightButtons.btnLogic_TaskLogic");
        var task = UI.uiTask;
        g.Do("UI_Task.btn_GetActiveReward0");   // no activity yet
        Assert.Equal("活跃度不足,完成任务获得活跃度", Tip());
        Assert.False(task.ui_doubleGetActiveReward.activeSelf);
        g.Do("UI_TaskItem#0.btn_click");   // login +10
        g.Do("UI_TaskItem#2.btn_click");   // to the research screen
        g.Do("UI_ResearchShopItem#0.btn_buyLogic");   // -10
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        g.Do("UI_TaskItem#0.btn_click");   // research +10
        g.Do("UI_TaskItem#0.btn_click");   // diamonds spent (coins)
        Assert.Equal("45", task.txt_active_value.text);
        Assert.True(task.img_CanGet[0].activeSelf);
        g.Do("UI_Task.btn_GetActiveReward0");
        Assert.True(task.ui_doubleGetActiveReward.activeSelf);
        g.Do("UI_Task.btn_defaultGetActiveReward");
        Assert.Equal(120, Diamonds);
        Assert.True(task.img_GetOver[0].activeSelf && !task.ui_doubleGetActiveReward.activeSelf);
        g.Do("UI_TaskItem#1.btn_click");   // to the speed-up screen
        g.Do("UI_Quick.btn_defaultGetLogic");
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        g.Do("UI_TaskItem#0.btn_click");   // speed-up (coins): 60
        g.Do("UI_Task.btn_GetActiveReward1");
        g.Do("UI_Task.btn_doubleGetActiveReward");
        g.Until(() => Diamonds == 160);
        Assert.True(task.img_GetOver[1].activeSelf);
        Settle(g);
        Assert.Equal(60, (int)Kept(g)["Day"]["ActiveClaimed"]);
        Assert.Equal(160, (int)Kept(g)["Diamond"]);
    }

    [Fact]
    public void RanksListTheServersPlayersFivePerPage()
    {
        using var g = new Game();
        g.Until(() => UI.uiLogin.isShow() && Game.ExamineDone());
        for (int i = 1; i <= 6; i++) Post(g, "user/guestLogin/other" + i);   // six players before us
        Post(g, "rank/matchRank/302", "100001");   // today's match: 3-2 and 1-5
        Post(g, "rank/matchRank/105", "100002");
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.UntilLoaded();
        g.Do("UI_ColumnRightButtons.btnLogic_showDefaultRank");
        var rank = UI.uiRank;
        Assert.Equal("1/2", rank.txt_curPage.text);
        Assert.Equal("玩家100001", rank.uiList[0].playname.text);
        Assert.Equal("鼠1", rank.uiList[0].animal_name.text);
        g.Do("UI_Rank.nextPage");
        Assert.Equal("2/2", rank.txt_curPage.text);
        Assert.Equal("玩家" + UserId, rank.uiList[1].playname.text);
        Assert.False(rank.uiList[2].gameObject.activeSelf);
        Assert.False(rank.btn_NextPage.activeSelf);
        g.Do("UI_Rank.nextPage");   // past the last page: stays
        Assert.Equal("2/2", rank.txt_curPage.text);
        g.Do("UI_Rank.frontPage");
        Assert.Equal("1/2", rank.txt_curPage.text);
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        g.Do("UI_ColumnRightButtons.btnLogic_showMatchRank");
        Assert.Equal("1/1", rank.txt_curPage.text);
        Assert.Equal("关卡 3-2", rank.uiList[0].playlv.text);
        Assert.Equal("100", rank.uiList[0].txt_reward_diamonds_value.text);
        Assert.Equal("500", rank.uiList[0].txt_reward_Score.text);
        Assert.Equal("关卡 1-5", rank.uiList[1].playlv.text);
        Assert.False(rank.uiList[2].gameObject.activeSelf);
    }

    [Fact]
    public void MatchSwitchesBoardCurrencyAndButtonsAndBack()
    {
        using var g = Board();
        var board = UI.uiColumnFunction;
        g.Do("UI_ColumnFunction.btnMidFun1");
        g.Do("UI_Match.btnInMatch");   // the default mode's top animal is below level 10
        Assert.Equal(Singleton<GameWord>.Instance.TXT_IN_MATCH_ERROR_OF_NO_LV, Tip());
        Assert.True(StageTempSystem.Instance().isDefaultStage());
        ReachLevel10();
        g.Do("UI_Match.btnInMatch");
        g.Frames(10);
        Assert.True(StageTempSystem.Instance().isMatchStage());
        Assert.Single(UI.uiList);
        Assert.Equal("icon_currency_match_mid", board.img_currency_type.sprite.name);
        Assert.Equal("btn_bottom_2_2", board.btn_bottom_btn3.sprite.name);
        Assert.Equal(CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Match), board.txt_currency_value.text);
        Assert.False(UI.uiTop.btn_diamond_node.activeSelf);
        Assert.Equal("Lv. 1", board.view_buyBtn.txt_animalLv.text);
        Assert.True(board.rightButtons.btn_Match_Rank.activeSelf && !board.rightButtons.btn_Task.activeSelf);
        Assert.Same(ColumnManager.Instance().getMatchStageColumnSystem(), ColumnManager.Instance().getCurColumnSystem());
        g.Do("UI_ColumnFunction.btnBottomFun2");   // the score shop in place of research
        Assert.True(UI.uiMatch.ui_scoreShop.gameObject.activeSelf && !UI.uiMatch.mainUI.activeSelf);
        g.Do("UI_ScoreShop.close");
        Assert.Single(UI.uiList);
        g.Do("UI_ColumnFunction.btnMidFun1");   // back to the normal mode
        g.Frames(10);
        Assert.True(StageTempSystem.Instance().isDefaultStage());
        Assert.Equal("icon_currency_coin_mid", board.img_currency_type.sprite.name);
        Assert.True(UI.uiTop.btn_diamond_node.activeSelf);
        Assert.Equal("Lv. 6", board.view_buyBtn.txt_animalLv.text);
        Assert.True(board.rightButtons.btn_Task.activeSelf);
    }

    /// A second start of the phone after the server kept what `before` sent (as another day would).
    static Game Again(Game g, params string[] before)
    {
        string id = UserId, dir = g.DataDir;
        foreach (var path in before) Post(g, path, id);
        g.Dispose();
        var again = new Game(dir);
        again.UntilLoaded();
        for (int i = 0; i < 6 && UI.uiGuide != null; i++) again.Do("UI_Guide.btn_close_all_Guide");
        return again;
    }

    static string Yesterday => "matchactivity/updateusermatchactivity?matchId=" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "&progress=301";

    [Fact]
    public void MatchRankRewardIsPaidOnceAfterAnAd()
    {
        using var g = Again(Board(), Yesterday);   // first of yesterday's match at 3-1
        g.Do("UI_ColumnFunction.btnMidFun1");
        Assert.True(UI.uiMatch.img_red.activeSelf);
        g.Do("UI_Match.btn_GetReward");
        var panel = UI.uiMatch.ui_getMatchReward;
        Assert.True(panel.go_adGet.activeSelf);
        Assert.Equal("100", panel.txt_reward_diamond_value.text);
        Assert.Equal("500", panel.txt_reward_score_value.text);
        g.Do("UI_GetMatchReward.btn_ADGet");
        g.Until(() => Diamonds == 200);
        Assert.Equal(500, CurrencySystem.Instance().getCurrencyValueOfInt(CurrencyType.Score));
        Assert.False(panel.gameObject.activeSelf || UI.uiMatch.img_red.activeSelf);
        Settle(g);
        var kept = Kept(g);
        Assert.Equal(200, (int)kept["Diamond"]);
        Assert.Equal(500, (int)kept["Score"]);
        g.Do("UI_Match.btn_GetReward");   // claimed already
        Assert.True(panel.go_close.activeSelf && !panel.go_adGet.activeSelf);
    }

    [Fact]
    public void ScoreShopTradesScoreForCoinsAndDiamonds()
    {
        using var g = Again(Board(), "usercoin/updateusercoin/4/2000");   // 2000 score earned
        g.Do("UI_ColumnFunction.btnMidFun1");
        g.Do("UI_Match.btn_showScoreShop");
        var shop = UI.uiMatch.ui_scoreShop;
        Assert.Equal("2000", shop.txt_self_score_value.text);
        Assert.Equal("500", shop.txt_can_get_coin.text);
        g.Do("UI_ScoreShop.btn_GetCoin");
        Assert.Equal("8500", Coin);
        g.Do("UI_ScoreShop.btn_GetDiamond");
        Assert.Equal(200, Diamonds);
        Assert.Equal("0", shop.txt_self_score_value.text);
        g.Do("UI_ScoreShop.btn_GetCoin");   // no score left
        Assert.Equal(Singleton<GameWord>.Instance.SCORE_NO_ENOUGH, Tip());
        Assert.Equal("8500", Coin);
        Settle(g);
        var kept = Kept(g);
        Assert.Equal(0, (int)kept["Score"]);
        Assert.Equal(200, (int)kept["Diamond"]);
        Assert.Equal("8500", (string)kept["Coin"]);
    }

    [Fact]
    public void PreviousMatchTopTenShowsItsPlayersAndMyPlace()
    {
        using var first = Board();
        first.Do("UI_ColumnFunction.btnMidFun1");
        first.Do("UI_Match.btn_ShowMatchFrontRank");   // no match before today
        Assert.Equal("未上榜", UI.uiMatch.ui_MatchFrontRank.selfRank.text);
        using var g = Again(first, Yesterday);
        g.Do("UI_ColumnFunction.btnMidFun1");
        g.Do("UI_Match.btn_ShowMatchFrontRank");
        var top = UI.uiMatch.ui_MatchFrontRank;
        Assert.True(top.list[0].gameObject.activeSelf && !top.list[1].gameObject.activeSelf);
        Assert.Equal("玩家" + UserId, top.list[0].playName.text);
        Assert.Equal("1", top.selfRank.text);
        Assert.Equal("3-1", top.selfStage.text);
        g.Do("UI_MatchFrontRank.btn_closeLogic");
        Assert.False(top.isShow());
    }

    [Fact]
    public void HandbookShowsTheCollectedShareAndItsHelp()
    {
        using var g = Board();
        g.Do("UI_ColumnRightButtons.btnLogic_HandbookLogic");
        var book = UI.uiHandbook;
        Assert.Equal("2.63%", book.slider_num.text);
        g.Do("UI_Handbook.btn_help");
        Assert.True(book.second_root.activeSelf);
        Assert.Same(book.help_icon_list[1], book.help_icon.sprite);
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        ReachLevel10();
        g.Do("UI_ColumnRightButtons.btnLogic_HandbookLogic");
        Assert.Equal("26.32%", book.slider_num.text);
        Assert.False(book.second_root.activeSelf);
    }

    [Fact]
    public void LuckyBoxSpinsPaysAfterAnAdAndKeepsItsCount()
    {
        using var g = Board();
        g.Do("UI_ColumnRightButtons.btnLogic_OpenBox");
        var box = UI.uiOpenBoxReward;
        var data = Singleton<GameBoxData>.Instance;
        g.Do("UI_OpenBoxReward.btn_start_ani");
        int reward = data.rewardIndex;
        g.Do("UI_OpenBoxReward.btn_start_ani");   // still spinning: ignored
        Assert.Equal(reward, data.rewardIndex);
        g.Until(() => box.showRewardTipsNode.activeSelf, 15);
        string value = data.getRewardValue(), before = Coin;
        Assert.Equal("当前领取可获得金币" + StringMath.getShowString(value), box.txt_cur_can_get_value.text);
        g.Do("UI_OpenBoxReward.btn_adGet");
        g.Until(() => box.btn_RewardOK.activeSelf);
        Assert.Equal(StringMath.Add(before, value), Coin);
        g.Seconds(1.1f);   // the count line refreshes each second
        Assert.StartsWith("当前剩余次数2/3", box.txt_get_value.text);
        g.Do("UI_OpenBoxReward.btn_RewardOKLogic");
        Assert.Single(UI.uiList);
        g.Do("UI_ColumnRightButtons.btnLogic_OpenBox");
        g.Do("UI_OpenBoxReward.btn_start_ani");
        g.Until(() => box.showRewardTipsNode.activeSelf, 15);
        g.Do("UI_OpenBoxReward.btn_NoGet");   // not taken: kept for later
        Assert.Single(UI.uiList);
        g.Seconds(31);   // saved with the box count every 30 s
        Settle(g);
        using var again = Again(g);
        Assert.Equal(2, Singleton<GameBoxData>.Instance.getCanGetValue());
        again.Do("UI_ColumnRightButtons.btnLogic_OpenBox");
        Assert.True(UI.uiOpenBoxReward.showRewardTipsNode.activeSelf);
    }

    [Fact]
    public void SettingsSwitchMusicAndSoundsAndKeepThem()
    {
        using var g = Board();
        g.Do("UI_ColumnFunction.btnMidFun3");
        var set = UI.uiSetting;
        g.Do("UI_Setting.btn_music");
        Assert.False(GzSound.playBackAudioFlag);
        Assert.Null(GzSound.Instance().asource.clip);
        Assert.Same(set.close_open_image_list[1], set.icon_btn_music.sprite);
        g.Do("UI_Setting.btn_sound_effect");
        Assert.Equal(0, PlayerPrefs.GetInt(GzSound.SOUND_EFFECT_KEY, 1));
        Assert.Equal(0, PlayerPrefs.GetInt(GzSound.BACK_SOUND_KEY, 1));
        g.Do("UI_Setting.btn_help");
        Assert.True(set.node2.activeSelf && !set.node1.activeSelf);
        g.Do("UI_Setting.btn_help");
        Assert.True(set.node1.activeSelf);
        g.Do("UI_Setting.btn_close");
        Assert.Single(UI.uiList);
        string dir = g.DataDir;
        g.Dispose();
        using var again = new Game(dir);   // the next start keeps them
        Assert.False(GzSound.playAudioFlag || GzSound.playBackAudioFlag);
    }

    [Fact]
    public void DiamondPopupLeadsToTasksOrTheTurntable()
    {
        using var g = Board();
        g.Do("UI_Top.btn_open_diamond");
        Assert.True(UI.uiDiamond.isShow());
        g.Do("UI_Diamond.btn_goTask");
        Assert.False(UI.uiDiamond.isShow());
        Assert.IsType<UI_Task>(Top);
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        g.Do("UI_Top.btn_open_diamond");
        g.Do("UI_Diamond.btn_goTurn");
        Assert.IsType<UI_Turntable>(Top);
        g.Do("UI_Sub_Back_Btn.btn_BackUI");
        g.Do("UI_Top.btn_open_diamond");
        g.Do("UI_Diamond.btn_close");
        Assert.False(UI.uiDiamond.isShow());
        Assert.Single(UI.uiList);
    }

    [Fact]
    public void ButtonsClickWithASoundUnlessSoundsAreOff()
    {
        using var g = Board();
        int Clicks() => g.Log.ToString().Split('\n').Count(l => l.Contains("(audio) play once 'default'"));
        g.Do("GzSoundBtn.clickSound");
        g.Frames(2);
        Assert.Equal(1, Clicks());
        UnityEngine.Object.FindObjectOfType<GzSoundBtn>().btn.onClick.Invoke();   // the tap itself
        g.Frames(2);
        Assert.Equal(2, Clicks());
        g.Do("UI_ColumnFunction.btnMidFun3");
        g.Do("UI_Setting.btn_sound_effect");
        g.Do("GzSoundBtn.clickSound");
        g.Frames(2);
        Assert.Equal(2, Clicks());
    }
}
