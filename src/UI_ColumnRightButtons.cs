/*
 * Builds and drives the column of side buttons. check sorts the buttons into shown and hidden
 * lists, using IOS_Examine.IsIOSExamine() and whether today's match stage is active. It hides the
 * hidden buttons, stacks the shown ones in columns of showMaxCount, and shows the lucky-box button
 * only on the default stage. Each btnLogic handler opens one panel through UIManager. init
 * registers event keys 42000 and 42001, which refresh or force off the quick-effect state.
 * updateLogic refreshes the quick countdown text and the lucky-box state on every call.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_ColumnRightButtons : ABS_UI, GzEventInterface {
    /// <summary>
    /// init replaces any inspector value with the child named "btn_list", so check must not run
    /// before init.
    /// </summary>
    public GameObject btn_list;
    public GameObject btn_Task;
    public GameObject btn_Default_Rank;
    public GameObject btn_Match_Rank;
    public GameObject btn_Front_Match_Rank;
    public GameObject btn_turn;
    public Image btn_quick;
    public GameObject quickEffect;
    public Text txt_quick;
    public GameObject btn_handbook;
    public GameObject btn_openLuckyBox;
    public Image btn_defaultOpenLuckyBox;

    public GameObject btn_canOpenLuckyBox;
    /// <summary>
    /// Kept so that playLuckyBoxAni can kill the previous looping shake before it builds a new one.
    /// </summary>
    public Sequence canOpenLuckyBoxSq;
    public GameObject btn_canOpenLuckyBox_Ani;
    public Text txt_openLuckyTime;
    
    /// <summary>
    /// Spacing in local units: height_space moves a button up inside its column, and width_space
    /// moves each further column to the left.
    /// </summary>
    public int height_space = 85;
    public int width_space = 85;

    public List<GameObject> allBtns = new List<GameObject>();
    /// <summary>
    /// Rebuilt on every check call, and insertion order decides each button's slot: index 0 sits at
    /// the origin.
    /// </summary>
    public List<GameObject> allShowBtns = new List<GameObject>();
    public List<GameObject> allHideBtns = new List<GameObject>();

    /// <summary>
    /// How many buttons fit in one column before the layout wraps to a new column further left.
    /// </summary>
    public int showMaxCount = 5;
    
    GzEventSystem eventSystem = new GzEventSystem();
    
    public override void init() {
        btn_list = transform.Find("btn_list").gameObject;
        
        // check runs after btn_list has been found, because it moves that container first.
        check();
        
        // From here on, gzEventListener routes key 42000 to checkShowSta and key 42001 to
        // stopQuickSta.
        eventSystem.addEvent(42000, this);
        eventSystem.addEvent(42001, this);
    }

    public void check() {
        // Only y of the container changes. It is 150 when today's match stage is active and 105
        // otherwise; x and z keep their current values.
        Vector3 leftPos = btn_list.transform.localPosition;
        // Clearing first makes repeated calls idempotent, so no button is added twice.
        allShowBtns.Clear();
        allHideBtns.Clear();
        // Quick and turn are shown in every mode, so they always take slots 0 and 1.
        allShowBtns.Add(btn_quick.gameObject);
        allShowBtns.Add(btn_turn);
        leftPos.y = 105;
        if (IOS_Examine.IsIOSExamine()) {
            allShowBtns.Add(btn_Task);
            allHideBtns.Add(btn_Default_Rank);
            allHideBtns.Add(btn_Match_Rank);
        } else {
            if (Singleton<GameMatchData>.Instance.isCurDayMatch() && StageTempSystem.Instance().isMatchStage()) {
                leftPos.y = 150;
                allHideBtns.Add(btn_Default_Rank);
                allShowBtns.Add(btn_Match_Rank);
                allHideBtns.Add(btn_Task);
            } else {
                allShowBtns.Add(btn_Default_Rank);
                allHideBtns.Add(btn_Match_Rank);
                allShowBtns.Add(btn_Task);
            }
        }
        btn_list.transform.localPosition = leftPos;

        // The front-match rank button is hidden in every mode.
        allHideBtns.Add(btn_Front_Match_Rank);

        if (IOS_Examine.IsIOSExamine()) {
            allHideBtns.Add(btn_handbook);
        } else {
            if (Singleton<GameMatchData>.Instance.isCurDayMatch() && StageTempSystem.Instance().isMatchStage()) {
                allHideBtns.Add(btn_handbook);
            } else {
                allShowBtns.Add(btn_handbook);
            }
        }
        // Hidden buttons are switched off before the shown ones are activated and positioned.
        for (int hideIndex = 0; hideIndex < allHideBtns.Count; hideIndex++) {
            allHideBtns[hideIndex].gameObject.SetActive(false);
        }
        for (int showIndex = 0; showIndex < allShowBtns.Count; showIndex++) {
            GameObject showBtn = allShowBtns[showIndex];
            showBtn.SetActive(true);

            // Integer division picks the column and the remainder picks the row. With showMaxCount
            // 5 and both spacings 85, index 6 gives column 6/5 = 1, so x = -85, and row 6%5 = 1,
            // so y = 85.
            int cur_width_space = showIndex / showMaxCount * (-width_space);
            int cur_height_space = showIndex % showMaxCount * height_space;
            showBtn.transform.localPosition = new Vector3(cur_width_space, cur_height_space, 0);    
        }
        
        // refreshOpenLuckyBox is only called when the lucky-box button is actually visible.
        if (StageTempSystem.Instance().isDefaultStage()) {
            btn_openLuckyBox.gameObject.SetActive(true);
            refreshOpenLuckyBox();
        } else {
            btn_openLuckyBox.gameObject.SetActive(false);
        }
        
        
    }


    public void btnLogic_showDefaultRank() {
        UIManager.Instance.uiRank.setRankType(StageModeType.SMT_DEFAULT);
        UIManager.Instance.openUI(UIManager.Instance.uiRank, true, true);
    }

    public void btnLogic_showMatchRank() {
        UIManager.Instance.uiRank.setRankType(StageModeType.SMT_MATCH);
        UIManager.Instance.openUI(UIManager.Instance.uiRank, true, true);
    }

    public void btnLogic_showFrontMatchRank() {
    }

    public void btnLogic_turnLogic() {
        UIManager.Instance.openUI(UIManager.Instance.uiTurntable, true, true);
    }

    public void btnLogic_QuickLogic() {
        UIManager.Instance.openUI(UIManager.Instance.uiQuick, true, true);
    }

    public void btnLogic_TaskLogic() {
        UIManager.Instance.openUI(UIManager.Instance.uiTask, true, true);
    }

    public void btnLogic_HandbookLogic() {
        UIManager.Instance.openUI(UIManager.Instance.uiHandbook, true, true);
    }


    /// <summary>
    /// Event keys other than 42000 and 42001 are ignored.
    /// </summary>
    public void gzEventListener(int key, GzEventParam eventParam = null) {
        switch (key) {
            case 42000:
                checkShowSta();
                break;
            case 42001:
                stopQuickSta();
                break;
        }
    }


    /// <summary>
    /// The quick state is shown by making the button image nearly invisible (alpha 0.01) while
    /// quickEffect plays. stopQuick restores alpha 1 and hides the effect.
    /// </summary>
    public void playQuick() {
        var color = btn_quick.color;
        color.a = 0.01f;
        btn_quick.color = color;
        quickEffect.SetActive(true);
    }

    public void stopQuick() {
        Debug.LogError("停止加速特效");
        var color = btn_quick.color;
        color.a = 1f;
        btn_quick.color = color;
        quickEffect.SetActive(false);
    }

    /// <summary>
    /// Chooses between playQuick and stopQuick from QuickVarData, so the visuals follow the data
    /// state rather than the event that arrived.
    /// </summary>
    public void checkQuickSta() {
        if (Singleton<QuickVarData>.Instance.isQuickSta()) {
            playQuick();
        }
        else {
            stopQuick();
        }
    }


    public void updateLogic() {
        updateLogicQuick();
        updateLogicLuckyBox();
    }

    /// <summary>
    /// Shows the remaining quick time while the state is active and clears the label otherwise.
    /// </summary>
    public void updateLogicQuick() {
        if (Singleton<QuickVarData>.Instance.isQuickSta()) {
            txt_quick.text = Singleton<QuickVarData>.Instance.getShowTime();
        }
        else {
            txt_quick.text = "";
        }
    }

    /// <summary>
    /// Updates the effect and the text together, so both match straight away instead of waiting for
    /// the next updateLogic call.
    /// </summary>
    public void checkShowSta() {
        Debug.LogError("UI_ColumnRightButton.checkShowSta");
        checkQuickSta();
        updateLogicQuick();
    }

    /// <summary>
    /// Forces the effect off and clears the text, whatever QuickVarData reports.
    /// </summary>
    public void stopQuickSta() {
        stopQuick();
        txt_quick.text = "";
    }


    public override bool tkOpenEvent() {
        return false;
    }


    public void btnLogic_OpenBox() {
        UIManager.Instance.openUI(UIManager.Instance.uiOpenBoxReward, true, true);
    }


    /// <summary>
    /// When a box can be opened, the shake starts only as the ready button goes from inactive to
    /// active, so repeated calls never restart it. In that state the default icon image is disabled
    /// and the label turns green. Otherwise the ready button is hidden, the default image is
    /// re-enabled and the label shows the white countdown. GameBoxData.updateLogic runs at the end
    /// of every call.
    /// </summary>
    public void refreshOpenLuckyBox() {
        if (Singleton<GameBoxData>.Instance.canOpenLuckyBox()) {
            if (!btn_canOpenLuckyBox.activeSelf) {
                btn_canOpenLuckyBox.SetActive(true);
            
                playLuckyBoxAni();
            }
            btn_defaultOpenLuckyBox.enabled = false;
            txt_openLuckyTime.text = "可领取";
            txt_openLuckyTime.color = Color.green;
        }
        else {
            btn_canOpenLuckyBox.SetActive(false);
            
            btn_defaultOpenLuckyBox.enabled = true;    
            txt_openLuckyTime.color = Color.white;
            txt_openLuckyTime.text = Singleton<GameBoxData>.Instance.getCurTimeOfShow();
        }
        Singleton<GameBoxData>.Instance.updateLogic();
    }


    /// <summary>
    /// Changes only the label: it is cleared when a box is ready, instead of showing the ready
    /// text, and otherwise shows the countdown.
    /// </summary>
    public void refreshOpenLuckyBoxTime() {
        if (Singleton<GameBoxData>.Instance.canOpenLuckyBox()) {
            txt_openLuckyTime.text = "";
        }
        else {
            txt_openLuckyTime.text = Singleton<GameBoxData>.Instance.getCurTimeOfShow();    
        }
    }


    public void updateLogicLuckyBox() {
        refreshOpenLuckyBox();
    }

    /// <summary>
    /// Kill(false) stops the old loop without jumping it to its end state.
    /// </summary>
    public void playLuckyBoxAni() {
        if (canOpenLuckyBoxSq != null) {
            canOpenLuckyBoxSq.Kill(false);
        }

        canOpenLuckyBoxSq = DOTween.Sequence();
        // Trace: rot starts at 10, so pass 0 turns z to -10 and then to +10. On pass 1, rot
        // becomes 0, so it turns to -10 and then back to 0. That is 0.6 s of wobble that ends
        // level, followed by a 2 s pause.
        float rot = 10;
        for (int i = 0; i < 2; i++) {
            canOpenLuckyBoxSq.Append(btn_canOpenLuckyBox_Ani.transform.DOLocalRotate(new Vector3(0, 0, -10), 0.15f));
            if (i == 1) {
                rot = 0;
            }
            canOpenLuckyBoxSq.Append(btn_canOpenLuckyBox_Ani.transform.DOLocalRotate(new Vector3(0, 0, rot), 0.15f));            
        }
        canOpenLuckyBoxSq.AppendInterval(2f);

        // -1 repeats the sequence without end until a later call kills it.
        canOpenLuckyBoxSq.SetLoops(-1);
    }
}
