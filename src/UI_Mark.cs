/*
 * Full-screen mark overlay toggled by event keys 9000 (hide) and 9001 (show). The static
 * ShowMarkLogic and HideMarkLogic fire those events through GzEventManager, so callers need no
 * reference to the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Mark : ABS_UI, GzEventInterface {
    public GzEventSystem eventSystem = new GzEventSystem();

    public Image img_Mark;
    
    public override void init() {
        eventSystem.addEvent(9000, this);
        eventSystem.addEvent(9001, this);
    }

    void Start() {
    }

    void Update() {

    }


    public void gzEventListener(int key, GzEventParam eventParam = null) {
        switch (key) {
            default:
                break;
            case 9000:
                hideMark();
                break;
            case 9001:
                showMark(eventParam);
                break;

        }

    }

    public void hideMark() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// With no parameter the mark is opaque white. With any parameter it stays active but is nearly
    /// transparent, at alpha 0.01.
    /// </summary>
    public void showMark(GzEventParam param = null) {
        if (param == null) {
            img_Mark.color = new Color(1, 1, 1);
        }
        else {
            img_Mark.color = new Color(1, 1, 1, 0.01f);
        }
        gameObject.SetActive(true);
    }

    public static void ShowMarkLogic(GzEventParam param = null) {
        GzEventManager.Instance().triggerEvent(9001, param);
    }

    public static void HideMarkLogic() {
        GzEventManager.Instance().triggerEvent(9000, null);
    }
}
