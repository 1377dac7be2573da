// Issue "Developer tools": the GM panel, the loading step button and the inspector switches, each run
// through the host's typed lines (a switch set with `Type.field value` acts on the next Update).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Drives the game's developer tools through the test host and checks what each one changes. Each
/// test builds a Game, either fresh or already logged in through Game.LoggedIn, and sends typed
/// lines with g.Do. A line of the form `Type.field value` sets a switch, and setting an
/// action-named switch to 1 fires it. Delayed effects are waited out with Until, Seconds, Frames or
/// Settle before the test asserts on client singletons, the user record from g.User(), the server
/// file or the captured log. The static isTestUser flag is the one shared setting, and the GM test
/// clears it in a finally block.
/// </summary>
public class ToolsTests
{
    [Fact]
    public void GmPanelShowsForATestUserAndRunsTheTabFunctions()
    {
        // The flag is set before the Game is built, and the finally block clears it even when an
        // assertion throws, so a failure here cannot leave later tests running as a test user.
        AndroidJavaObject.isTestUser = true;
        try
        {
            using var g = new Game();
            // The test waits until the login screen and the examine step are both done, so the
            // hidden-panel check runs before any login has happened.
            g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
            Assert.False(GzNodeOfUGUI.instance.gameObject.activeSelf); // not a test device
            g.Do("UI_Login.btnLogic_LoginTourist");
            g.UntilLoaded();
            Assert.True(GzNodeOfUGUI.instance.gameObject.activeSelf);
            Assert.True(Reporter.donot_destroy);

            // testButtonLogic opens the panel, and the funPageFun lines then move between its
            // tabs.
            g.Do("GzNodeOfUGUI.testButtonLogic");
            g.Do("GzNodeOfUGUI.funPageFun fun7"); // left on the first page stays there
            Assert.Equal(0, GzNodeOfUGUI.instance.curPageIndex);
            g.Do("GzNodeOfUGUI.funPageFun fun6");
            Assert.Equal("货币", GzNodeOfUGUI.instance.funTypeLbl.text);
            Assert.Equal("加1K", GzNodeOfUGUI.instance.fun2.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text);
            // Coin is a string, so the expected total is built with StringMath.Add and not with
            // integer addition. For example, "2500" becomes "3500".
            string coin = Coin;
            g.Do("GzNodeOfUGUI.fun2Click");
            Assert.Equal(StringMath.Add(coin, "1000"), (string)g.User()["Coin"]); // 301 with the new total

            // The page index is set directly as a switch instead of stepping there with
            // funPageFun.
            g.Do("GzNodeOfUGUI.curPageIndex 2");
            g.Do("GzNodeOfUGUI.funPageFun fun4"); // 研究所
            g.Do("GzNodeOfUGUI.fun2Click");
            // getLastItem gives the highest research level. Assert.All fails as soon as any entry
            // in varLv is below it.
            int last = BattleResearchDictSystem.Instance().getLastItem().lv;
            Assert.All(Singleton<BattleResearchVarData>.Instance.varLv, lv => Assert.Equal(last, lv));

            g.Do("GzNodeOfUGUI.curPageIndex 3");
            g.Do("GzNodeOfUGUI.funPageFun fun1"); // 计数器
            g.Do("GzNodeOfUGUI.fun1Click");
            // User(false) is read again on every poll until the number of DataMap entries equal to
            // zero matches CT_END.
            g.Until(() => g.User(false)["Day"]["DataMap"].AsObject().Count(kv => (int)kv.Value == 0) == (int)CountType.CT_END); // 1302 for each
        }
        finally { AndroidJavaObject.isTestUser = false; }
    }

    [Fact]
    public void LoadingStepButtonAndProgressSwitches()
    {
        using (var g = new Game())
        {
            // A fresh Game starts at LS_NULL. The step button only begins the advance, so Until
            // waits for the server-wait state to arrive.
            Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
            g.Do("UI_Loading.btn_NextLoadingSta");
            g.Until(() => SingletonMono<GameSta>.Instance.loadSta == LoadSta.LS_LOAD_SERVER_WAIT);
        }
        using (var g = Game.LoggedIn())
        {
            // The maximum is set before test_set_max fires. The one-second wait gives the label
            // time to show "60%" before test_clear brings it back to "0%".
            g.Do("UI_Loading.test_progress_max_value 60");
            g.Do("UI_Loading.test_set_max 1");
            g.Seconds(1);
            Assert.Equal("60%", UIManager.Instance.uiLoading.txt_progress_value.text);
            g.Do("UI_Loading.test_clear 1");
            g.Seconds(1);
            Assert.Equal("0%", UIManager.Instance.uiLoading.txt_progress_value.text);
        }
    }

