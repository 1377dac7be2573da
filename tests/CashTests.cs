// Issue "Cash and social": red-packet withdrawal, sign-in, records, stage red packets, the dividend
// wheel and its withdrawal, invitations, the thousand-yuan fund, win-a-phone and sharing, each through
// the public methods its buttons call.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class CashTests
{
    static UIManager UI => UIManager.Instance;

    /// A fresh game logged in as a guest and done loading; first `friends` players join through the
    /// player's invite link (their installs send 1901 with the player's id).
    static Game Ready(int friends = 0)
    {
        var g = new Game();
        if (friends > 0)
        {
            var me = (string)g.Post("user/guestLogin/" + SystemInfo.deviceUniqueIdentifier)["userId"];
            for (int i = 0; i < friends; i++)
            {
                var friend = g.Post("user/guestLogin/friend" + i);
                g.Post("invitation/addinvitation/" + me, (string)friend["userId"], (string)friend["token"]);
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
        g.Until(() => (int)g.User(false)["RedPacket"] == 100);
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
        Assert.Equal(1, (int)g.User()["SignCount"]);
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
        Assert.Equal(70, (int)g.User()["RedPacket"]);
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

    /// D5: a boss stage's win shows the rank climbing by the change the stage drew, then its red packet.
    [Fact]
    public void BossRankUpThenRedPacket()
    {
        using var g = Ready();
        var stage = StageTempSystem.Instance().getDefaultStage();
        g.Do("ViewBattleManager.battleOverWinNextStage");
        g.Do("ViewBattleManager.battleOverWinNextStage");        // at 1-3, stage 1's boss
        g.Do("ViewBattleCoroutine.battleWinAnsShowRed");
        var ui = UI.uiStageReward;
        Assert.Same(ui, UI.getLastUI());
        g.Seconds(1);
        Assert.Equal(stage.defaultRankValue + "(", ui.txt_first.text);
        Assert.StartsWith(stage.changeRankValue + "<", ui.txt_change.text);
        Assert.False(UI.uiOpenRed.isShow());
        g.Do("UI_Stage_Reward.btn_close");
        Assert.False(ui.isShow());
        Assert.True(UI.uiOpenRed.isShow());
        Assert.Equal("0.3元", UI.uiOpenRed.txt_rewardValue.text);
    }

    /// D6, D7: with three friends joined the normal dividend wheel spins (after an ad) to the sector the
    /// server drew and adds its minutes of dividend hamster (kept over a restart); a spin the server
    /// refuses shows its message; once those minutes have run the dividend balance pays a 1元 withdrawal.
    [Fact]
    public void DividendWheelAndItsWithdrawal()
    {
        using var g = Ready(friends: 3);
        g.Do("UI_ColumnFunction.btnBottomFun1");
        var ui = UI.uiShareRed;
        var mine = Singleton<GameShareRedData>.Instance.selfShareRedData;
        Assert.Equal("3", ui.txt_self_invitation_count.text);
        g.Do("UI_Share_Red.btn_type1");                          // needs 9 friends today
        g.Do("UI_Share_Red.btn_ADLuckDraw");
        Assert.Equal("邀请人数不够", LastTip());
        g.Do("UI_Share_Red.btn_type0");
        g.Do("UI_Share_Red.btn_ADLuckDraw");
        g.Until(() => ui.ui_reward.gameObject.activeSelf);
        int minutes = (int)g.User()["Bonus"] / 12;          // 172.8元 a day is 12 fen a minute
        Assert.Equal(minutes / 10 - 1, ui.selectIndex);          // table 101: sector n pays n*10 minutes
        Assert.Equal("限时分红鼠", ui.ui_reward.txt_aniName.text);
        Assert.InRange(mine.getLastTime(), minutes * 60 - 5, minutes * 60);
        Assert.InRange(mine.getCurShowGetAllShareRed(), 0, 2);    // paid up front, shown as it accrues
        Assert.False(ui.mask_waitProtocol.activeSelf);
        ui.btn_LuckDraw();                                       // no friends left today on the server
        Assert.True(ui.mask_waitProtocol.activeSelf);
        g.Until(() => LastTip() == "今日有效邀请人数不足");
        Assert.False(ui.mask_waitProtocol.activeSelf);

        g.Dispose();                                             // the dividend time left survives a restart
        using var g2 = new Game(g.DataDir);
        g2.Until(() => SingletonMono<GameSta>.Instance.loadSta == LoadSta.LS_HIDE_LOADING);
        mine = Singleton<GameShareRedData>.Instance.selfShareRedData;
        Assert.InRange(mine.getLastTime(), minutes * 60 - 10, minutes * 60);
        Assert.InRange(mine.getCurShowGetAllShareRed(), 0, 3);

        g2.Server.Clock = () => System.DateTime.Now.AddHours(2);
        g2.Do("UI_ColumnFunction.btnBottomFun1");
        g2.Do("UI_Share_Red.btn_PickUpCash");
        var pc = UI.uiPickupCash;
        Assert.Equal(new[] { "1元", "10元" }, pc.defaultCashList.Where(i => i.gameObject.activeSelf).Select(i => i.txt_rmb.text));
        g2.Do("UI_PickUpCash.BangDingWXLogic");
        pc.defaultCashList[1].btnClick();
        g2.Do("UI_PickUpCash.btn_pickUpCash");
        Assert.Equal("红包余额不足", LastTip());
        pc.defaultCashList[0].btnClick();
        g2.Do("UI_PickUpCash.btn_pickUpCash");
        g2.Until(() => LastTip() == "提现成功");
        Assert.Equal(minutes * 12 - 100, mine.self_share_red_value);
        Assert.Equal(minutes * 12 - 100, (int)g2.User()["Bonus"]);
    }

    /// D8: the invitation log lists the friends who joined, ten a page.
    [Fact]
    public void InvitationLogPages()
    {
        using var g = Ready(friends: 11);
        g.Do("UI_ColumnFunction.btnBottomFun1");
        g.Do("UI_Share_Red.btn_ShowInvitationLog");
        var log = UI.uiShareRed.ui_invitationLog;
        Assert.Equal("11", log.txt_all_count.text);
        Assert.Equal("11", log.txt_all_effective_count.text);
        Assert.Equal("1/2", log.txt_curPage.text);
        Assert.Equal(10, log.list.Count(i => i.gameObject.activeSelf));
        Assert.Equal("已达成", log.list[0].txt_stage.text);
        g.Do("UI_Invitation_Log.btnNextLogic");
        g.Do("UI_Invitation_Log.btnNextLogic");                  // past the last page: stays there
        Assert.Equal("2/2", log.txt_curPage.text);
        Assert.Equal("11", log.list[0].txt_index.text);
        Assert.Equal(1, log.list.Count(i => i.gameObject.activeSelf));
        Assert.False(log.btn_endPage.activeSelf);
        g.Do("UI_Invitation_Log.btnFrontLogic");
        Assert.Equal("1/2", log.txt_curPage.text);
        g.Do("UI_Invitation_Log.btn_close");
        Assert.False(log.isShow());
    }

    /// D9: the dividend income screens show the server's figures; 172.8元 a day counts as 17280 fen.
    [Fact]
    public void DividendIncomeScreens()
    {
        using var g = Ready();
        Assert.Equal(17280, GameSelfShareRedData.day_share_red_value);
        g.Do("UI_ColumnFunction.btnBottomFun0");
        Assert.Equal("172.8元", UI.uiShareAdMoney.txt_value.text);
        g.Do("UI_ShareAdMoney.btn_open_detail_panel");
        var d = UI.uiShareAdMoneyDetail;
        Assert.Same(d, UI.getLastUI());
        Assert.False(UI.uiShareAdMoney.isShow());
        Assert.Equal("172.8", d.last_day_every_earnings_text.text);
        Assert.Equal("0", d.history_day_earnings_text.text);
        g.Do("UI_ShareAdMoneyDetail.btn_open_detail_panel1");
        Assert.True(d.detail_panel1.activeSelf);
        g.Do("UI_ShareAdMoneyDetail.btn_close_detail_panel1");
        g.Do("UI_ShareAdMoneyDetail.btn_open_detail_panel2");
        Assert.True(d.detail_panel2.activeSelf && !d.detail_panel1.activeSelf);
        g.Do("UI_ShareAdMoneyDetail.btn_close_detail_panel2");
        g.Do("UI_ShareAdMoneyDetail.btn_close");
        Assert.Same(UI.uiColumnFunction, UI.getLastUI());
    }

    /// D10: friends' tickets are donated to the fund with the typed amount (kept within what one has);
    /// the screen, the donation list and the invite list then show the server's figures.
    [Fact]
    public void ThousandFundDonation()
    {
        using var g = Ready(friends: 3);
        g.Do("UI_ColumnFunction.btnMidFun2");
        var ui = UI.uiThousandFunds;
        Assert.Equal("3 张", ui.page_num.text);
        g.Do("UI_ThousandFunds.btn_now_donation");
        Assert.True(ui.pop_panel.activeSelf);
        Assert.Equal("3", ui.donation_num_input.text);
        ui.donation_num_input.text = "5";                        // more than one has
        g.Do("UI_ThousandFunds.input_change_edit");
        Assert.Equal("3", ui.donation_num_input.text);
        ui.donation_num_input.text = "2";
        g.Do("UI_ThousandFunds.input_change_edit");
        g.Do("UI_ThousandFunds.btn_sure_pop_panel");
        g.Until(() => ui.page_num.text == "1 张");
        Assert.False(ui.pop_panel.activeSelf);
        Assert.Equal("2", ui.today_donation.text);
        Assert.Equal("1", ui.total_danation.text);
        Assert.Equal(2, (int)g.User()["Donations"][0]["Num"]);
        g.Until(() => Singleton<GameThousandFundData>.Instance.userDonationSys.size() == 1);
        g.Do("UI_ThousandFunds.btn_my_donation");
        Assert.Equal("2张", ui.userDanation.list[0].page_num.text);
        Assert.False(ui.userDanation.list[1].gameObject.activeSelf);
        g.Do("UI_UserDonation.btn_close");
        g.Do("UI_ThousandFunds.btn_my_invite");
        Assert.Equal(3, ui.inviteFriendList.list.Count(i => i.gameObject.activeSelf));
        Assert.Equal("已激活", ui.inviteFriendList.list[0].txt_active.text);
        g.Do("UI_FriendInviteList.btn_close");
        g.Do("UI_ThousandFunds.btn_help");
        Assert.True(ui.detail_panel.activeSelf);
        g.Do("UI_ThousandFunds.btn_close_detail_panel");
        g.Do("UI_ThousandFunds.btn_close");
        Assert.False(ui.isShow());
    }

    /// D11: the win-a-phone sign-in (after an ad) adds the day's phone pieces and shows them won; once a day.
    [Fact]
    public void WinPhoneSignIn()
    {
        using var g = Ready();
        g.Do("UI_ColumnFunction.btnMidFun0");
        var ui = UI.uiWinPhone;
        g.Do("UI_WinPhone.btn_sign");
        g.Until(() => ui.reward_panel.activeSelf);
        Assert.Equal("手机碎片X5", ui.reward_text.text);
        Assert.Equal("5/100", ui.exchange_phone_num.text);
        Assert.True(ui.sign_item_select_list[0].activeSelf && !ui.sign_item_select_list[1].activeSelf);
        Assert.Equal(5, (int)g.User()["PhonePieces"]);
        g.Do("UI_WinPhone.btn_close_reward_panel");
        g.Do("UI_WinPhone.btn_sign");                            // signed today: no ad, no request
        g.Seconds(2);
        Assert.False(ui.reward_panel.activeSelf);
        Assert.Equal(1, (int)g.User()["PhoneSignCount"]);
    }

    /// D12, D13: beating a big stage's boss earns a draw; the wheel (after an ad) stops on the server's
    /// prize and the pieces follow; the other buttons wait for the wheel, then show their popups.
    [Fact]
    public void WinPhoneDrawExchangeAndHelp()
    {
        using var g = Ready();
        g.Do("UI_ColumnFunction.btnMidFun0");
        var ui = UI.uiWinPhone;
        var data = Singleton<GameWinPhoneData>.Instance;
        g.Do("UI_WinPhone.btn_begin_turntable");
        Assert.Equal("通关大关卡可获得抽奖次数！", LastTip());
        for (int i = 0; i < 3; i++) g.Do("ViewBattleManager.battleOverWinNextStage");   // 1-1 to 1-3, then 2-1
        g.Until(() => ui.turntable_num_text.text == "剩余次数：1次");
        g.Do("UI_WinPhone.btn_begin_turntable");
        g.Until(() => ui.SequenceIsPlaying());
        g.Do("UI_WinPhone.btn_exchange_phone");                  // the wheel is turning: ignored
        g.Do("UI_WinPhone.btn_close");
        Assert.True(ui.isShow() && !ui.pop_panel.activeSelf);
        g.Until(() => ui.reward_panel.activeSelf);
        int index = data.winPhoneTurntableData.index;
        Assert.Equal(index - 1, ui.curTurntabelIndex);
        Assert.Equal(WinPhoneTurntableDicSystem.Instance.getItemOfKey(index).desc, ui.reward_text.text);
        var u = g.User();
        Assert.Equal((int)u["RedPieces"] + "/100", ui.exchange_red_package_num.text);
        Assert.Equal((int)u["PhonePieces"] + "/100", ui.exchange_phone_num.text);
        Assert.Equal("剩余次数：0次", ui.turntable_num_text.text);
        Assert.Equal(0, (int)u["PhoneDrawsLeft"]);

        g.Do("UI_WinPhone.btn_close_reward_panel");
        g.Do("UI_WinPhone.btn_exchange_phone");
        Assert.True(ui.pop_panel.activeSelf);
        Assert.Equal("手机碎片不足，参与本活动可获得", ui.context_text.text);
        g.Do("UI_WinPhone.btn_exchange_red_package");
        Assert.Equal("红包碎片不足，参与本活动可获得", ui.context_text.text);
        g.Do("UI_WinPhone.btn_exchange_phone_help");
        Assert.Equal(UI_WinPhone.WIN_PHONE_CONTEXT, ui.context_text.text);
        g.Do("UI_WinPhone.btn_get_phone_address");
        Assert.Equal("手机碎片不足，参与本活动可获得", ui.context_text.text);
        g.Do("UI_WinPhone.btn_close_pop_panel");
        Assert.False(ui.pop_panel.activeSelf);
        g.Do("UI_WinPhone.btn_close");
        Assert.False(ui.isShow());
    }

    /// D14: sharing saves the chosen picture mixed with a QR code of the invite link as a PNG under the
    /// persistent path and hands its full path to the phone; the link goes to the clipboard.
    [Fact]
    public void ShareInvitePictureQrAndLink()
    {
        using var g = Ready();
        g.Do("UI_ColumnFunction.btnBottomFun1");
        g.Do("UI_Share_Red.btn_invitationFriend");
        var ui = UI.uiShareFriend;
        string link = "https://api.example/hamsterandroid/shard.html?&code=" + Singleton<GameServerData>.Instance.gsLoginData.userId;
        Assert.Equal(link, ui.text_link.text);
        g.Do("UI_Share_Friend.btn_selectImage2");
        g.Do("UI_Share_Friend.ShareLogic0");
        string file = Path.Combine(g.DataDir, Singleton<GameServerData>.Instance.gsLoginData.userId + "_2.png");
        Assert.Contains("[android] share " + file + " to friend", g.Log.ToString());
        var png = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(file), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
        Assert.Equal((1080, 1920), (png.Width, png.Height));
        var qr = new ZXing.BarcodeReaderGeneric().Decode(new ZXing.RGBLuminanceSource(png.Data, png.Width, png.Height, ZXing.RGBLuminanceSource.BitmapFormat.RGBA32));
        Assert.Equal(link, qr.Text);
        var written = File.GetLastWriteTimeUtc(file);
        g.Do("UI_Share_Friend.ShareLogic1");                     // the picture is there already: not made again
        Assert.Contains("[android] share " + file + " to moments", g.Log.ToString());
        Assert.Equal(written, File.GetLastWriteTimeUtc(file));

        g.Do("UI_Share_Friend.ShareLogic2");
        Assert.True(ui.QRCodePanel.activeSelf && !ui.node_shareImgList.activeSelf);
        Assert.Same(ui.createQRCode.texture, ui.img_qrcodeBig.texture);
        g.Do("UI_Share_Friend.btnBigQRCode");
        Assert.True(ui.btn_close_bigQRCode.activeSelf);
        g.Do("UI_Share_Friend.closeQRCode");
        Assert.False(ui.btn_close_bigQRCode.activeSelf);
        g.Do("UI_Share_Friend.ShareLogic3");
        Assert.True(ui.linkPanel.activeSelf && !ui.QRCodePanel.activeSelf);
        g.Do("UI_Share_Friend.copyHttpPathToCopyBoard");
        Assert.Equal(link, GUIUtility.systemCopyBuffer);
        g.Do("UI_Share_Friend.btn_close");
        Assert.Same(UI.uiShareRed, UI.getLastUI());
    }
}
