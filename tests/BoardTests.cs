// Issue "The board": buying, merging, moving and selling by drag, eggs, boxes, offers, production,
// autosave and persistence, driven through the host's typed lines on a logged-in game.
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;
using static Game;

/// <summary>
/// Each test starts from a logged-in guest and reads the board through the view slots; a
/// ViewColumnPosition#n name in a drag line points at slot n-1, so #2 is Slot(1).
/// </summary>
public class BoardTests
{
    static ViewColumnSystem Board => ViewColumnSystem.Instance();
    static ColumnPositionItem Slot(int i) => Board.viewList[i].cpi;
    /// <summary>
    /// A snapshot of the first 12 slots' animal ids, with -1 for an empty slot.
    /// </summary>
    static int[] Ids => Enumerable.Range(0, 12).Select(i => Slot(i).animal_id).ToArray();
    /// <summary>
    /// The current stage's currency, parsed as a long.
    /// </summary>
    static long Coin => long.Parse(CurrencySystem.Instance().getCurStageCurrencyValue());
    static string Price => AnimalVarManager.Instance().getCurSelectAnimal().curBuyGameCoin;

    /// Animals put on the first empty slots (the reward path, ColumnSystem.addAnimalOfID).
    static void Put(params int[] ids)
    {
        // Each id goes to the first empty slot in argument order, so on an empty board Put(3, 3)
        // fills slots 0 and 1.
        foreach (var id in ids) ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(id);
    }

    /// <summary>
    /// ColumnJson on the saved user is itself a JSON string, so it is parsed a second time; the
    /// result lists animal_id per saved slot, in order.
    /// </summary>
    static int[] SavedBoard(JsonNode user) =>
        JsonNode.Parse((string)user["ColumnJson"])["datas"].AsArray().Select(d => (int)d["animal_id"]).ToArray();

    /// <summary>
    /// The day's DataMap is keyed by the CountType's integer value written as a string; a missing
    /// key counts as 0.
    /// </summary>
    static int DayCount(Game g, CountType ct) => (int?)g.User()["Day"]["DataMap"][((int)ct).ToString()] ?? 0;

    /// A guest on the main board, the guide skipped with its close button (so it locks no drag area),
    /// the new player's level-1 animal sold (+50) so that the board starts empty.
    static Game Board0()
    {
        var g = Game.LoggedIn().SkipGuide();
        // Dragging slot 0's new-player animal onto the buy button sells it, which leaves all 12
        // slots empty.
        g.Do("drag ViewColumnPosition#1 UI_ColumnBuyBtn");
        return g;
    }

    /// <summary>
    /// Flattens the rows of every combo and takes the first row for that animal; First throws when
    /// the shop does not list it.
    /// </summary>
    static UIShopItem ShopItem(int id) =>
        UIManager.Instance.uiShop.ui_shopNode.comboList.SelectMany(c => c.viewShopItemList).First(i => i.animalVarItem.animal_id == id);

    [Fact]
    public void BuyWithCoinPaysThePriceRaisesItAndSavesCoinShopAndBoard()
    {
        using var g = Board0();
        Assert.Equal("100", Price);
        var coin = Coin;
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        Assert.Equal(1, Slot(0).animal_id);
        // The range allows for one production tick of the new level-1 animal after the purchase.
        Assert.InRange(Coin, coin - 100, coin - 95); // the new animal may have produced once since
        Assert.Equal("107", Price); // 100 x buy_coin_formula 107%
        Assert.Equal("107", UIManager.Instance.uiColumnFunction.view_buyBtn.txt_buyCurrencyValue.text);
        var u = g.User();
        // The saved coin is exactly 100 less, because the sale-time save happens before any
        // production is sent.
        Assert.Equal((coin - 100).ToString(), (string)u["Coin"]); // 301 carries the new total
        Assert.Equal(1, SavedBoard(u)[0]); // 201
        Assert.Contains("\"animal_id\":1,\"curBuyGameCoin\":\"107\",\"buyCount\":1", (string)u["ShopJson"]); // 101

        // At 50 coin a price of 107 cannot be paid: the buy is refused, slot 1 stays empty and no
        // coin is taken.
        CurrencySystem.Instance().setValueOfType(CurrencyType.Coin, "50");
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        Assert.Contains(Tips(), t => t.Contains("金币不足"));
        Assert.Equal(-1, Slot(1).animal_id);
        Assert.Equal(50, Coin);

        // These eleven animals plus the one in slot 0 fill all 12 slots, so the next buy finds no
        // room.
        Put(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1);
        CurrencySystem.Instance().setValueOfType(CurrencyType.Coin, "8000");
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        Assert.Contains(Tips(), t => t.Contains("栏位满了"));
        Assert.InRange(Coin, 8000, 8005); // not charged; the bought animal may have produced once
    }