    // ---------------------------------------------------------------- inspector switches

    [Fact]
    public void TestProtocolSetsCurrencyAndStageOnTheServer()
    {
        using var g = Game.LoggedIn();
        // The order matters: setCurrency sends whatever currency_value holds at that moment.
        g.Do("TestProtocol.currency_value 123456");
        g.Do("TestProtocol.setCurrency 1");
        Assert.Equal("123456", (string)g.User()["Coin"]); // 301
        // The mode and the id are both set before setStage fires, so the server stores stage 3.
        g.Do("TestProtocol.stage_mode_type SMT_DEFAULT");
        g.Do("TestProtocol.stage_id 3");
        g.Do("TestProtocol.setStage 1");
        Assert.Equal(3, (int)g.User()["StageLevel"]); // 401
    }

    [Fact]
    public void TestRankProtocolChangesTheMatchStageAndSendsItsProgress()
    {
        using var g = Game.LoggedIn();
        g.Do("TestRankProtocol.stage_id 3");
        g.Do("TestRankProtocol.stage_sub_id 2");
        g.Do("TestRankProtocol.change_stage 1");
        // Stage 3 with sub-stage 2 gives a protocol progress of 302.
        Assert.Equal(302, StageTempSystem.Instance().getMatchStage().getProtocolProgress());
        g.Do("TestRankProtocol.sendUpdateMatchRank 1");
        // Settle lets the send reach the server file before it is read. The `?.` skips any match
        // that has no entry for this user instead of throwing.
        g.Settle();
        Assert.Contains(ServerFile(g.DataDir)["Matches"].AsObject(), m => (int?)m.Value[UserId]?["Progress"] == 302); // 1203
    }

    [Fact]
    public void TestAdChecksTheDailyCapBeforeTheVideo()
    {
        using var g = Game.LoggedIn();
        // The count is set to the daily maximum, so isPrepare hits the cap and shows the
        // AD_COUNT_OUT tip. The reward callback is then fired on its own.
        g.Do("GameADCount.allADCount " + GameConfig.GetOneDayMaxShowRewardCount());
        g.Do("TestAD.isPrepare 1");
        Assert.Equal(Singleton<GameWord>.Instance.AD_COUNT_OUT, LastTip());
        g.Do("TestAD.test_reward_callback 1");
        Assert.True(g.Logged("LoadVideoComplete"));
    }

    [Fact]
    public void TestAnimalPutsAnAnimalOnTheBoardButNoEggBelowItsLevel()
    {
        using var g = Game.LoggedIn();
        var board = ColumnManager.Instance().getCurColumnSystem();
        // initColumnData puts animal ID 1 in board slot 0.
        g.Do("TestAnimal.initColumnData 1");
        Assert.Equal(1, board.getColumnItemOfIndex(0).getAnimalID());
        g.Do("TestAnimal.testCreateEgg 1"); // the best animal is under level 13: no egg
        Assert.True(board.notEgg());
    }

    [Fact]
    public void TestShopVarPicksTheBestOffer()
    {
        using var g = Game.LoggedIn();
        // newCreate is run through g.Boot.Execute, and the instance it makes is then looked up
        // with FindObjectOfType.
        g.Boot.Execute("TestShopVar.newCreate 1");
        g.Do("TestShopVar.checkOrder 1");
        // checkOrder needs 0.6 seconds to finish before best_lv can be read.
        g.Seconds(0.6f);
        var shop = UnityEngine.Object.FindObjectOfType<TestShopVar>();
        Assert.Equal(5, shop.best_lv); // 200 at weight 1 beats 180 at weight 2
        g.Do("TestShopVar.updateToGameData 1"); // the offers of the board's animals
        g.Seconds(0.6f);
        Assert.Equal(1, shop.best_lv);
    }

    [Fact]
    public void TestJsonBuildsAndReadsTheHotDownManifest()
    {
        using var g = Game.LoggedIn();
        g.Do("TestJson.createEximaneJson 1");
        // Only a prefix of the manifest is matched, so the first two file entries must come out in
        // this order.
        Assert.True(g.Logged("\"hotDownData\":{\"datas\":[{\"file_name\":\"research_price_config\",\"edit\":1},{\"file_name\":\"config_cash\""));
        // The value is typed with single quotes, but the log is checked for the double-quoted
        // form.
        g.Do("TestJson.tempData {'ServerEditor':'2.5'}");
        g.Do("TestJson.reCreate 1");
        Assert.True(g.Logged("{\"ServerEditor\":\"2.5\""));
    }

