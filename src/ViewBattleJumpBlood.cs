/*
 * Shows one floating damage number over a battle role with DOTween: popDamageText sets the text,
 * the crit background and the start position, then plays a sequence that scales the number up,
 * bounces it vertically, drifts it sideways and fades it out. init looks up the canvas group,
 * background and text on this object and its children.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewBattleJumpBlood : MonoBehaviour {

    //跳血数值对象池
    public CanvasGroup pop_damage_root_canvas;
    public GameObject pop_damage_crit_bg;
    public Text pop_damage_text;

	//关于跳血逻辑的常数
	//上下浮动幅度
	public float posOffsetY = 20f;
	//弹出时间
	public float popTextTime = 0.8f;
	//弹出规模
	public float startScale = 0.3f;
	//弹出位置
	public float iStartPosY = 130;
	/// <summary>
	/// Base height for numbers over enemy targets; iStartPosY is used for own-team targets.
	/// </summary>
	public float eStartPosY = 185;
	//弹出GAP
	public float startPosX = 40;

    /// <summary>
    /// 弹出伤害飘字
    /// </summary>
    /// <param name="damage">伤害值</param>
    /// <param name="targetRole">作用目标</param>
    /// <param name="isCrit">是否是暴击</param>
    /// <param name="index">起始位置的位置GAP</param>
    public void popDamageText(string damage, ViewBattleOfRole targetRole, bool isCrit, int index = 0)
    {
        pop_damage_root_canvas.alpha = 1;

		// Starts small and grows to full scale during the first eighth of popTextTime (0.1 s at
		// 0.8).
		pop_damage_root_canvas.transform.localScale =new Vector3(startScale,startScale,startScale);
        
		pop_damage_crit_bg.SetActive(isCrit);

		//设置对位置
		Vector3 rawPos;
		//敌我为正负标志
		float targetPosX;
		float targetPosY;
		//如果是敌军
		if ( targetRole.isEnemyTeam() )
        {
			//横坐标
			targetPosX = startPosX;
			//基础纵坐标
			targetPosY = eStartPosY;

			//主坐标为自己队伍的位置
			rawPos = targetRole.getViewTeam().rolePosition[1].parent.localPosition;
			//局部坐标
			((RectTransform)pop_damage_root_canvas.transform.GetComponent<RectTransform>()).localPosition= new Vector3(targetPosX*index,targetPosY-15,0);
		}
		//如果是己方
		else
        {
			// Negative so own-team numbers drift left and enemy numbers right; with index 2 and
			// startPosX 40, an enemy number starts at x 80 and ends at 120.
			targetPosX = -startPosX;
			targetPosY = iStartPosY;

			rawPos = targetRole.getViewTeam().rolePosition[targetRole.index].localPosition;
			//局部坐标
			((RectTransform)pop_damage_root_canvas.transform.GetComponent<RectTransform>()).localPosition= new Vector3(targetPosX*index,targetPosY-15,0);
		}

        ((RectTransform)pop_damage_root_canvas.transform.parent.GetComponent<RectTransform>()).localPosition = rawPos;
        pop_damage_text.text = StringMath.getShowString(damage);

		Sequence sequence = DOTween.Sequence ();
		//缩放
		sequence.Append (pop_damage_root_canvas.transform.DOLocalMoveY ( targetPosY + posOffsetY  , popTextTime/2));
		sequence.Join (pop_damage_root_canvas.transform.DOScale (Vector3.one, popTextTime/8));
		sequence.Append (pop_damage_root_canvas.transform.DOLocalMoveY ( targetPosY  , popTextTime/2));
		// The fade starts at three quarters of popTextTime, so the number is gone when the
		// movement ends.
		sequence.Insert (popTextTime *3/4,pop_damage_root_canvas.DOFade (0, popTextTime/4));

		sequence.Insert (0,pop_damage_root_canvas.transform.DOLocalMoveX ( targetPosX*(index+1)  , popTextTime));
    }
    /// <summary>
    /// 初始化动画
    /// </summary>
    public void init()
    {
        // Overwrites any references set in the Inspector, and needs children named damage_bg and
        // damage_num1.
        this.pop_damage_root_canvas = this.GetComponent<CanvasGroup>();
        this.pop_damage_crit_bg = this.transform.Find("damage_bg").gameObject;
        this.pop_damage_text = this.transform.Find("damage_num1").GetComponent<Text>();
    }
}