    [Fact]
    public void ShopBuysByCoinAndByDiamondAndRefreshesOnTheCurrencyEvents()
    {
        using var g = Board0();
        Put(3, 3);
        // Slots 0 and 1 merge into a 4 at slot 0, leaving slot 1 empty for the next Put.
        g.Drag(1, 0); // new max 4: animal 4 unlocked
        Put(5, 5);
        // The 5s fill slots 1 and 2 and merge into a 6 at slot 1, so the board is 4, 6, then empty
        // from slot 2 on.
        g.Drag(2, 1); // new max 6: animal 4 is two levels under, so sold for diamonds
        g.Do("UI_ColumnNewAni.btnClose");
        g.Do("UI_ColumnFunction.btnBottomFun3");
        var shop = UIManager.Instance.uiShop;
        Assert.True(shop.isShow());
        Assert.Equal("100", ShopItem(1).txt_price.text);
        var coin = Coin;
        // The bought level-1 animal goes to slot 2, the first empty slot after the two merges.
        g.Do("UIShopItem#0.btn_buyLogic");
        Assert.Contains(Tips(), t => t.Contains("购买成功"));
        Assert.Equal(1, Slot(2).animal_id);
        Assert.Equal("107", ShopItem(1).txt_price.text); // 32002 refreshed the row
        Assert.Equal(Coin.ToString(), shop.txt_currencyValue.text); // 21001 refreshed the balance
        Assert.Equal((coin - 100).ToString(), (string)g.User()["Coin"]);

        Assert.Equal(ShopItemShowType.ST_CAN_BUY_DIAMOND, ShopItem(4).showType);
        Assert.Equal("40", ShopItem(4).txt_price.text);
        ShopItem(4).btn_buyLogic();
        g.Frames(3);
        Assert.Equal(4, Slot(3).animal_id);
        // Paying the diamond price of 40 leaves 60.
        Assert.Equal(60, CurrencySystem.Instance().getDiamondValue());
        Assert.Equal(60, (int)g.User()["Diamond"]); // 800

        // the newest level is shown but not sold yet
        Assert.Equal(ShopItemShowType.ST_CAN_NOT_BUY_OF_LV, ShopItem(6).showType);
        // A level that is shown but not yet sold places nothing on the board.
        ShopItem(6).btn_buyLogic();
        Assert.Equal(-1, Slot(4).animal_id);
    }

    [Fact]
    public void ShortOfCoinAnAdPaysThePriceOfTheDearestBuyableAnimal()
    {
        using var g = Board0();
        CurrencySystem.Instance().setValueOfType(CurrencyType.Coin, "30");
        // The ad pays 100, the price of the dearest buyable animal, so 30 coin becomes 130.
        g.Do("UI_ColumnBuyBtn.btnADBuy"); // the server's GoldAutoAD: straight to the ad
        g.Until(() => Coin == 130);
        Assert.True(Board.ui_getCoinReward.gameObject.activeSelf);
        Assert.Equal("100", Board.ui_getCoinReward.getValue.text);
        g.Do("UI_ColumnCoinReward.btn_OK");
        Assert.Equal("130", (string)g.User()["Coin"]);

        CurrencySystem.Instance().setValueOfType(CurrencyType.Coin, "30");
        g.Do("UI_ColumnFunction.btnBottomFun3");
        // Short of coin, the shop row opens the get-coin offer instead of buying.
        g.Do("UIShopItem#0.btn_buyLogic"); // short: the get-coin offer
        Assert.True(Board.ui_get_currency.gameObject.activeSelf);
        Assert.Contains("100", Board.ui_get_currency.txt_currencyValue.text);
        g.Do("UI_ColumnGetCurrency.btn_ADGetCurrency"); // the same ad again within ad_cooldown
        Assert.Contains(Tips(), t => t.Contains("广告冷却"));
        // Ten seconds clear the ad cooldown, so the same button now plays the ad.
        g.Seconds(10);
        g.Do("UI_ColumnGetCurrency.btn_ADGetCurrency");
        g.Until(() => Coin == 130);
        Assert.False(Board.ui_get_currency.gameObject.activeSelf);
    }

