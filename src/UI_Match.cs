/*
 * Daily match hub screen. Opening it refreshes a red-dot badge from RankMatchSystem, then shows
 * either the enter-match button or the next-match text, depending on whether today is a match day.
 * The reward, score shop and front rank panels start up once in init and open from button
 * handlers. showOfOnlyScoreShop hides the main panel and sets onlyShowScoreShop, so closing the
 * score shop also closes this screen. closeUI clears that flag and shows the main panel again, so
 * the next normal open shows everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Match : ABS_UI {
    public UI_GetMatchReward ui_getMatchReward;
    public UI_ScoreShop ui_scoreShop;
    public UI_MatchFrontRank ui_MatchFrontRank;
    public GameObject img_red;
    public Text txt_nextMatchTime;

    public GameObject btn_inMatch;//进入比赛按钮
    public GameObject mainUI;//主UI

    /// <summary>
    /// Only showOfOnlyScoreShop sets this in this file, and UI_ScoreShop.close reads it; closeUI
    /// resets it to false.
    /// </summary>
    public bool onlyShowScoreShop = false;
    public override void init() {
        ui_MatchFrontRank.init();
        ui_scoreShop.init();
        ui_getMatchReward.gameObject.SetActive(false);
    }

    public override void openUI()
    {
        base.openUI();
        refresh();
    }

    // 点击奖励按钮
    public void btn_GetReward()
    {
        ui_getMatchReward.show();
    }

    public void btn_showScoreShop() {
        ui_scoreShop.show();
    }

    public void btn_ShowMatchFrontRank() {
        ui_MatchFrontRank.openUI();
    }

    #region 通用->关闭按钮
    public void btn_Close()
    {
		UIManager.Instance.closeUI(this);
    }
    #endregion

    public void refresh() {
        // 刷新红点
        if (RankMatchSystem.Instance.isCanGet()) {
            img_red.gameObject.SetActive(true);
        } else {
            img_red.gameObject.SetActive(false);
        }
        // Exactly one of the two widgets is visible. On a non-match day the text joins the week
        // name from GameMatchData with a fixed time window.
        if (Singleton<GameMatchData>.Instance.isCurDayMatch()) {
            btn_inMatch.gameObject.SetActive(true);
            txt_nextMatchTime.gameObject.SetActive(false);
        } else {
            btn_inMatch.gameObject.SetActive(false);
            txt_nextMatchTime.gameObject.SetActive(true);
            txt_nextMatchTime.text = "下一场比赛:" + Singleton<GameMatchData>.Instance.getWeekName() + "00:02-23:59";
        }

    }

    /// <summary>
    /// 点击进入比赛按钮
    /// </summary>
    public void btnInMatch() {

		// 1 检查当前关卡是否达到10
		if (Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv >= 10) {
            // Entry needs the default stage's highest reached level to be 10 or more; below that
            // only a tip is shown. The current UI closes before the stage mode switches to
            // SMT_MATCH.
            Debug.LogError("进入比赛模式");
            UIManager.Instance.closeUI();
            StageTempSystem.Instance().setChangeStageMode(StageModeType.SMT_MATCH);
			ABS_SYRODOR_TK.TKEvent("TK_UI_SHOW_OF_IN_MATCH");
		} else {
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.TXT_IN_MATCH_ERROR_OF_NO_LV);
        }
    }

    /// <summary>
    /// 只显示分数商店 从结算打开
    /// </summary>
    public void showOfOnlyScoreShop() {
        // mainUI is hidden before openUI runs, and refresh never re-enables it, so only the score
        // shop is visible in this mode.
        mainUI.SetActive(false);
        onlyShowScoreShop = true;
        UIManager.Instance.openUI(UIManager.Instance.uiMatch);
        ui_scoreShop.show();
    }

    public override void closeUI()
    {
        base.closeUI();
        onlyShowScoreShop = false;
        mainUI.gameObject.SetActive(true);
    }

}
