/*
 * Pins a UI element near the top or bottom edge on big screens, moved inward by the notch height
 * from UI_Rect plus diffValue. Start registers the event and positions the element once, and
 * setting testRefresh repositions it on the next frame; on other screens refresh leaves it where
 * it is.
 */
using UnityEngine;
/*
 * 剪切屏幕的样式
 * */
public class GzUguiPositionFix : MonoBehaviour, GzEventInterface 
{
    public GzEventSystem eventSystem = new GzEventSystem();
    public int diffValue = 0;
    public UGUI_Anchor_Type anchorType;

    public bool testRefresh;
    // Use this for initialization
    void Start()
    {
        init();
        logic();
    }

    /*
     * 逻辑块
     * */
    public void logic()
    {
        refresh();
    }

    // Update is called once per frame
    void Update()
    {
        if (this.testRefresh)
        {
            testRefresh = false;
            refresh();
        }
    }
    /*
     * 初始化块
     * */
    public void init()
    {

        eventSystem.addEvent(200000, this);
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
    }
    public void refresh()
    {
        int uiPanelHeight = 0;
        if (Singleton<UI_Rect>.Instance.isBigScreen)
        {
            uiPanelHeight = Singleton<UI_Rect>.Instance.transform_height / 2;
            switch (anchorType)
            {
                case UGUI_Anchor_Type.T_TOP:
                    // E.g. transform_height 2000, liuhai_height 80 and diffValue 10 give y = 1000
                    // - 80 - 10 = 910; the bottom case mirrors this to -910, and x is reset to 0
                    // in both.
                    transform.localPosition = new Vector3(0, uiPanelHeight - Singleton<UI_Rect>.Instance.liuhai_height - diffValue, 0);
                break;
                case UGUI_Anchor_Type.T_BOTTOM:
                    transform.localPosition = new Vector3(0, -uiPanelHeight + Singleton<UI_Rect>.Instance.liuhai_height+diffValue, 0);
                break;
            }
        }

    }

}