    [Fact]
    public void DragMergesTwoOfALevelCountsTheTaskOnceAndShowsTheNewLevel()
    {
        using var g = Board0();
        Put(1, 1);
        // The dragged animal merges into the target, so the level 2 lands in slot 0 and slot 1 is
        // emptied.
        g.Drag(1, 0);
        Assert.Equal(new[] { 2, -1 }, Ids.Take(2));
        Assert.Equal(2, Singleton<GameTempData>.Instance.getCurStageMaxLv());
        var ani = Board.ui_new_ani;
        Assert.True(ani.gameObject.activeSelf);
        Assert.Equal("2", ani.txt_lv.text);
        g.Seconds(2);
        // The bar shows the new level over 38 levels: 2/38 is 5.26%.
        Assert.Equal("5.26%", ani.txt_cur_progress.text); // the unlock animation ran on to the bar: 2/38
        var u = g.User();
        Assert.Equal(1, (int)u["Day"]["TaskProgress"][((int)TaskSubType.TST_COMBO_ANIMAL).ToString()]); // 601 once
        Assert.Equal(2, SavedBoard(u)[0]);
        Assert.Equal(2, (int)u["MaxLv"]);

        // Dropping an animal back on its own slot neither moves nor merges it.
        g.Drag(0, 0); // dropped back on its own slot: nothing
        Assert.Equal(new[] { 2, -1 }, Ids.Take(2));
    }

    [Fact]
    public void DragMovesOrSwapsAndSavesTheBoardButNotOntoAnEgg()
    {
        using var g = Board0();
        Put(1, 2);
        // Moving onto an empty slot leaves the source empty: the 1 goes from slot 0 to slot 5.
        g.Drag(0, 5);
        Assert.Equal(new[] { -1, 2, -1, -1, -1, 1 }, Ids.Take(6));
        // Different levels swap places instead of merging.
        g.Drag(1, 5);
        Assert.Equal(new[] { -1, 1, -1, -1, -1, 2 }, Ids.Take(6));
        Assert.Equal(Ids, SavedBoard(g.User()));

        Singleton<GameLogic>.Instance.addEggLogic(GzEventParam.GetParam(3), true);
        Assert.True(Slot(3).hasEgg());
        // An egg slot is no drop target: the 2 stays in slot 5 and the egg stays in slot 3.
        g.Drag(5, 3);
        Assert.Equal(2, Slot(5).animal_id);
        Assert.True(Slot(3).hasEgg());
    }

    [Fact]
    public void DragOntoTheBuyButtonSellsForTheTableValue()
    {
        using var g = Board0();
        Put(3, 3);
        var coin = Coin;
        g.Do("drag ViewColumnPosition#2 UI_ColumnBuyBtn");
        Assert.Equal(-1, Slot(1).animal_id);
        var u = g.User();
        // Level 3 sells for 200 coin, and the saved board shows slot 1 cleared.
        Assert.Equal(coin + 200, long.Parse((string)u["Coin"])); // tb_z_animal_constant sell of level 3
        Assert.Equal(new[] { 3, -1 }, SavedBoard(u).Take(2));

        coin = Coin;
        // Dragging an empty slot sells nothing; any coin gained is the level 3's own production.
        g.Do("drag ViewColumnPosition#3 UI_ColumnBuyBtn"); // an empty slot
        Assert.InRange(Coin - coin, 0, 20); // at most what the level 3 made meanwhile
    }

