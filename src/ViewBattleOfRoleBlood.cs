/*
 * Shows a role's level and blood bar, keeping max and current blood as decimal strings and using
 * StringMath helpers for the arithmetic. init picks the self or enemy sprites. refresh sets the
 * fill and hides the bar at "0", and subBlood clamps at zero. Setting beRefresh makes Update call
 * refresh on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewBattleOfRoleBlood : MonoBehaviour
{
    public Image img_bloodFront;
    public Image img_bloodBg;
    public Image img_Lv;
    public Text txt_Lv;

    public Text txt_curBlood;
    //整个血条位置
    public GameObject jumpWordNode;

    public string maxBlood;
    public string curBlood;

    public GameObject bloodNode;

    public bool beRefresh;  /*演示是否需要刷新*/
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (beRefresh)
        {
            beRefresh = false;
            refresh();
        }
    }

    public void init (int lv,TeamType tt)
    {
        txt_Lv.text = lv.ToString();
        if (tt == TeamType.TT_SELF)
        {
            this.img_bloodFront.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_self_blood_top");
            this.img_bloodBg.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_self_blood_bg");
            this.img_Lv.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_self_blood_lv_bg");
        } else
        {
            this.img_bloodFront.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_enemy_blood_top");
            this.img_bloodBg.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_enemy_blood_bg");
            this.img_Lv.sprite = UtilOfPrefab.GetSprite("ui/battle_ui/battle_enemy_blood_lv_bg");
            // Only enemy bars are scaled down, to 0.666.
            bloodNode.transform.localScale = new Vector3(0.666f, 0.666f, 0.666f);
        }
    }
    public void refresh ()
    {
        // The percentage is multiplied by 0.01 to use as a fill; a result of 25 fills a quarter of
        // the bar.
        float percentage = StringMathTools.getPercentage(curBlood, maxBlood) * 0.01f;
        this.img_bloodFront.fillAmount = percentage;
        this.txt_curBlood.text = curBlood;

        /*当血量为0 隐藏血条*/
        if (curBlood == "0")
        {
            img_bloodBg.transform.parent.gameObject.SetActive(false);
        } else
        {
            img_bloodBg.transform.parent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 扣除血量
    /// 更改血量
    /// </summary>
    /// <param name="value"></param>
    public void subBlood (string value)
    {
        curBlood = StringMath.Sub(curBlood , value) ;
        // Results at or below zero are clamped, so "20" minus "50" stores "0" and the bar hides.
        if (!StringMath.isBigger(curBlood, "0"))
        {
            curBlood = "0";
        }
        refresh();
    }
}
