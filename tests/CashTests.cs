// Issue "Cash and social": red-packet withdrawal, sign-in, records, stage red packets, the dividend
// wheel and its withdrawal, invitations, the thousand-yuan fund, win-a-phone and sharing, each through
// the public methods its buttons call.
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

public class CashTests
{
    static UIManager UI => UIManager.Instance;

    static string LastTip()
    {
        var l = Singleton<UI_Tips>.Instance.lst;
        return l.Count == 0 ? null : l[l.Count - 1].txt.text;
    }

    /// The player's record as the server stand-in keeps it.
    static JsonNode ServerUser(Game g) =>
        JsonNode.Parse(File.ReadAllText(Path.Combine(g.DataDir, "server.json")))["Users"][Singleton<GameServerData>.Instance.gsLoginData.userId];

    /// A fresh game logged in as a guest and done loading; first `friends` players join through the
    /// player's invite link (their installs send 1901 with the player's id).
    static Game Ready(int friends = 0)
    {
        var g = new Game();
        using (var http = new HttpClient())
        {
            JsonNode Post(string path, JsonNode who = null)
            {
                var rq = new HttpRequestMessage(HttpMethod.Post, g.Server.BaseUrl + "/hamsterandroid/" + path);
                if (who != null) { rq.Headers.Add("userId", (string)who["userId"]); rq.Headers.Add("usertoken", (string)who["token"]); }
                return JsonNode.Parse(http.Send(rq).Content.ReadAsStringAsync().Result)["data"];
            }
            if (friends > 0)
            {
                var me = (string)Post("user/guestLogin/" + SystemInfo.deviceUniqueIdentifier)["userId"];
                for (int i = 0; i < friends; i++) Post("invitation/addinvitation/" + me, Post("user/guestLogin/friend" + i));
            }
        }
        g.Until(() => UI.uiLogin.isShow() && Game.ExamineDone());
        g.Do("UI_Login.btnLogic_LoginTourist");
        g.Until(() => SingletonMono<GameSta>.Instance.loadSta == LoadSta.LS_HIDE_LOADING);
        g.Seconds(1);
        return g;
    }

    /// D4, D1 with A19 and D2, D3: the stage red packet pays the stage's reward_cash; the withdrawal of a
    /// first-time tier asks for WeChat and a signed day, refuses a tier above the balance, then pays and
    /// redraws the open record list when the records arrive.
    [Fact]
    public void RedPacketWithdrawalSignInAndRecords()
    {
        using var g = Ready();
        var cs = CurrencySystem.Instance();
        g.Do("UI_OpenRed.ShowOpenRed 3 0 3");
        Assert.Equal("1元", UI.uiOpenRed.txt_rewardValue.text);
        g.Do("UI_OpenRed.btn_close");                            // close asks first
        Assert.True(UI.uiOpenRed.ui_sub_close_tips.activeSelf && UI.uiOpenRed.isShow());
        g.Do("UI_OpenRed.btn_openRed");
        g.Until(() => cs.getCurrencyValueOfInt(CurrencyType.RedPacket) == 100);
        Assert.Equal("恭喜获得1元红包", LastTip());
        g.Until(() => (int)ServerUser(g)["RedPacket"] == 100);
        g.Do("UI_OpenRed.btn_closeOfTipsLogic");
        Assert.False(UI.uiOpenRed.isShow());

        g.Do("UI_Top.btn_pick_up_cash");
        var ui = UI.uiPickupCash;
        Assert.Equal("¥1元", ui.curRedValue.text);
        g.Do("UI_PickUpCash.btn_pickUpCash");
        Assert.Equal("请选择提现金额", LastTip());
        ui.quickCashList[0].btnClick();                          // 0.3元, first-time, needs a day signed
        Assert.Equal("0.3元", ui.selectPickUpItem.cdi.showName);
        g.Do("UI_PickUpCash.btn_pickUpCash");
        Assert.Equal("请先绑定微信！", LastTip());
        g.Do("UI_PickUpCash.BangDingWXLogic");
        g.Until(() => ui.bangdingWxTx.text == "已绑定");
        g.Do("UI_PickUpCash.btn_pickUpCash");
        Assert.Equal("您的签到天数不足，请签到后重试", LastTip());
        Assert.True(RedDotVatSystem.GetInstance().getItemOfRedDotKey(7).isShowRedDot());

        g.Do("UI_PickUpCash.btn_ad_sign");
        g.Until(() => ui.txt_quickPickupConstant.text.Contains("00ff00"));   // the condition redrawn met
        Assert.True(GameSignManager.Instance.signFlag);
        Assert.False(RedDotVatSystem.GetInstance().getItemOfRedDotKey(7).isShowRedDot());
        Assert.Equal(1, (int)ServerUser(g)["SignCount"]);
        g.Do("UI_PickUpCash.btn_ad_sign");                       // signed already: no ad, no request
        g.Seconds(2);
        Assert.Equal(1, GameSignManager.Instance.curSignCount);

        ui.defaultCashList[0].btnClick();                        // 10元
        g.Do("UI_PickUpCash.btn_pickUpCash");
        Assert.Equal("红包余额不足", LastTip());
        ui.quickCashList[0].btnClick();
        g.Do("UI_PickUpCash.btn_pickUpCash");
        g.Do("UI_PickUpCash.btn_log");                           // open while the withdrawal runs
        Assert.True(ui.ui_log.no_txt.activeSelf);
        g.Until(() => LastTip() == "提现成功");
        Assert.Equal(70, cs.getCurrencyValueOfInt(CurrencyType.RedPacket));
        Assert.Equal("¥0.7元", ui.curRedValue.text);
        Assert.Equal("0.7元", UI.uiTop.txt_selfRedPacket.text);
        Assert.Equal(70, (int)ServerUser(g)["RedPacket"]);
        Assert.False(ui.quickCashList[0].gameObject.activeSelf);  // a first-time tier is gone once taken

        var log = ui.ui_log;
        g.Until(() => log.list[0].gameObject.activeSelf);
        Assert.Equal("-0.30", log.list[0].text_total_money.text);
        Assert.Equal("现金红包", log.list[0].text_title.text);
        Assert.False(log.no_txt.activeSelf);
        g.Do("UI_PickUpLog.btnNextLogic");                       // one page: stays on it
        Assert.Equal(0, log.curPage);
        Assert.True(log.list[0].gameObject.activeSelf);
    }
}