    [Fact]
    public void TestTimeFormatsACurrencyValue()
    {
        using var g = Game.LoggedIn();
        g.Do("TestTime.currencyValue 123456789");
        g.Do("TestTime.printCurrencyValue 1");
        Assert.True(g.Logged("1.23亿"));
    }

    [Fact]
    public void TestMatchTimeCountsDownToTheMatchEnd()
    {
        using var g = Game.LoggedIn();
        g.Do("TestMatchTime.delayTime 0");
        g.Seconds(1.1f);
        // DateTime ticks are 100 ns each, so dividing by 10,000,000 gives whole seconds. The
        // displayed value is the last word of the output. With 100 seconds left, it must fall
        // between 98 and 100. Math.Max keeps the lower bound at 1 or more.
        long left = (Singleton<GameMatchData>.Instance.clientMatchEndTime - DateTime.Now.Ticks) / 10000000;
        var shown = long.Parse(g.Do("TestMatchTime.diffTime").Split(' ').Last());
        Assert.InRange(shown, Math.Max(1, left - 2), left);
    }

    [Fact]
    public void TestDestroyRunsItsTweenAndDestroysItself()
    {
        using var g = Game.LoggedIn();
        g.Do("TestDestroy.testDOTween 1");
        // A wait of 4.2 seconds lets the tween finish. The x position is then compared with -100
        // to three decimal places.
        g.Seconds(4.2f);
        Assert.True(g.Logged("dotween over"));
        Assert.Equal(-100, UnityEngine.Object.FindObjectOfType<TestDestroy>().targetGO.transform.localPosition.x, 3);
        g.Do("TestDestroy.testDestroy 1");
        // testDestroy removes the component's object, so the scene no longer holds any
        // TestDestroy.
        Assert.Null(UnityEngine.Object.FindObjectOfType<TestDestroy>());
    }

    [Fact]
    public void TestGzSoundPlaysTheBackgroundMusic()
    {
        using var g = Game.LoggedIn();
        g.Do("TestGzSound.test_initData 1");   // registers the music's key (8)
        g.Do("TestGzSound.test_playBack 1");
        Assert.True(g.Logged("(audio) play once 'back'"));   // not the start-up music's "(audio) play 'back' (loop)"
    }

    [Fact]
    public void TestGzEventPrintsTheEventRegistry()
    {
        using var g = Game.LoggedIn();
        g.Do("Test_GzEvent.test_print 1");
        Assert.True(g.Logged("40101"));
    }

    [Fact]
    public void TesgGzLogicReportsTheStackTrace()
    {
        using var g = Game.LoggedIn();
        g.Do("TesgGzLogic.initUserDataManager 1");
        Assert.True(g.Logged("TKE_LOG_STACK_TRACE"));
    }

    [Fact]
    public void StringMathToolsTakesAPercentage()
    {
        using var g = Game.LoggedIn();
        g.Do("StringMathTools.value1 200");
        g.Do("StringMathTools.value2 2500");
        // The expected line includes its trailing newline, so a longer number such as 500 would
        // not match.
        g.Do("StringMathTools.test2 1");
        Assert.True(g.Logged("[error] 50\n"));
    }

    [Fact]
    public void GzSecretAddsDiamondsHereAndOnTheServer()
    {
        using var g = Game.LoggedIn();
        // addCurrency changes the local count at once, but the server copy changes later, which is
        // why Until polls for it. subCurrency changes only the local count, so the server stays
        // 100 higher.
        int diamonds = Diamonds;
        g.Do("GzSecret.addCurrency 1");
        Assert.Equal(diamonds + 100, Diamonds);
        g.Until(() => (int)g.User(false)["Diamond"] == diamonds + 100); // 301
        g.Do("GzSecret.subCurrency 1"); // here only
        Assert.Equal(diamonds, Diamonds);
        Assert.Equal(diamonds + 100, (int)g.User()["Diamond"]);
    }

    [Fact]
    public void ReadTextReadsTheTablesAgain()
    {
        using var g = Game.LoggedIn();
        // The in-memory value is changed to 9. Once isInit is cleared, reading the tables again
        // puts back their value of 5.
        var item = (GameConfigItem)Singleton<GameConfig>.Instance.map.getSystemItemDataOfKey("coin_up");
        item.value = "9";
        g.Do("ReadText.testReadAll 1"); // read already: nothing
        g.Do("ReadText.isInit 0");
        g.Do("ReadText.testReadAll 1");
        Assert.Equal(5, GameConfig.GetValueOfInt("coin_up"));
    }