    [Fact]
    public void InTheGuidesMergeStepTheDragStaysInItsArea()
    {
        using var g = Game.LoggedIn();
        // The first buy in the guide moves it on to the merge step.
        g.Do("UI_ColumnBuyBtn.btnBuyLogic"); // guide step 1 -> 2 (merge)
        Assert.Equal(Guide_Step.S_2_COMBO, UIManager.Instance.uiGuide.curGuideStep);
        Put(1);
        var coin = Coin;
        // While the guide holds the drag inside its area, the drag never reaches the buy button,
        // so nothing is sold.
        g.Do("drag ViewColumnPosition#2 UI_ColumnBuyBtn"); // held inside guideLockMoveArea: no sale
        Assert.Equal(new[] { 1, 1 }, Ids.Take(2));
        Assert.InRange(Coin - coin, 0, 10);
        g.Drag(1, 0);
        Assert.Equal(2, Slot(0).animal_id);
        Assert.Equal(Guide_Step.S_3_NEW_ANIMAL, UIManager.Instance.uiGuide.curGuideStep);
        // Finishing the merge step restores the default move area.
        Assert.Equal(Board.defaultMoveArea, Board.moveArea);
    }

    [Fact]
    public void TwoLevel37AnimalsSpinTheLotteryToThePetTheServerChose()
    {
        using var g = Board0();
        Put(37, 37);
        // The pet the wheel lands on is already fixed before the spin; passing false reads it
        // without asking for a new one.
        int pet = Singleton<GameTempData>.Instance.getLvUpPetID(false); // from the 202 of the login
        Assert.InRange(pet, 38, 46);
        g.Drag(1, 0);
        var wheel = UIManager.Instance.uiComboTopTurntable;
        Assert.True(wheel.isShow());
        g.Do("UI_ComboTopTurntable.btn_start_ani");
        // The close button does nothing while the wheel spins.
        g.Do("UI_ComboTopTurntable.btn_close"); // ignored while it spins
        Assert.True(wheel.isShow());
        g.Seconds(6);
        Assert.False(wheel.isShow());
        Assert.Equal(new[] { pet, -1 }, Ids.Take(2));
        Assert.Equal(pet, SavedBoard(g.User())[0]);
    }

    [Fact]
    public void TheServersLotteryPetIsAlwaysOneTheWheelHolds()
    {
        using var g = Board0();
        // Sixty times over, a new pet is requested with true and settled, and each answer must lie
        // within the wheel's range of 38 to 46.
        for (int i = 0; i < 60; i++)
        {
            Singleton<GameTempData>.Instance.getLvUpPetID(true); // 202
            g.Settle();
            Assert.InRange(Singleton<GameTempData>.Instance.getLvUpPetID(false), 38, 46);
        }
    }

    [Fact]
    public void LuckyMergeOfferAddsALevelForAnAdOrCloses()
    {
        using var g = Board0();
        GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV = true; // the developer switch standing for a lucky roll
        Put(8, 8);
        g.Drag(1, 0);
        Assert.True(Board.ui_doubleLv.gameObject.activeSelf); // 32300
        // Closing the offer keeps the plain merge result of 9.
        g.Do("UI_ColumnDoubleLv.btn_Close");
        Assert.False(Board.ui_doubleLv.gameObject.activeSelf);
        Assert.Equal(9, Slot(0).animal_id);

        // The 9 goes to slot 1 and merges with slot 0's 9 into a 10.
        Put(9);
        g.Drag(1, 0);
        Assert.Equal(10, Slot(0).animal_id);
        // Watching the ad adds one more level to the merged animal, from 10 to 11.
        g.Do("UI_ColumnDoubleLv.btn_AD_Get");
        g.Until(() => Slot(0).animal_id == 11);
        Assert.False(Board.ui_doubleLv.gameObject.activeSelf);
        Assert.Equal(1, DayCount(g, CountType.CT_DOUBLE_LV)); // 1302

        GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV = false;
        // LowestDraw makes every roll its minimum, 0, which falls within 500 out of 10000.
        GzUnityTools.r = new LowestDraw();              // a roll of 0 is within the 500-in-10000 lucky chance
        Put(6, 6);
        // The 6s fill slots 1 and 2, since slot 0 holds the 11.
        g.Drag(2, 1);
        Assert.True(Board.ui_doubleLv.gameObject.activeSelf);
    }

