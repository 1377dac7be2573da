/*
 * A bar with two back buttons that both close the current UI through UIManager, but only while
 * logic_enable is true. setEnable switches the flag and both Button components together, and
 * openUI turns the flag back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Sub_Back_Btn : ABS_UI
{
    public override void init()
    {
        
    }

    public override void openUI()
    {
        base.openUI();
        // Only the flag is reset here; btn1 and btn2 keep whatever enabled state the last
        // setEnable call gave them.
        logic_enable = true;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool logic_enable = true;

    public Button btn1;
    public Button btn2;

    public void btn_BackUI()
    {
        if(logic_enable)
        {
            UIManager.Instance.closeUI(null, true, true);
        }     
    }

    public void btn_BackMain()
    {
        if(logic_enable)
        {
            UIManager.Instance.closeUI(null, true, true);
        }
    }

    public void setEnable(bool yn)
    {
        logic_enable = yn;
        btn1.enabled = yn;
        btn2.enabled = yn;
    }

    public override bool tkOpenEvent()
    {
        return false;
    }
}
