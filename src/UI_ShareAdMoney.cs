/*
 * Shows shareRedInfo.hamsterIncome followed by 元 when opened. The detail button closes this panel
 * and opens the detail panel, and hideBottomUI returns false instead of the base result.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShareAdMoney : ABS_UI
{
    public Text txt_value;

    public override void init()
    {
        
    }

    public override void openUI()
    {
        txt_value.text =  Singleton<GameShareRedData>.Instance.shareRedInfo.hamsterIncome+"元";
        base.openUI();
    }

    public void btn_close()
    {
        UIManager.Instance.closeUI(null,true,true);
    }

    public void btn_open_detail_panel()
    {
        UIManager.Instance.openUIOfCloseCur(UIManager.Instance.uiShareAdMoneyDetail);
    }

    public override bool hideBottomUI()
    {
        return false;
    }
}