    /// Every roll draws its lowest value.
    sealed class LowestDraw : System.Random { public override int Next(int minValue, int maxValue) => minValue; }

    [Fact]
    public void KeepOriginalOfferGivesTheLowerAnimalBackByAdOrFree()
    {
        using var g = Board0();
        GzTest.TEST_FORCE_COMBO_SAVE_OLD = true;
        Put(9, 9);
        // 9 and 9 merge into a 10 at slot 0, and the offer names the 9 that was used up.
        g.Drag(1, 0);
        Assert.True(Board.ui_saveOld.gameObject.activeSelf); // 32301
        Assert.Equal("9", Board.ui_saveOld.txt_lv.text);
        // Watching the ad gives the 9 back into slot 1.
        g.Do("UI_ColumnSaveOld.btn_ADGet");
        g.Until(() => Slot(1).animal_id == 9);
        Assert.Equal(10, Slot(0).animal_id);
        Assert.Equal(1, DayCount(g, CountType.CT_SAVE_OLD));

        // The 9 is moved to slot 2, a new 9 fills slot 1, and the two merge into a 10 at slot 2;
        // the free choice puts a 9 back in slot 1.
        g.Drag(1, 2); // move it away, then merge two more
        Put(9);
        g.Drag(1, 2);
        g.Do("UI_ColumnSaveOld.btn_DefaultGet");
        Assert.Equal(new[] { 10, 9, 10 }, Ids.Take(3));
        Assert.False(Board.ui_saveOld.gameObject.activeSelf);

        // The 10 goes to slot 3 and merges with slot 2's 10 into an 11; closing the offer gives
        // nothing back, so slot 3 stays empty.
        Put(10);
        g.Drag(3, 2);
        g.Do("UI_ColumnSaveOld.btnClose");
        Assert.Equal(new[] { 10, 9, 11, -1 }, Ids.Take(4));
    }

    [Fact]
    public void EggHatchesForAnAdOrIsDiscarded()
    {
        using var g = Board0();
        GzTest.TEST_FORCE_COMBO_CREATE_EGG = true; // the developer switch standing for the 70% roll
        Put(11, 11);
        // 11 and 11 make a 12, below level 13, so the forced roll lays no egg.
        g.Drag(1, 0);
        Assert.False(Slot(1).hasEgg()); // no egg under level 13
        Put(13, 13);
        // 13 and 13 merge into a 14 at slot 1, and the egg takes the freed slot 2.
        g.Drag(2, 1);
        Assert.True(Slot(2).hasEgg());
        Assert.Equal(1, DayCount(g, CountType.CT_EGG_COUNT));
        g.Do("EggEffectAni#2.btnClick");
        var egg = Board.ui_eggGet;
        Assert.True(egg.gameObject.activeSelf);
        // The hatch is the dearest buyable level: the board's max of 14 less 4 gives 10.
        Assert.Equal(10, egg.animalID); // the dearest buyable animal: max 14 - 4
        g.Do("UI_ColumnEggGet.btn_ADGet");
        g.Until(() => Slot(2).animal_id == 10);
        Assert.False(Slot(2).hasEgg());
        Assert.True(Board.ui_new_ani.gameObject.activeSelf);

        Put(14);
        // The 14 from slot 3 merges into slot 1, and the egg fills slot 3.
        g.Drag(3, 1);
        Assert.True(Slot(3).hasEgg());
        g.Do("EggEffectAni#3.btnClick");
        // Closing the egg popup discards the egg and leaves its slot empty.
        g.Do("UI_ColumnEggGet.btnClose");
        Assert.False(Slot(3).hasEgg());
        Assert.Equal(-1, Slot(3).animal_id);
    }

