/*
 * Keeps opened screens in uiList as a stack whose last element is the top. openUI may hide the
 * current top, moves the new screen to the end and reports an open event; closeUI pops only when
 * the requested screen is the top, then calls reShow on the one beneath. Screens must be closed in
 * reverse order of opening, otherwise closeUI only reports the mismatch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
public class ABS_UIManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public List<ABS_UI> uiList = new List<ABS_UI>();
    /**
     * 获取其中栈顶的UI
     * */
    public ABS_UI getLastUI()
    {
        if (uiList.Count > 0)
        {
            return uiList[uiList.Count - 1];
        }
        return null;
    }
    /**
     * 打开UI
     * */
    public void openUI(ABS_UI ui, bool setClickLogic = true, bool hideLastUI = true)
    {
        ABS_UI lastUI = getLastUI();
        // When the top is UIManager.Instance.uiColumnFunction it is hidden only if hideLastUI and
        // the new screen's hideBottomUI are both true; for any other top, hideLastUI is ignored
        // and hideFrontUI alone decides.
        if (lastUI == UIManager.Instance.uiColumnFunction)
        {
            //如果打开的是整个地图UI
            if (hideLastUI && ui.hideBottomUI())
            {
                getLastUI().hide();
            }
        }
        else
        {
            if (lastUI == ui)
            {
                return;
            }
            else
            {
                if (lastUI != null && ui.hideFrontUI())
                {

                    getLastUI().hide();
                }
            }
        }

        // Dropping earlier entries of the same screen keeps it in the list once; for example [A,
        // B] with A opened again becomes [B, A].
        removeOldUIListOf(ui);//打开时只在UIManager内中移除

        //加入最新需要打开的UI
        uiList.Add(ui);
        ui.openUI();
        // Exceptions while sending the open events are caught and dropped, so a tracking failure
        // does not stop the screen from opening.
        try
        {
            if (ui.tkOpenEvent())
            {
                ABS_SYRODOR_TK.TKEventOfValue("TK_UI_OPEN", ui.transform.name);
                ABS_SYRODOR_TK.TKEvent("TK_UI_OPEN_" + ui.transform.name);
            }
        }
        catch (Exception exc)
        {

        }

    }

    public void closeUIOfAD()
    {
        if (this.getLastUI() is ABS_AD_UI)
        {
            (this.getLastUI() as ABS_AD_UI).adOver();
        }
        else
        {
            Debug.LogError("不是广告类型UI" + this.getLastUI().GetType()); ;
        }
    }
    public void openUIOfCloseCur(ABS_UI ui)
    {
        // runReShow false keeps the screen below from being reshown just before the new screen
        // opens on top of it.
        closeUI(null, false, false);
        this.openUI(ui);
    }


    public void closeUI(ABS_UI ui = null, bool setViewClickEnable = true, bool runReShow = true)//关闭ui后要重新刷新最后一个UI,广告点击时才设置这个false 为了防止，关闭当前UI时已经设置其他UI为点击
    {
        if (ui == null)
        {
            ui = getLastUI();
        }
        ABS_UI lastUI = getLastUI();
        if (lastUI == ui)
        {
            ui.closeUI();
            uiList.RemoveAt(uiList.Count - 1);
            ABS_UI curUI = getLastUI();
            if (curUI != null)
            {
                if (runReShow)
                {
                    curUI.reShow();
                }
            }
        }
        else
        {
            Tips.ShowTips("关闭UI时不正常 last " + lastUI?.GetType() + ": close ui" + ui.GetType(), 0);
            for (int i = 0; i < uiList.Count; i++)
            {
                Debug.LogError("第" + i + "个UI是" + uiList[i].GetType());
            }
        }
    }
    /*
     * 打开UI前,移除列表中相同的UI
     * */
    public void removeOldUIListOf(ABS_UI newui)
    {
        for (int i = uiList.Count - 1; i >= 0; i--)
        {
            if (uiList[i] == newui)
            {
                uiList.RemoveAt(i);
            }
        }
    }
}
