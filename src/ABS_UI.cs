/*
 * Base class for the screens that ABS_UIManager stacks: subclasses implement init, and the manager
 * calls openUI, hide, closeUI and reShow, which toggle the GameObject's active state. Virtual
 * hooks such as hideBottomUI, hideFrontUI and tkOpenEvent let each screen change whether the
 * screen beneath it is hidden and whether its opening is reported.
 */
using UnityEngine;
using UnityEngine.UI;
/*
 * 界面抽象类
 * */
public abstract class ABS_UI : MonoBehaviour
{
    public abstract void init();    //初始化到程序中
    public GzAdEventSta adEventSta;//广告状态
    public ABS_UI()
    {
        // Each instance gets an ad-state object named after its runtime type, so screens are told
        // apart by their concrete class name.
        adEventSta = new GzAdEventSta(this.GetType().ToString());
    }
    public virtual void openUI()
    {
        adEventSta.clearFail();
        gameObject.SetActive(true);
    }

    public virtual void closeUI()
    {
        gameObject.SetActive(false);
    }
    public virtual void reShow()//这个主要用于当这个UI覆盖的UI关闭后，这个UI重新显示时执行的一些方法
    {
        openUI();
    }

    public virtual bool isNeedInitHide()
    {
        return true;
    }
    public virtual void hide()
    {
        gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        onDestroyLogic();
    }
    public virtual void onDestroyLogic()
    {

    }

    public bool isShow()
    {
        return gameObject.activeSelf;
    }
    public bool isHide()
    {
        return !gameObject.activeSelf;
    }
    public virtual void refreshOfIOSExamine() { }

    //UI打开需要发送的事件的key TK_UI_OPEN_ＵＩ名字
    //UI打开需要发送的事件的key TK_UI_OPEN    值为名字

    public virtual bool tkOpenEvent()
    {
        return true;
    }
    public virtual string getUIName()
    {
        return "UI_name_no";
    }

    public virtual bool hideBottomUI()
    {
        return true;
    }
    public virtual bool hideFrontUI()
    {
        return true;
    }

}