    [Fact]
    public void NetBaseManagerTestSendsKey10AndReadsItsNestedReply()
    {
        using var g = Game.LoggedIn();
        g.Do("NetManager.netManagertLogic.test 1");
        // Ten frames give the reply time to arrive. The regex looks for an error-level line with
        // "op" followed by digits.
        g.Frames(10);
        Assert.Matches(@"\[error\] op\d+", g.Log.ToString());
    }

    [Fact]
    public void CreateQrCodeDrawsTheCodeOnce()
    {
        using var g = Game.LoggedIn();
        g.Do("CreateQRCode.testCreateQRCode 1");
        var qr = SingletonMono<CreateQRCode>.Instance.uitexture.texture;
        Assert.Equal((256, 256), (qr.width, qr.height)); // its content is read back by the share test (CashTests)
        g.Do("CreateQRCode.code_str other");
        g.Do("CreateQRCode.testCreateQRCode 1"); // made already: kept
        // Assert.Same checks that it is the same texture object, not just an equal one.
        Assert.Same(qr, SingletonMono<CreateQRCode>.Instance.uitexture.texture);
    }

    [Fact]
    public void MixImageAndQrCodePutsTheCodeOnThePictureAndSavesIt()
    {
        using var g = Game.LoggedIn();
        g.Do("CreateQRCode.testCreateQRCode 1");
        var mix = SingletonMono<MixImageAndQRCode>.Instance;
        mix.tex_code.texture = SingletonMono<CreateQRCode>.Instance.texture; // the scene shows the code there
        // The base texture's size is set from text as width x height, and the mixed target takes
        // that size.
        g.Do("MixImageAndQRCode.tex_base.texture 1080x1920");
        g.Do("MixImageAndQRCode.runMix 1");
        Assert.Equal((1080, 1920), (mix.target.texture.width, mix.target.texture.height));
        g.Do("MixImageAndQRCode.saveFile 1");
        var png = new Texture2D(1, 1);
        // LoadImage returns false on bytes that are not an image. Reading the file back shows that
        // the saved PNG keeps the 1080x1920 size.
        Assert.True(png.LoadImage(File.ReadAllBytes(Path.Combine(g.DataDir, "a.png"))));
        Assert.Equal((1080, 1920), (png.width, png.height));
    }

    [Fact]
    public void CameraUtilSavesAScreenshotAndATexture()
    {
        using var g = Game.LoggedIn();
        g.Do("CameraUtil.beKaDa 1");
        Assert.True(File.Exists(APP_Path.DataPath + "/ScreenShoot_ScreenCapture.png"));
        // The texture is given as 64x32 and saved to aa.png, then read back to check its size.
        g.Do("CameraUtil.ture 64x32");
        g.Do("CameraUtil.testSaveTexture 1");
        var png = new Texture2D(1, 1);
        Assert.True(png.LoadImage(File.ReadAllBytes(APP_Path.DataPath + "/aa.png")));
        Assert.Equal((64, 32), (png.width, png.height));
    }

    [Fact]
    public void HotDownManagerPrintsTheManifestOfItsFiles()
    {
        using var g = Game.LoggedIn();
        // The files are given as a comma-separated list, and the manifest lists each one with edit
        // 1 in that same order.
        g.Do("HotDownManager.defaultFiles config_cash,task_config");
        g.Do("HotDownManager.createDefault 1");
        Assert.True(g.Logged("{\"datas\":[{\"file_name\":\"config_cash\",\"edit\":1},{\"file_name\":\"task_config\",\"edit\":1}]}"));
    }

    [Fact]
    public void TestBattleAniMovesToTheNextStageAndBack()
    {
        using var g = Game.LoggedIn();
        var stage = StageTempSystem.Instance().getDefaultStage();
        g.Do("TestBattleAni.nextStage 1");
        // The sub-stage moves forward over time, so Until waits for 2. initStage then resets
        // progress to 101.
        g.Until(() => stage.curStageSubID == 2);
        g.Do("TestBattleAni.initStage 1");
        Assert.Equal(101, stage.getProtocolProgress());
    }

    [Fact]
    public void UiTestSwitchesAddTaskProgressAndATip()
    {
        using var g = Game.LoggedIn();
        // The task panel is opened before its switches are set. The subtype is passed as its
        // integer value, which is also the key under TaskProgress on the server.
        g.Do("UI_ColumnRightButtons.btnLogic_TaskLogic");
        g.Do("UI_Task.taskSubType " + (int)TaskSubType.TST_COMBO_ANIMAL);
        g.Do("UI_Task.addProgress 1");
        Assert.Equal(1, (int)g.User()["Day"]["TaskProgress"][((int)TaskSubType.TST_COMBO_ANIMAL).ToString()]); // 601
        g.Do("UI_Tips.test_add 1");
        Assert.Equal("0这是一条公告", LastTip());
    }
}
