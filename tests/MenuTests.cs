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
}
