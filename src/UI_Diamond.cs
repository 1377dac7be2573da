/*
 * Small panel whose buttons close it, and optionally then open the task or turntable panel through
 * UIManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Diamond : ABS_UI {
    public override void init() {
        
    }

    public void btn_close() {
        closeUI();
    }

    public void btn_goTask() {
        closeUI();
        UIManager.Instance.openUI(UIManager.Instance.uiTask, true, true);
    }

    public void btn_goTurn() {
        closeUI();
        UIManager.Instance.openUI(UIManager.Instance.uiTurntable, true, true);
    }
}
