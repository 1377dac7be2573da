/*
 * Provides a shared one-button message dialog. The static Open writes the text into the
 * UIManager's single instance and opens it, and the button closes it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_PublicDialog : ABS_UI
{
    #region "Method"

    public Text txt;

    public Button btn;

    public override void init()
    {
        
    }

    public static void Open(string str)
    {
        UIManager.Instance.uiPublicDialog.txt.text = str;
        UIManager.Instance.uiPublicDialog.openUI();
    }

    public void btnLogic()
    {
        closeUI();
    }
    #endregion
}
