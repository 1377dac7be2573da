// Issue "Developer tools": the GM panel, the loading step button and the inspector switches, each run
// through the host's typed lines (a switch set with `Type.field value` acts on the next Update).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ToolsTests
{
    static GameServer.UserData User(Game g) =>
        ((GameServer.ServerData)typeof(GameServer.Server).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g.Server))
        .Users[Singleton<GameServerData>.Instance.gsLoginData.userId];

    static string Coin => CurrencySystem.Instance().getCurrencyValueOfProtocol(CurrencyType.Coin);

    [Fact]
    public void GmPanelShowsForATestUserAndRunsTheTabFunctions()
    {
        AndroidJavaObject.isTestUser = true;
        try
        {
            using var g = new Game();
            g.Until(() => UIManager.Instance.uiLogin.isShow() && Game.ExamineDone());
            Assert.False(GzNodeOfUGUI.instance.gameObject.activeSelf); // not a test device
            g.Do("UI_Login.btnLogic_LoginTourist");
            g.UntilLoaded();
            Assert.True(GzNodeOfUGUI.instance.gameObject.activeSelf);
            Assert.True(Reporter.donot_destroy);

            g.Do("GzNodeOfUGUI.testButtonLogic");
            g.Do("GzNodeOfUGUI.funPageFun fun7"); // left on the first page stays there
            Assert.Equal(0, GzNodeOfUGUI.instance.curPageIndex);
            g.Do("GzNodeOfUGUI.funPageFun fun6");
            Assert.Equal("货币", GzNodeOfUGUI.instance.funTypeLbl.text);
            Assert.Equal("加1K", GzNodeOfUGUI.instance.fun2.transform.Find("Label").GetComponent<UnityEngine.UI.Text>().text);
            string coin = Coin;
            g.Do("GzNodeOfUGUI.fun2Click");
            Assert.Equal(StringMath.Add(coin, "1000"), Coin);
            Assert.Equal(Coin, User(g).Coin); // 301

            g.Do("GzNodeOfUGUI.curPageIndex 2");
            g.Do("GzNodeOfUGUI.funPageFun fun4"); // 研究所
            g.Do("GzNodeOfUGUI.fun2Click");
            int last = BattleResearchDictSystem.Instance().getLastItem().lv;
            Assert.All(Singleton<BattleResearchVarData>.Instance.varLv, lv => Assert.Equal(last, lv));

            g.Do("GzNodeOfUGUI.curPageIndex 3");
            g.Do("GzNodeOfUGUI.funPageFun fun1"); // 计数器
            g.Do("GzNodeOfUGUI.fun1Click");
            g.Until(() => User(g).Day.DataMap.Count(kv => kv.Value == 0) == (int)CountType.CT_END); // 1302 for each
        }
        finally { AndroidJavaObject.isTestUser = false; }
    }

    [Fact]
    public void LoadingStepButtonAndProgressSwitches()
    {
        using (var g = new Game())
        {
            Assert.Equal(LoadSta.LS_NULL, SingletonMono<GameSta>.Instance.loadSta);
            g.Do("UI_Loading.btn_NextLoadingSta");
            g.Until(() => SingletonMono<GameSta>.Instance.loadSta == LoadSta.LS_LOAD_SERVER_WAIT);
        }
        using (var g = Game.LoggedIn())
        {
            g.Do("UI_Loading.test_progress_max_value 60");
            g.Do("UI_Loading.test_set_max 1");
            g.Seconds(1);
            Assert.Equal("60%", UIManager.Instance.uiLoading.txt_progress_value.text);
            g.Do("UI_Loading.test_clear 1");
            g.Seconds(1);
            Assert.Equal("0%", UIManager.Instance.uiLoading.txt_progress_value.text);
        }
    }
}