    [Fact]
    public void GiftBoxComesAtLevelSevenAndPaysTheFactorTimesCoinPerSecond()
    {
        using var g = Board0();
        Put(6, 6);
        // 6 and 6 make a 7, which starts the gift-box timer.
        g.Drag(1, 0); // max 7 = coin_level: the box timer starts
        g.Until(() => Slot(1).hasBox(), 12);
        Assert.Equal(1, DayCount(g, CountType.CT_BOX_COUNT));
        // Dropping on the box is refused, so the 7 stays in slot 0.
        g.Drag(0, 1); // a box is no drop target
        Assert.Equal(7, Slot(0).animal_id);

        g.Do("ViewColumnPosition#2.clickBoxLogic"); // the ad, then the reward popup
        g.Until(() => Board.ui_getCoinReward.gameObject.activeSelf);
        string reward = Board.ui_getCoinReward.addCoinValue;
        // 300 times 320 over 5 seconds gives 19200.
        Assert.Equal((300 * 320 / 5).ToString(), reward); // coin_confficient x (produce 320 per 5 s)
        var coin = Coin;
        g.Do("UI_ColumnCoinReward.btn_OK");
        Assert.False(Slot(1).hasBox());
        g.Until(() => Coin >= coin + 19200);
        // The coin gained beyond the reward is at most one production tick of the 7.
        Assert.InRange(Coin - coin - 19200, 0, 320);
    }

    [Fact]
    public void AdRewardsOnTheBoardReachTheServerAndAClaimedBoxStaysGone()
    {
        string dir;
        using (var g = Board0())
        {
            dir = g.DataDir;
            // A saveTime of DateTime.MaxValue ticks keeps the timer from placing a box, so the
            // only box is the one added below.
            Singleton<ColumnBoxLogic>.Instance.saveTime = System.DateTime.MaxValue.Ticks; // the box timer held off: one box, put below
            GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV = true;
            Put(8, 8);
            // 8 and 8 merge into a 9, and the ad turns it into a 10.
            g.Drag(1, 0);
            g.Do("UI_ColumnDoubleLv.btn_AD_Get");
            g.Until(() => Slot(0).animal_id == 10);
            Assert.Equal(10, SavedBoard(g.User())[0]);                  // lucky merge
            GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV = false;
            GzTest.TEST_FORCE_COMBO_SAVE_OLD = true;
            Put(9, 9);
            // 9 and 9 fill slots 1 and 2 and merge into a 10 at slot 1; the ad then puts a 9 back
            // in slot 2.
            g.Drag(2, 1);
            g.Do("UI_ColumnSaveOld.btn_ADGet");
            g.Until(() => Slot(2).animal_id == 9);
            Assert.Equal(new[] { 10, 10, 9 }, SavedBoard(g.User()).Take(3)); // keep-original
            GzTest.TEST_FORCE_COMBO_SAVE_OLD = false;
            GzTest.TEST_FORCE_COMBO_CREATE_EGG = true;
            Put(13, 13);
            // 13 and 13 fill slots 3 and 4 and merge into slot 3; the egg left in slot 4 hatches
            // to 10, the max of 14 less 4.
            g.Drag(4, 3);
            g.Do("EggEffectAni#4.btnClick");
            g.Do("UI_ColumnEggGet.btn_ADGet");
            g.Until(() => Slot(4).animal_id == 10);
            Assert.Equal(10, SavedBoard(g.User())[4]);                  // egg hatched
            // The box takes slot 5, the first empty slot, which ViewColumnPosition#6 points at.
            Singleton<GameLogic>.Instance.addBoxLogic(true);
            Assert.True(Slot(5).hasBox());
            g.Do("ViewColumnPosition#6.clickBoxLogic");
            g.Until(() => Board.ui_getCoinReward.gameObject.activeSelf);
            g.Do("UI_ColumnCoinReward.btn_OK");
            Assert.DoesNotContain("\"isColumnBox\":true", (string)g.User()["ColumnJson"]);
        }
        // The second game starts in the same data directory, so the box must not come back from
        // the save.
        using (var g = new Game(dir))
        {
            g.UntilLoaded();
            g.Frames(3);
            Assert.False(Slot(5).hasBox());
        }
    }

