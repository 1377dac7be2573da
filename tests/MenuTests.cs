// Issue "Menus": the screens opened from the main board and their jobs (research, speed-up, turntable,
// tasks, ranks, match, score shop, handbook, lucky box, settings, diamond popup, click sound).
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Drives the game's menu screens end to end through the Game harness. Each fact builds a board
/// with a guest login and the guide skipped, then performs named UI actions with Do. It then checks
/// the UIManager's screen stack, the client's texts and singletons, and the user record the server
/// kept, read through g.User(). Server picks are steered by installing a Picks sequence as
/// g.Server.Random, and time passes through Seconds, Frames and Until. Again restarts on the same
/// data directory to show which state survives, and the static helpers read global singletons, so
/// they describe whichever game is running when they are read.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// CF and RB are the type prefixes of the main board's function column and right-button column,
    /// and a member name appended forms an action line such as "UI_ColumnFunction.btnMidFun2". Back
    /// names the shared back button of sub screens, which closes the top screen only.
    /// </summary>
    const string CF = "UI_ColumnFunction.", RB = "UI_ColumnRightButtons.", Back = "UI_Sub_Back_Btn.btn_BackUI";

    /// Logged in as a guest, the newbie guide skipped: the normal main board.
    static Game Board() => Game.LoggedIn().SkipGuide();

    /// A second start of the phone, after the server kept what `before` sent (another day, another phone).
    static Game Again(Game g, params string[] before)
    {
        // Both values are read before Dispose, because the posts need the same user id and the new
        // game must start from the same data directory.
        string id = UserId, dir = g.DataDir;
        // Each path is posted as this user while the first game still exists, for example
        // yesterday's match progress or a score grant, so the server already holds it when the
        // second start loads the user.
        foreach (var path in before) g.Post(path, id);
        // The old game is disposed here, so callers must not use it afterwards, and the returned
        // game is theirs to dispose.
        g.Dispose();
        var again = new Game(dir);
        // The second start finishes loading before the guide is skipped, the same order Board uses
        // for a first start.
        again.UntilLoaded();
        return again.SkipGuide();
    }

    /// <summary>
    /// Actions run strictly in order, one Do each, so later lines can rely on screens opened by
    /// earlier ones, such as a task row that opens the research shop followed by a buy in it.
    /// </summary>
    static void Tap(Game g, params string[] lines) { foreach (var l in lines) g.Do(l); }
    /// <summary>
    /// These properties look the singletons up on every read instead of caching them, so a value
    /// read after Again comes from the restarted game.
    /// </summary>
    static UIManager UI => UIManager.Instance;
    /// <summary>
    /// The last entry of UI.uiList, which the facts treat as the visible top of the screen stack.
    /// </summary>
    static ABS_UI Top => UI.getLastUI();
    static int Score => CurrencySystem.Instance().getCurrencyValueOfInt(CurrencyType.Score);
    static TurnVarData Turn => Singleton<TurnVarData>.Instance;
    static BattleResearchVarData Research => Singleton<BattleResearchVarData>.Instance;
    /// <summary>
    /// Looks a day task up by its key: the facts use 9 for the day's login, and 3 and 7 for the
    /// research and diamond-spending tasks.
    /// </summary>
    static GameTaskVarItem Task(int id) => GameTaskVarManager.Instance().getTaskDaySystem().getItemOfKey(id);
    /// <summary>
    /// Builds a progress post for yesterday's match, whose id is the local date as yyyyMMdd.
    /// Progress 301 stands for stage 3-1, as 201 stands for 2-1 and 302 for 3-2 elsewhere.
    /// </summary>
    static string Yesterday => "matchactivity/updateusermatchactivity?matchId=" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") + "&progress=301";
    /// <summary>
    /// Calls newLvLogic nine times, from 1→2 up to 9→10, each step starting from the previous
    /// level. The top animal ends at level 10, which match entry requires.
    /// </summary>
    static void ReachLevel10() { for (int lv = 2; lv <= 10; lv++) Singleton<GameLogic>.Instance.newLvLogic(lv - 1, lv, lv); }

    /// The server's picks (turntable rows) in this order.
    sealed class Picks : System.Random
    {
        readonly int[] seq; int i;
        public Picks(params int[] seq) { this.seq = seq; }
        /// <summary>
        /// Walks the sequence cyclically and folds each value below max. With Picks(0, 1, 3, 6) and
        /// max 8 the picks are 0, 1, 3, 6, 0, 1 and so on. A value of max or more wraps, so
        /// Picks(9) with max 8 gives 1.
        /// </summary>
        public override int Next(int max) => seq[i++ % seq.Length] % max;
    }

    /// <summary>
    /// Performs one spin from the turntable screen. A reward panel left open by the previous spin
    /// is dismissed with its OK first. The wait then lasts until the new reward panel shows, so
    /// when Spin returns the prize is already paid and can be asserted.
    /// </summary>
    static void Spin(Game g)
    {
        if (UI.uiTurntable.turnReward.gameObject.activeSelf) g.Do("UI_TurnReward.btn_okLogic");
        g.Do("UI_Turntable.btnGoLogic");
        g.Until(() => UI.uiTurntable.turnReward.gameObject.activeSelf, 40);
    }

    [Fact]
    public void MainBoardButtonsOpenTheirScreensWithTheirData()
    {
        using var g = Board();
        // Each row names the action, the screen type it must bring on top, and optionally a reader
        // for a text on that screen with its expected value. The reader runs only after the screen
        // opened, and a null reader skips the text check.
        var jobs = new (string line, Type ui, Func<string> shown, string expected)[]
        {
            (CF + "btnMidFun0", typeof(UI_WinPhone), null, null), (CF + "btnMidFun1", typeof(UI_Match), null, null),
            (CF + "btnMidFun2", typeof(UI_ThousandFunds), null, null), (CF + "btnMidFun3", typeof(UI_Setting), () => UI.uiSetting.text_id.text, "ID:" + UserId),
            (CF + "btnBottomFun0", typeof(UI_ShareAdMoney), null, null), (CF + "btnBottomFun1", typeof(UI_Share_Red), null, null),
            (CF + "btnBottomFun2", typeof(UI_ResearchShop), null, null), (CF + "btnBottomFun3", typeof(UI_Shop), null, null),
            (RB + "btnLogic_turnLogic", typeof(UI_Turntable), () => UI.uiTurntable.txt_turn_count.text, "5次"),
            (RB + "btnLogic_QuickLogic", typeof(UI_Quick), null, null), (RB + "btnLogic_TaskLogic", typeof(UI_Task), null, null),
            (RB + "btnLogic_HandbookLogic", typeof(UI_Handbook), null, null), (RB + "btnLogic_OpenBox", typeof(UI_OpenBoxReward), null, null),
            (RB + "btnLogic_showDefaultRank", typeof(UI_Rank), () => UI.uiRank.uiList[0].playname.text, "玩家" + UserId),
            (RB + "btnLogic_showMatchRank", typeof(UI_Rank), null, null),
            ("UI_Top.btn_pick_up_cash", typeof(UI_PickUpCash), null, null), ("UI_Top.btn_open_detail_panel", typeof(UI_ShareAdMoneyDetail), null, null),
        };
        foreach (var (line, ui, shown, expected) in jobs)
        {
            g.Do(line);
            // The message carries the type actually on top, so a wrong mapping reports which
            // screen opened instead.
            Assert.True(Top.GetType() == ui && Top.isShow(), line + " opened " + Top.GetType().Name);
            if (shown != null) Assert.Equal(expected, shown());
            // Back after each row must leave exactly one entry in uiList, the board, so every row
            // starts from the same state.
            g.Do(Back);
            Assert.Single(UI.uiList);
        }
        // Two taps on the turntable button leave two entries in uiList, the board and one
        // turntable.
        Tap(g, RB + "btnLogic_turnLogic", RB + "btnLogic_turnLogic");   // the screen on top is not stacked twice
        Assert.Equal(2, UI.uiList.Count);
    }

    [Fact]
    public void BackClosesTheTopScreenAndShowsTheOneBelowAgain()
    {
        using var g = Board();
        // Row 1 of the task list is the unfinished turntable task. Tapping it puts the turntable
        // on top and hides the task screen, which Back must show again.
        Tap(g, RB + "btnLogic_TaskLogic", "UI_TaskItem#1.btn_click");   // the unfinished turntable task leads there
        Assert.True(Top is UI_Turntable && !UI.uiTask.isShow());
        // While the turntable is locked, Back leaves it on top. After unlockUI the same Back
        // closes it and restores the task screen.
        UI.uiTurntable.lockUI();   // as a spin does: back is off
        g.Do(Back);
        Assert.IsType<UI_Turntable>(Top);
        UI.uiTurntable.unlockUI();
        g.Do(Back);
        Assert.True(Top == UI.uiTask && UI.uiTask.isShow() && !UI.uiTurntable.isShow());
        // BackMain returns from the task screen straight to the board, leaving only the board in
        // the stack and hiding the sub-back button.
        g.Do("UI_Sub_Back_Btn.btn_BackMain");
        Assert.Single(UI.uiList);
        Assert.True(UI.uiColumnFunction.mainNode.activeSelf && !UI.uiSubBackBtn.isShow());
    }

    [Fact]
    public void ResearchWithDiamondsLevelsUpChargesAndRefreshesTheRows()
    {
        using var g = Board();
        // The default tab holds the coin research at row 4, used by later facts. changeTableType
        // switches to the battle tab, where row 0 is attack and row 4 is hidden.
        Tap(g, CF + "btnBottomFun2", "UI_ResearchShop.changeTableType");   // the battle tab: attack training is row 0
        var row = UI.uiResearchShop.uiItemList[0];
        Assert.True(row.gameObject.activeSelf && !UI.uiResearchShop.uiItemList[4].gameObject.activeSelf);
        // The four buys cost 10, 20, 30 and 40, exactly the 100 diamonds a fresh guest holds, so
        // attack ends at level 4 with 0 left.
        for (int lv = 1; lv <= 4; lv++) g.Do("UI_ResearchShopItem#0.btn_buyLogic");   // 10+20+30+40 diamonds
        Assert.Equal((4, 0, "攻击训练 Lv.4"), (Research.getLv(BuffType.BT_ATTACK), Diamonds, row.title_text.text));
        var kept = g.User();
        // The server's record agrees: Research[0] is attack's level and Diamond is the balance.
        Assert.Equal((4, 0), ((int)kept["Research"][0], (int)kept["Diamond"]));
        // With 0 diamonds row 1 cannot be bought, so the tip is the not-enough text and blood
        // stays at level 0.
        g.Do("UI_ResearchShopItem#1.btn_buyLogic");   // short of diamonds
        Assert.Equal((Singleton<GameWord>.Instance.DIAMOND_NO_ENOUGH, 0), (LastTip(), Research.getLv(BuffType.BT_BLOOD)));
        // level 5 opens after stage 1-3: the row says so and a tap does nothing
        Assert.True(row.btn_gray.activeSelf && !row.btn_up.activeSelf);
        Assert.Equal("通关1-3后解锁", row.txt_btn_gray.text);
        // The added 500 diamonds show that the lock, not the balance, stops level 5: the tap
        // leaves attack at 4 and the 500 unspent.
        CurrencySystem.Instance().addValueOfIgnoreCurrencyType(CurrencyType.Diamonds, "500");
        g.Do("UI_ResearchShopItem#0.btn_buyLogic");
        Assert.Equal((4, 500), (Research.getLv(BuffType.BT_ATTACK), Diamonds));
    }

    [Fact]
    public void AnAdPaysForItsOwnRewardOnly_ResearchBoughtAfterItIsCharged()
    {
        using var g = Board();
        // Waits until a video can be shown, then for the ad counter to reach one, so the speed-up
        // reward is settled before the research buys start.
        g.Until(() => AndroidGameManager.canShowVideo(false));
        g.Do("UI_Quick.btn_adGetLogic");   // a speed-up by ad (1601)
        g.Until(() => Singleton<GameADCount>.Instance.allADCount == 1);
        // Two attack levels cost 10 and 20, so 100 becomes 70 on the client and the server alike,
        // and the ad added nothing to research or diamonds.
        Tap(g, CF + "btnBottomFun2", "UI_ResearchShop.changeTableType", "UI_ResearchShopItem#0.btn_buyLogic", "UI_ResearchShopItem#0.btn_buyLogic");
        Assert.Equal((2, 70), (Research.getLv(BuffType.BT_ATTACK), Diamonds));
        Assert.Equal(70, (int)g.User()["Diamond"]);
    }

    [Fact]
    public void CoinResearchLevelsUpByAnAdForFree()
    {
        using var g = Board();
        g.Do(CF + "btnBottomFun2");
        var row = UI.uiResearchShop.uiItemList[4];
        // The coin row, index 4 on the default tab, offers the ad button instead of the level-up
        // button.
        Assert.True(row.btn_ad.activeSelf && !row.btn_up.activeSelf);
        g.Do("UI_ResearchShopItem#4.btn_adLogic");
        g.Until(() => Research.getLv(BuffType.BT_LUCK_COMBO) == 1);
        var kept = g.User();
        // Only the level changes and diamonds stay at 100, so the ad is the whole price.
        Assert.Equal(("幸运合体 提升至lv.1级", "幸运合体 Lv.1", 100), (LastTip(), row.title_text.text, Diamonds));
        Assert.Equal((1, 100), ((int)kept["Research"][4], (int)kept["Diamond"]));
        // A speed-up ad reward passed straight to the shop's handler leaves the level at 1.
        UI.uiResearchShop.adReward(AD_Param.GetADParam(AD_ShowType.AD_T_QUICK, 4));   // another kind of reward
        Assert.Equal(1, Research.getLv(BuffType.BT_LUCK_COMBO));
    }

    [Fact]
    public void RandomResearchByAdUpToFiveADay()
    {
        using var g = Board();
        g.Do(CF + "btnBottomFun2");
        // Each round watches one ad and waits for the total of all research levels to grow by one,
        // since the row is picked at random. It then lets the ad cooldown pass before the next
        // round.
        for (int n = 1; n <= 5; n++)
        {
            g.Do("UI_ResearchShop.lookVideo");
            g.Until(() => Research.varLv.Sum() == n);
            g.Seconds(10);   // the ad's cooldown
            Assert.Equal(n + "/5", UI.uiResearchShop.lookVideoNumTx.text);
        }
        var kept = g.User();
        // On the server there are five levels in all and diamonds are untouched at 100. The day
        // counter, stored in Day.DataMap under the CountType number as a string key, reads 5.
        Assert.Equal((5, 100, 5), (kept["Research"].AsArray().Sum(x => (int)x), (int)kept["Diamond"], (int)kept["Day"]["DataMap"][(int)CountType.CT_AD_UP_RESEARCH + ""]));
        // A sixth ad is refused with the daily-limit tip and no new level.
        g.Do("UI_ResearchShop.lookVideo");
        Assert.Equal(("已超当日最大次数", 5), (LastTip(), Research.varLv.Sum()));
    }

    [Fact]
    public void SpeedUpMultipliesProductionAndShowsTheTimeLeft()
    {
        using var g = Board();
        // Buys one level-1 animal, opens the speed-up screen and takes the free first level.
        Tap(g, "UI_ColumnBuyBtn.btnBuyLogic", RB + "btnLogic_QuickLogic", "UI_Quick.btn_defaultGetLogic");   // a level-1 animal makes 5 a tick
        var quick = Singleton<QuickVarData>.Instance;
        Assert.Equal(1, quick.quickLv);
        // Either text is accepted because a second may pass before the read.
        Assert.Contains(UI.uiColumnFunction.rightButtons.txt_quick.text, new[] { "01:00:00", "00:59:59" });
        Assert.Contains("150%", UI.uiQuick.txt_buff_value.text);
        string before = Coin;
        g.Until(() => Coin != before, 10);
        // One production tick under the speed-up gives 5 × 150% = 7.5, and the board adds 7, so
        // boosted output is rounded down.
        Assert.Equal("7", StringMath.Sub(Coin, before));   // 5 x 150%, rounded down
        g.Do("UI_Quick.btn_diamondGet");   // 100 diamonds: one hour more, level 2
        // The 100 diamonds are spent and the level rises to 2. The time left passes 7100 s, which
        // is the remaining hour plus the hour bought.
        Assert.True(Diamonds == 0 && quick.quickLv == 2 && quick.surplusQuickTime > 7100);
        g.Do("UI_Quick.btn_diamondGet");   // no diamonds left
        Assert.Equal(("钻石不足", 2), (LastTip(), quick.quickLv));
        g.Do("UI_Quick.btn_adGetLogic");
        g.Until(() => quick.quickLv == 3);
        var kept = g.User();
        Assert.Equal((3, 0), ((int)kept["QuickMultiple"], (int)kept["Diamond"]));
        // The kept expiry lies within a minute under three hours after the last active time, one
        // hour for each level.
        Assert.InRange((long)kept["QuickExpireMs"] - (long)kept["LastActiveMs"], 3 * 3600_000L - 60_000, 3 * 3600_000L);
    }

    [Fact]
    public void TurntableStopsOnTheServersSectorAndPaysThePrize()
    {
        using var g = Board();
        // With production off, coins change only through prizes, so the paid total can be compared
        // exactly.
        GzDebug.FLAG_RUN_COLUMN_PRODUCE = false;   // the GM panel's switch: the first animal makes no coins while the wheel turns
        string paid = StringMath.Add(Coin, "300");
        g.Server.Random = new Picks(0, 1, 3, 6);   // coins (small), 10 diamonds, next x2, an animal
        g.Do(RB + "btnLogic_turnLogic");
        Spin(g);
        var wheel = UI.uiTurntable;
        // Pick 0 leaves the final angle at 0.
        Assert.Equal(0f, wheel.final_angle);
        // The z angle is folded into [-180, 180) before comparing at one decimal. A wheel resting
        // at 359.98 becomes -0.02 and still equals 0.
        Assert.Equal(0f, ((wheel.turnGO.transform.localEulerAngles.z % 360f) + 540f) % 360f - 180f, 1);
        // The first spin pays 300 coins and the count falls from 5 to 4.
        Assert.Equal((paid, "300", "4次"), (Coin, wheel.turnReward.txt_reward_currency_value.text, wheel.txt_turn_count.text));
        Spin(g);
        // Pick 1 rests the wheel at 45 degrees and pays 10 diamonds, so 100 + 10 = 110.
        Assert.Equal((45f, 110), (wheel.final_angle, Diamonds));
        // The count stays at 3, and the reward text announces that the next prize is doubled.
        Spin(g);   // a multiplier costs no spin
        Assert.Equal(3, Turn.default_turn_count);
        Assert.Equal("下次奖励翻<color=#ff0000> 2</color> 倍", wheel.turnReward.txt_ad_multiple.text);
        Spin(g);
        var board = ColumnManager.Instance().getDefaultStageColumnSystem();
        Assert.True(wheel.turnReward.reward_ani_node.activeSelf);
        // Of the 12 board slots exactly two hold an animal.
        Assert.Equal(2, Enumerable.Range(0, 12).Count(i => board.getColumnItemOfIndex(i).hasAnimal()));   // the first animal and the prize
        var kept = g.User();
        // The server keeps TurnCount 2, which is 5 less the three paid spins, along with 110
        // diamonds and the paid coin total.
        Assert.Equal((2, 110, paid), ((int)kept["TurnCount"], (int)kept["Diamond"], (string)kept["Coin"]));
        Spin(g);
        // Two more paid spins bring the count to 0.
        Spin(g);
        Assert.Equal(0, Turn.default_turn_count);
        // With no spins left, go shows the used-up tip and opens the offer to add more.
        Tap(g, "UI_TurnReward.btn_okLogic", "UI_Turntable.btnGoLogic");   // no spins left: the tip and the offer of more
        Assert.Equal("转盘次数已用完", LastTip());
        Assert.True(wheel.ui_add_count_msg.activeSelf);
    }

    [Fact]
    public void MatchTurntablePaysScoreForEachBigStagePassed()
    {
        // Progress 201, posted before the restart, puts today's match at 2-1, and entering it
        // gives the match wheel one spin.
        using var g = Again(Board(), "matchactivity/updateusermatchactivity?progress=201");   // today's match at 2-1
        g.Server.Random = new Picks(7);   // 100 score
        // Match entry needs the top animal at level 10.
        ReachLevel10();
        Tap(g, CF + "btnMidFun1", "UI_Match.btnInMatch", RB + "btnLogic_turnLogic");
        Assert.Equal("1次", UI.uiTurntable.txt_turn_count.text);
        // Pick 7 pays 100 score and uses the only spin.
        Spin(g);
        Assert.Equal((100, "0次"), (Score, UI.uiTurntable.txt_turn_count.text));
        Assert.Equal(100, (int)g.User()["Score"]);
        // Unlike the normal wheel, the match wheel shows no add-spins offer when empty.
        Tap(g, "UI_TurnReward.btn_okLogic", "UI_Turntable.btnGoLogic");   // none left: a tip, no offer of more
        Assert.Equal("转盘次数已用完", LastTip());
        Assert.False(UI.uiTurntable.ui_add_count_msg.activeSelf);
    }

    [Fact]
    public void AdsAddFiveSpinsUpToFiveTimesADay()
    {
        using var g = Board();
        var wheel = UI.uiTurntable;
        // The add button opens the offer, and close hides it without playing an ad.
        Tap(g, RB + "btnLogic_turnLogic", "UI_Turntable.btn_addLogic");
        Assert.True(wheel.ui_add_count_msg.activeSelf);
        g.Do("UI_Turntable.btn_add_count_ui_close");
        Assert.False(wheel.ui_add_count_msg.activeSelf);
        for (int n = 1; n <= 5; n++)
        {
            // OK plays the ad. Each ad adds five spins, giving 5 + 5n after round n, and closes
            // the offer.
            Tap(g, "UI_Turntable.btn_addLogic", "UI_Turntable.btn_add_count_ui_ok");
            g.Until(() => Turn.default_turn_count == 5 + 5 * n);
            Assert.False(wheel.ui_add_count_msg.activeSelf);
            g.Seconds(10);   // the ad's cooldown
        }
        var kept = g.User();
        // After five ads the wheel shows 30, and the server keeps 30 spins and a day counter of 5.
        Assert.Equal(("30次", 30, 5), (wheel.txt_turn_count.text, (int)kept["TurnCount"], (int)kept["Day"]["DataMap"][(int)CountType.CT_AD_ADD_TURN + ""]));
        // The sixth request gives the daily tip without opening the offer.
        g.Do("UI_Turntable.btn_addLogic");   // all five used today
        Assert.Equal("广告增加转盘次数已用完,请明日再试", LastTip());
        Assert.False(wheel.ui_add_count_msg.activeSelf);
    }

    [Fact]
    public void TurnRewardAdDoublesTheNextPrizeAndShareOpensTheShareScreen()
    {
        using var g = Board();
        g.Server.Random = new Picks(3, 1, 3, 1, 6);   // x2, 10 diamonds, x2, 10 diamonds, an animal
        g.Do(RB + "btnLogic_turnLogic");
        Spin(g);
        // Declining the x2 closes the reward panel, so the next Spin goes straight to go and the
        // 10 diamonds are paid plain: 110.
        g.Do("UI_TurnReward.btn_okLogic");   // the multiplier declined: the next prize is plain
        Assert.False(UI.uiTurntable.turnReward.gameObject.activeSelf);
        Spin(g);
        Assert.Equal(110, Diamonds);
        Spin(g);
        g.Do("UI_TurnReward.btn_adLogic");   // taken with an ad
        // The ad raises the buff count to 2 before the next spin.
        g.Until(() => Turn.cur_turn_buff_count == 2);
        Spin(g);
        // The doubled prize shows 20, so 110 + 20 = 130, and the buff count falls back to 1 once
        // used.
        Assert.Equal(("20", 130, 1), (UI.uiTurntable.turnReward.txt_reward_currency_value.text, Diamonds, Turn.cur_turn_buff_count));
        Assert.Equal(130, (int)g.User()["Diamond"]);
        Spin(g);
        // Share closes the reward panel and opens the friend-share screen on top.
        g.Do("UI_TurnReward.btn_shareLogic");
        Assert.True(Top is UI_Share_Friend && !UI.uiTurntable.turnReward.gameObject.activeSelf);
    }

    [Fact]
    public void FinishedTaskPaysItsRewardAndUnfinishedOneLeadsToItsScreen()
    {
        using var g = Board();
        // Claiming the finished login pays 10 diamonds (100 → 110) and 15 activity, both shown in
        // the reward panel.
        Tap(g, RB + "btnLogic_TaskLogic", "UI_TaskItem#0.btn_click");   // the day's login, finished
        var task = UI.uiTask;
        Assert.True(task.ui_reward_node.activeSelf);
        Assert.Equal((110, "10", "15"), (Diamonds, task.txt_reward_value.text, task.txt_active_value.text));
        // Claimed rows move to the end of the list: the login row is now row 8, with its claimed
        // mark showing.
        Assert.Equal("每日登录", task.ui_taskItemList[8].txt_task_title.text);   // claimed ones go last
        Assert.True(task.ui_taskItemList[8].txt_getOver.activeSelf);
        g.Do("UI_Task.btn_closeReward");
        Assert.False(task.ui_reward_node.activeSelf);
        // Tapping the claimed row changes nothing. The server holds the same 110 diamonds,
        // activity 15, and 9, the login task's key, as the first task received.
        g.Do("UI_TaskItem#8.btn_click");   // claimed already: nothing more
        var kept = g.User();
        Assert.Equal((110, 110, 15, 9), (Diamonds, (int)kept["Diamond"], (int)kept["Day"]["Active"], (int)kept["Day"]["TasksReceived"][0]));
        // The unfinished turntable task moves up to row 0 and leads to its screen.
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
        Tap(g, CF + "btnBottomFun2", "UI_ResearchShopItem#0.btn_buyLogic");
        Assert.True(Task(3).isComplete() && Task(7).isComplete());   // a research level, diamonds spent
        // A second buy leaves task 3 at progress 1, because a full task takes no more progress.
        g.Do("UI_ResearchShopItem#0.btn_buyLogic");   // both full: not reported again
        Assert.Equal(1, Task(3).task_cur_progress);
        var progress = g.User()["Day"]["TaskProgress"];
        // The server's TaskProgress holds 1 under each of the keys 9, 3 and 7.
        Assert.Equal((1, 1, 1), ((int)progress["9"], (int)progress["3"], (int)progress["7"]));
    }

    [Fact]
    public void ActivityChestsPayDiamondsOnceDoubledByAnAd()
    {
        using var g = Board();
        // Chest 0 needs activity, so with none it shows the tip and no claim panel.
        Tap(g, RB + "btnLogic_TaskLogic", "UI_Task.btn_GetActiveReward0");   // no activity yet
        var task = UI.uiTask;
        Assert.Equal("活跃度不足,完成任务获得活跃度", LastTip());
        Assert.False(task.ui_doubleGetActiveReward.activeSelf);
        Tap(g, "UI_TaskItem#0.btn_click", "UI_TaskItem#2.btn_click", "UI_ResearchShopItem#0.btn_buyLogic", Back);   // login +10, research -10
        Tap(g, "UI_TaskItem#0.btn_click", "UI_TaskItem#0.btn_click");   // research +10, diamonds spent (coins)
        // The claimed tasks bring activity to 45, and chest 0's can-get mark shows.
        Assert.Equal("45", task.txt_active_value.text);
        Assert.True(task.img_CanGet[0].activeSelf);
        g.Do("UI_Task.btn_GetActiveReward0");
        Assert.True(task.ui_doubleGetActiveReward.activeSelf);
        // The plain claim pays the chest, marks chest 0 taken and closes the claim panel.
        g.Do("UI_Task.btn_defaultGetActiveReward");
        Assert.Equal(120, Diamonds);
        Assert.True(task.img_GetOver[0].activeSelf && !task.ui_doubleGetActiveReward.activeSelf);
        Tap(g, "UI_TaskItem#1.btn_click", "UI_Quick.btn_defaultGetLogic", Back, "UI_TaskItem#0.btn_click");   // speed-up (coins): 60
        Tap(g, "UI_Task.btn_GetActiveReward1", "UI_Task.btn_doubleGetActiveReward");
        // Chest 1 is taken with the ad, and the wait covers the ad until 160 diamonds. The server
        // then keeps ActiveClaimed 60 and the same balance.
        g.Until(() => Diamonds == 160);
        Assert.True(task.img_GetOver[1].activeSelf);
        var kept = g.User();
        Assert.Equal((60, 160), ((int)kept["Day"]["ActiveClaimed"], (int)kept["Diamond"]));
    }

    [Fact]
    public void RanksListTheServersPlayersFivePerPage()
    {
        // A fresh game without Board waits on the login screen, so the other players exist on the
        // server before this guest logs in.
        using var g = new Game();
        g.Until(() => UI.uiLogin.isShow() && Game.ExamineDone());
        // Six guests log in first, so this one is the seventh player. At five per page that makes
        // two pages, and page 2 holds players 6 and 7, with this one in row 1 and row 2 hidden.
        for (int i = 1; i <= 6; i++) g.Post("user/guestLogin/other" + i);   // six players before us
        // Ranks for today's match are posted for two ids: one at 3-2 and one at 1-5. The match
        // list later shows them in that order on a single page.
        g.Post("rank/matchRank/302", "100001");   // today's match: 3-2 and 1-5
        g.Post("rank/matchRank/105", "100002");
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.UntilLoaded();
        g.Do(RB + "btnLogic_showDefaultRank");
        var rank = UI.uiRank;
        Assert.Equal(("1/2", "玩家100001", "鼠1"), (rank.txt_curPage.text, rank.uiList[0].playname.text, rank.uiList[0].animal_name.text));
        g.Do("UI_Rank.nextPage");
        Assert.Equal(("2/2", "玩家" + UserId), (rank.txt_curPage.text, rank.uiList[1].playname.text));
        // On the last page the third row and the next button are hidden, and a further next stays
        // on 2/2.
        Assert.False(rank.uiList[2].gameObject.activeSelf || rank.btn_NextPage.activeSelf);
        g.Do("UI_Rank.nextPage");   // past the last page: stays
        Assert.Equal("2/2", rank.txt_curPage.text);
        g.Do("UI_Rank.frontPage");
        Assert.Equal("1/2", rank.txt_curPage.text);
        Tap(g, Back, RB + "btnLogic_showMatchRank");
        var first = rank.uiList[0];
        // The top match row shows its stage together with its diamond and score rewards.
        Assert.Equal(("1/1", "关卡 3-2", "100", "500"), (rank.txt_curPage.text, first.playlv.text, first.txt_reward_diamonds_value.text, first.txt_reward_Score.text));
        Assert.Equal("关卡 1-5", rank.uiList[1].playlv.text);
        Assert.False(rank.uiList[2].gameObject.activeSelf);
    }

    [Fact]
    public void MatchSwitchesBoardCurrencyAndButtonsAndBack()
    {
        using var g = Board();
        var board = UI.uiColumnFunction;
        // Entry is refused below level 10 with the no-level tip, and the stage stays default.
        Tap(g, CF + "btnMidFun1", "UI_Match.btnInMatch");   // the top animal is below level 10
        Assert.Equal(Singleton<GameWord>.Instance.TXT_IN_MATCH_ERROR_OF_NO_LV, LastTip());
        Assert.True(StageTempSystem.Instance().isDefaultStage());
        ReachLevel10();
        g.Do("UI_Match.btnInMatch");
        Assert.True(StageTempSystem.Instance().isMatchStage());
        Assert.Single(UI.uiList);
        // In match mode the board swaps its currency icon, third bottom button and buy-button
        // level. The shown currency value becomes the match currency, diamonds and tasks are
        // hidden, match rank shows, and the current column system is the match one.
        Assert.Equal(("icon_currency_match_mid", "btn_bottom_2_2", "Lv. 1"), (board.img_currency_type.sprite.name, board.btn_bottom_btn3.sprite.name, board.view_buyBtn.txt_animalLv.text));
        Assert.Equal(CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Match), board.txt_currency_value.text);
        Assert.False(UI.uiTop.btn_diamond_node.activeSelf || board.rightButtons.btn_Task.activeSelf);
        Assert.True(board.rightButtons.btn_Match_Rank.activeSelf);
        Assert.Same(ColumnManager.Instance().getMatchStageColumnSystem(), ColumnManager.Instance().getCurColumnSystem());
        // The research button opens the score shop inside the match screen, not as a new stack
        // entry.
        g.Do(CF + "btnBottomFun2");   // the score shop in place of research
        Assert.True(UI.uiMatch.ui_scoreShop.gameObject.activeSelf && !UI.uiMatch.mainUI.activeSelf);
        g.Do("UI_ScoreShop.close");
        Assert.Single(UI.uiList);
        // The match button leaves the match and restores the coin icon, the buy level and the
        // hidden buttons.
        g.Do(CF + "btnMidFun1");   // back to the normal mode
        Assert.True(StageTempSystem.Instance().isDefaultStage());
        Assert.Equal(("icon_currency_coin_mid", "Lv. 6"), (board.img_currency_type.sprite.name, board.view_buyBtn.txt_animalLv.text));
        Assert.True(UI.uiTop.btn_diamond_node.activeSelf && board.rightButtons.btn_Task.activeSelf);
    }

    [Fact]
    public void MatchRankRewardIsPaidOnceAfterAnAd()
    {
        // Posting yesterday's progress before the restart makes this player first of the previous
        // match, and its unclaimed reward lights the red dot.
        using var g = Again(Board(), Yesterday);   // first of yesterday's match at 3-1
        g.Do(CF + "btnMidFun1");
        Assert.True(UI.uiMatch.img_red.activeSelf);
        g.Do("UI_Match.btn_GetReward");
        var panel = UI.uiMatch.ui_getMatchReward;
        Assert.True(panel.go_adGet.activeSelf);
        // The panel offers 100 diamonds and 500 score behind an ad.
        Assert.Equal(("100", "500"), (panel.txt_reward_diamond_value.text, panel.txt_reward_score_value.text));
        g.Do("UI_GetMatchReward.btn_ADGet");
        // After the ad, diamonds go from 100 to 200 and score from 0 to 500. The panel closes and
        // the red dot goes off.
        g.Until(() => Diamonds == 200);
        Assert.Equal(500, Score);
        Assert.False(panel.gameObject.activeSelf || UI.uiMatch.img_red.activeSelf);
        var kept = g.User();
        Assert.Equal((200, 500), ((int)kept["Diamond"], (int)kept["Score"]));
        // Reopening after the claim shows only close, with no ad button.
        g.Do("UI_Match.btn_GetReward");   // claimed already
        Assert.True(panel.go_close.activeSelf && !panel.go_adGet.activeSelf);
    }

    [Fact]
    public void ScoreShopTradesScoreForCoinsAndDiamonds()
    {
        using var g = Again(Board(), "usercoin/updateusercoin/4/2000");   // 2000 score earned
        GzDebug.FLAG_RUN_COLUMN_PRODUCE = false;   // the GM panel's switch: the first animal makes no coins meanwhile
        string paid = StringMath.Add(Coin, "500");
        Tap(g, CF + "btnMidFun1", "UI_Match.btn_showScoreShop");
        var shop = UI.uiMatch.ui_scoreShop;
        // 2000 score is offered as 500 coins.
        Assert.Equal(("2000", "500"), (shop.txt_self_score_value.text, shop.txt_can_get_coin.text));
        Tap(g, "UI_ScoreShop.btn_GetCoin", "UI_ScoreShop.btn_GetDiamond");
        // Both trades are taken: coins rise by 500, diamonds go from 100 to 200, and score drops
        // to 0.
        Assert.Equal((paid, 200, "0"), (Coin, Diamonds, shop.txt_self_score_value.text));
        g.Do("UI_ScoreShop.btn_GetCoin");   // no score left
        // With no score left the tip is the not-enough text and coins stay unchanged.
        Assert.Equal((Singleton<GameWord>.Instance.SCORE_NO_ENOUGH, paid), (LastTip(), Coin));
        var kept = g.User();
        Assert.Equal((0, 200, paid), ((int)kept["Score"], (int)kept["Diamond"], (string)kept["Coin"]));
    }

    [Fact]
    public void PreviousMatchTopTenShowsItsPlayersAndMyPlace()
    {
        using var first = Board();
        Tap(first, CF + "btnMidFun1", "UI_Match.btn_ShowMatchFrontRank");   // no match before today
        // Before any previous match, the self rank shows the not-ranked text.
        Assert.Equal("未上榜", UI.uiMatch.ui_MatchFrontRank.selfRank.text);
        // Again disposes first and restarts with yesterday's progress, whose top list has this
        // player alone, first at 3-1.
        using var g = Again(first, Yesterday);
        Tap(g, CF + "btnMidFun1", "UI_Match.btn_ShowMatchFrontRank");
        var top = UI.uiMatch.ui_MatchFrontRank;
        Assert.True(top.list[0].gameObject.activeSelf && !top.list[1].gameObject.activeSelf);
        Assert.Equal(("玩家" + UserId, "1", "3-1"), (top.list[0].playName.text, top.selfRank.text, top.selfStage.text));
        g.Do("UI_MatchFrontRank.btn_closeLogic");
        Assert.False(top.isShow());
    }

    [Fact]
    public void HandbookShowsTheCollectedShareAndItsHelp()
    {
        using var g = Board();
        Tap(g, RB + "btnLogic_HandbookLogic", "UI_Handbook.btn_help");
        var book = UI.uiHandbook;
        // At the start the share reads 2.63%, and the help button shows the second root and
        // switches the icon to list entry 1.
        Assert.Equal("2.63%", book.slider_num.text);
        Assert.True(book.second_root.activeSelf && book.help_icon.sprite == book.help_icon_list[1]);
        g.Do(Back);
        ReachLevel10();
        g.Do(RB + "btnLogic_HandbookLogic");
        // After ReachLevel10 the share reads 26.32%, and reopening the book hides the second root
        // again.
        Assert.Equal("26.32%", book.slider_num.text);
        Assert.False(book.second_root.activeSelf);
    }

    [Fact]
    public void LuckyBoxSpinsPaysAfterAnAdAndKeepsItsCount()
    {
        using var g = Board();
        var box = UI.uiOpenBoxReward;
        var data = Singleton<GameBoxData>.Instance;
        Tap(g, RB + "btnLogic_OpenBox", "UI_OpenBoxReward.btn_start_ani");
        int reward = data.rewardIndex;
        // A second start while the box still spins leaves rewardIndex unchanged, so the prize is
        // picked once.
        g.Do("UI_OpenBoxReward.btn_start_ani");   // still spinning: ignored
        Assert.Equal(reward, data.rewardIndex);
        g.Until(() => box.showRewardTipsNode.activeSelf, 15);
        string value = data.getRewardValue(), before = Coin;
        // The offer line shows the picked prize's coin value in display format.
        Assert.Equal("当前领取可获得金币" + StringMath.getShowString(value), box.txt_cur_can_get_value.text);
        g.Do("UI_OpenBoxReward.btn_adGet");
        g.Until(() => box.btn_RewardOK.activeSelf);
        // After the ad, coins rise by exactly that value.
        Assert.Equal(StringMath.Add(before, value), Coin);
        g.Seconds(1.1f);   // the count line refreshes each second
        // After the one-second refresh, the count line reads 2 of 3 left.
        Assert.StartsWith("当前剩余次数2/3", box.txt_get_value.text);
        g.Do("UI_OpenBoxReward.btn_RewardOKLogic");
        Assert.Single(UI.uiList);
        Tap(g, RB + "btnLogic_OpenBox", "UI_OpenBoxReward.btn_start_ani");
        g.Until(() => box.showRewardTipsNode.activeSelf, 15);
        // Not taking the prize leaves it pending, and the box screen closes.
        g.Do("UI_OpenBoxReward.btn_NoGet");   // not taken: kept for later
        Assert.Single(UI.uiList);
        // 31 seconds passes a 30 s save, and Settle lets it finish before the restart.
        g.Seconds(31);   // saved with the box count every 30 s
        g.Settle();
        using var again = Again(g);
        // After the restart, 2 uses remain and the box opens straight on the pending prize.
        Assert.Equal(2, Singleton<GameBoxData>.Instance.getCanGetValue());
        again.Do(RB + "btnLogic_OpenBox");
        Assert.True(UI.uiOpenBoxReward.showRewardTipsNode.activeSelf);
    }

    [Fact]
    public void SettingsSwitchMusicAndSoundsAndKeepThem()
    {
        using var g = Board();
        Tap(g, CF + "btnMidFun3", "UI_Setting.btn_music");
        var set = UI.uiSetting;
        // Music off stops the background track, clears its clip and switches the icon to the
        // closed image.
        Assert.True(!GzSound.playBackAudioFlag && GzSound.Instance().asource.clip == null);
        Assert.Same(set.close_open_image_list[1], set.icon_btn_music.sprite);
        g.Do("UI_Setting.btn_sound_effect");
        // Both prefs read 0. The default of 1 means a key that was never written would fail the
        // check.
        Assert.Equal((0, 0), (PlayerPrefs.GetInt(GzSound.SOUND_EFFECT_KEY, 1), PlayerPrefs.GetInt(GzSound.BACK_SOUND_KEY, 1)));
        g.Do("UI_Setting.btn_help");
        // Help swaps node1 for node2, and a second tap swaps back.
        Assert.True(set.node2.activeSelf && !set.node1.activeSelf);
        g.Do("UI_Setting.btn_help");
        Assert.True(set.node1.activeSelf);
        g.Do("UI_Setting.btn_close");
        Assert.Single(UI.uiList);
        string dir = g.DataDir;
        g.Dispose();
        // The restarted game reads both switches from the stored prefs, so no load wait is needed
        // before the check.
        using var again = new Game(dir);   // the next start keeps them
        Assert.False(GzSound.playAudioFlag || GzSound.playBackAudioFlag);
    }

    [Fact]
    public void DiamondPopupLeadsToTasksOrTheTurntable()
    {
        using var g = Board();
        // The popup opens beside the stack, leaving uiList with the board alone.
        g.Do("UI_Top.btn_open_diamond");   // a popup beside the stack
        Assert.True(UI.uiDiamond.isShow());
        Assert.Single(UI.uiList);
        g.Do("UI_Diamond.btn_goTask");
        // goTask opens the task screen and hides the popup.
        Assert.True(Top is UI_Task && !UI.uiDiamond.isShow());
        Tap(g, Back, "UI_Top.btn_open_diamond", "UI_Diamond.btn_goTurn");
        Assert.IsType<UI_Turntable>(Top);
        Tap(g, Back, "UI_Top.btn_open_diamond", "UI_Diamond.btn_close");
        Assert.False(UI.uiDiamond.isShow());
        Assert.Single(UI.uiList);
    }

    [Fact]
    public void ButtonsClickWithASoundUnlessSoundsAreOff()
    {
        using var g = Board();
        // Counts the lines in the harness log that carry the click-sound message.
        int Clicks() => g.Log.ToString().Split('\n').Count(l => l.Contains("(audio) play once 'default'"));
        g.Do("GzSoundBtn.clickSound");
        Assert.Equal(1, Clicks());
        // Invoking onClick goes through the button as a real tap would, and two frames let its
        // sound play.
        UnityEngine.Object.FindObjectOfType<GzSoundBtn>().btn.onClick.Invoke();   // the tap itself
        g.Frames(2);
        Assert.Equal(2, Clicks());
        Tap(g, CF + "btnMidFun3", "UI_Setting.btn_sound_effect", "GzSoundBtn.clickSound");
        // With effects off the clickSound line adds nothing, so the count stays at 2.
        Assert.Equal(2, Clicks());
    }
}