    [Fact]
    public void NewAnimalShowcaseClosesOrShares()
    {
        using var g = Board0();
        Put(1, 1);
        g.Drag(1, 0);
        g.Do("UI_ColumnNewAni.btnClose");
        Assert.False(Board.ui_new_ani.gameObject.activeSelf);
        Put(1, 1);
        // Reaching level 2 a second time shows no showcase; only the first 3 below opens it.
        g.Drag(2, 1); // level 2 again: no showcase
        Assert.False(Board.ui_new_ani.gameObject.activeSelf);
        g.Drag(1, 0);
        Assert.True(Board.ui_new_ani.gameObject.activeSelf);
        g.Do("UI_ColumnNewAni.btn_Share");
        Assert.False(Board.ui_new_ani.gameObject.activeSelf);
        Assert.True(UIManager.Instance.uiShareFriend.isShow());
    }

    [Fact]
    public void AnimalsProduceTheirValueEveryFiveSecondsAndAutosaveSendsIt()
    {
        using var g = Board0();
        var coin = Coin;
        // With no animals on the board, six seconds add no coin.
        g.Seconds(6); // an empty board makes nothing
        Assert.Equal(coin, Coin);
        Put(3);
        // A level 3 makes 20 coin per five-second cycle.
        g.Seconds(5.1f);
        Assert.Equal(coin + 20, Coin);
        Assert.Equal("+20", Board.viewList[0].txt_AddCurrency.text);
        Assert.Equal(coin.ToString(), (string)g.User()["Coin"]); // production alone sends nothing
        // Only the autosave sends the produced coin, within its 15-second interval.
        g.Until(() => (string)g.User(false)["Coin"] != coin.ToString(), 16); // coin_update 15 s: 301
        Assert.InRange(Coin - long.Parse((string)g.User()["Coin"]), 0, 20);
    }

    [Fact]
    public void InAMatchTheBoardBuysAndSavesWithTheMatchCoin()
    {
        using var g = Board0();
        Put(9, 9);
        // 9 and 9 make a 10, the level that opens the match.
        g.Drag(1, 0); // level 10 opens the match
        g.Do("UI_ColumnNewAni.btnClose");
        g.Do("UI_ColumnFunction.btnMidFun1");
        g.Do("UI_Match.btnInMatch");
        Assert.True(StageTempSystem.Instance().isMatchStage());
        // Entering the match swaps in the match's own empty board.
        Assert.All(Ids, id => Assert.Equal(-1, id)); // the board swapped to the match's (45000)
        g.Do("UI_ColumnBuyBtn.btnBuyLogic");
        Assert.Equal(1, Slot(0).animal_id);
        g.Settle();
        // The match record is the first entry under the first key of the server's Matches.
        var match = ServerFile(g.DataDir)["Matches"].AsObject().First().Value.AsObject().First().Value;
        Assert.Equal(CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Match), (string)match["CoinStr"]); // 1102
        Assert.Contains("\"animal_id\":1,\"p_index\":0", (string)match["PetListJson"]);
        Assert.Equal(-1, SavedBoard(g.User())[1]); // the default board is left as it was

        g.Do("UI_ColumnFunction.btnMidFun1"); // back
        Assert.True(StageTempSystem.Instance().isDefaultStage());
        // Leaving the match restores the default board and its 10 in slot 0.
        Assert.Equal(10, Slot(0).animal_id);
    }

    [Fact]
    public void ASecondStartShowsTheSameBoardShopAndBalance()
    {
        string dir, coin;
        int[] board;
        using (var g = Board0())
        {
            dir = g.DataDir;
            Put(3, 3);
            // 3 and 3 merge into a 4 at slot 0, and the buy puts a 1 in slot 1 and raises the
            // price to 107.
            g.Drag(1, 0);
            g.Do("UI_ColumnBuyBtn.btnBuyLogic");
            board = Ids;
            coin = (string)g.User()["Coin"];
        }
        // Started in the same directory, the game logs in with the saved token and rebuilds the
        // board, price, balance and max level.
        using (var g = new Game(dir)) // the saved token logs in by itself
        {
            g.UntilLoaded();
            g.Frames(3);
            Assert.Equal(board, Ids);
            Assert.Equal("107", Price);
            Assert.Equal(coin, Coin.ToString());
            Assert.Equal(4, Singleton<GameTempData>.Instance.getCurStageMaxLv());
        }
    }
}
