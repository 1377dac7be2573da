/*
 * Runs the tutorial overlay. init gathers the children step1 to step6 of setp_node as highlight
 * rects, hides them, subscribes to event 130000 and applies the position fixes. Each such event or
 * the close button calls nextGuideLogic, which advances curGuideStep and calls setGuideData to
 * place the tip bubble, arrow, pointer and mask hole for that step. Reaching S_END runs
 * setGuideData once more, marks the guide over and closes the UI. Update polls inspector flags
 * that each trigger one action and reset themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Guide : ABS_UI, GzEventInterface {
	public Guide_Step GuideStep = Guide_Step.S_NULL;
	public GameObject GuideMaskNode;
	public GuideMask guideMaskScrpit;
	public Image Guide_mask;
	public RectTransform img_Guide_tips;
	public RectTransform img_Guide_point;
	public RectTransform img_arrow;
	public Text txt_tips;
	public List<RectTransform> res_step_list = new List<RectTransform>();
	public Guide_Step curGuideStep = Guide_Step.S_NULL;
	GzEventSystem eventSystem = new GzEventSystem();
	public List<GzUguiPositionFix> fixPositionList = new List<GzUguiPositionFix>();
	public override void init() {
		RectTransform n;
		// List index i holds child "step(i+1)", so index 0 is step1.
		for(int i = 0; i < 6; i++) {
			n = setp_node.transform.Find("step" + (i + 1)).GetComponent<RectTransform>();
			res_step_list.Add(n);
			n.gameObject.SetActive(false);
		}
		eventSystem.addEvent(130000, this);

		for(int i = 0; i < fixPositionList.Count;i ++) {
			fixPositionList[i].logic();
		}
	}
	void Start() {
	}
	public Vector3 v3;
	public bool test_ShowTips;
	public bool test_HideTips;
	/// <summary>
	/// Every flag is cleared before its action runs, so each set fires once per frame it is set.
	/// </summary>
	void Update() {
		if(test_ShowTips) {
			test_ShowTips = false;
			setTips((int)v3.x, (int)v3.y, "吃烧烤");
		}

		if(test_HideTips) {
			test_HideTips = false;
			hideTips();
		}

		if(test_setPosition) {
			test_setPosition = false;
			setPosition(img_Guide_tips, target, UGUI_Anchor_Type.T_MID);
		}

		if(test_setPositionAnchor) {
			test_setPositionAnchor = false;
			test_setPositionAnchorLogic(img_Guide_tips, target, type);
		}

		if(test_setAnchorPosition) {
			test_setAnchorPosition = false;
			setAnchorPosition(img_Guide_tips, target, type);
		}

		if(test_setGuideStep) {
			test_setGuideStep = false;
			setGuideData(curGuideStep);
			// Advances the step after applying it, so repeated use walks through the steps.
			curGuideStep = curGuideStep + 1;
		}
	}
	//设置提示
	public void setTips(int x, int y, string str) {
		img_Guide_tips.localPosition = new Vector3(x, y);
		txt_tips.text = str;
		img_Guide_tips.gameObject.SetActive(true);
	}
	//设置箭头
	public void setArrow(int x, int y) {
		img_arrow.localPosition = new Vector3(x, y);
	}
	//设置指示点
	public void setPoint(int x, int y) {
		img_Guide_point.localPosition = new Vector3(x, y);
	}
	//隐藏提示
	public void hideTips() {
		img_Guide_tips.gameObject.SetActive(false);
	}

	public void hideArrow() {
		img_arrow.gameObject.SetActive(false);
	}
	public void hidePoint() {
		img_Guide_point.gameObject.SetActive(false);
	}

	public GameObject setp_node;
	public bool test_setGuideStep;
	/// <summary>
	/// Only the world position is copied; the type argument does not change the result.
	/// </summary>
	public void setPosition(RectTransform src, RectTransform target, UGUI_Anchor_Type type) {
		src.position = target.GetComponent<RectTransform>().position;
		src.gameObject.SetActive(true);
	}
	public RectTransform target;
	public bool test_setPosition;
	public bool test_setPositionAnchor;
	public bool test_setAnchorPosition;
	public UGUI_Anchor_Type type;
	/// <summary>
	/// Moves src onto target's world position, then shifts it locally by half the target's size
	/// toward the chosen side; for a target 200 wide, T_LEFT moves it 100 left. Other types leave
	/// it centred.
	/// </summary>
	public void test_setPositionAnchorLogic(RectTransform src, RectTransform target, UGUI_Anchor_Type type) {
		RectTransform target_rect = target.GetComponent<RectTransform>();
		Vector3 target_pos = target_rect.position;
		src.position = target_pos;
		Vector3 curPos = src.localPosition;
		Debug.Log(target_rect.rect.width + ":" + target_rect.rect.height);
		switch(type) {
			case UGUI_Anchor_Type.T_LEFT:
				curPos.x -= target_rect.rect.width / 2;
				break;
			case UGUI_Anchor_Type.T_RIGHT:
				curPos.x += target_rect.rect.width / 2;
				break;
			case UGUI_Anchor_Type.T_TOP:
				curPos.y += target_rect.rect.height / 2;
				break;
			case UGUI_Anchor_Type.T_BOTTOM:
				curPos.y -= target_rect.rect.height / 2;
				break;
		}
		src.localPosition = curPos;
	}
	public void setAnchorPosition(RectTransform src, RectTransform target, UGUI_Anchor_Type type) {
		src.anchoredPosition = target.GetComponent<RectTransform>().anchoredPosition;
	}

	public void setGuideData(Guide_Step step) {
		curGuideStep = step;
		openUI();
		RectTransform n = null;
		UGUI_Anchor_Type postionType = UGUI_Anchor_Type.T_TOP;
		UGUI_Anchor_Type pointType = UGUI_Anchor_Type.T_MID;
		bool showTips = false, isArrow = false, isPoint = false;
		string thmMes = "第" + step.ToString() + "步";
		bool isUD = false;
		int tipWidth = 0;
		txt_any_area_next.SetActive(false);
		// Steps whose int value is 0 to 5 pick the matching highlight rect; any other value leaves
		// n null, which hides the mask node below.
		if((int)step > -1 && (int)step < 6) {
			n = res_step_list[(int)step];
		}
		switch(step) {
			case Guide_Step.S_1_CLICK_BUY:
				isPoint = true;
				showTips = true;
				thmMes = "点击购买仓鼠";
				tipWidth = 200;
				break;
			case Guide_Step.S_2_COMBO:
				checkViewRole();
				isPoint = true;
				showTips = true;
				isArrow = true;
				// Movement is held to the guide's area during the combo step and restored at the
				// next step.
				ViewColumnSystem.Instance().moveArea = ViewColumnSystem.Instance().guideLockMoveArea;
				thmMes = "两只相同等级的仓鼠拖动合成高等级仓鼠";
				tipWidth = 250;
				break;
			case Guide_Step.S_3_NEW_ANIMAL:
				checkViewRole();
				isUD = true;
				showTips = true;
				ViewColumnSystem.Instance().moveArea = ViewColumnSystem.Instance().defaultMoveArea;
				thmMes = "恭喜你解锁了新的仓鼠，战斗力得到了提升";
				tipWidth = 250;
				break;
			case Guide_Step.S_4_BUY_1:
				isPoint = true;
				showTips = true;
				checkViewRole();
				thmMes = "继续购买仓鼠";
				tipWidth = 200;
				break;
			case Guide_Step.S_5_BUY_2:
				isPoint = true;
				showTips = true;
				checkViewRole();
				thmMes = "继续购买仓鼠";
				tipWidth = 200;
				break;
			case Guide_Step.S_6_FIGHT:
				checkViewRole();
				showTips = true;
				// In the fight step the mask stops catching raycasts and the "tap anywhere" text
				// is shown.
				guideMaskScrpit.raycastTarget = false;
				thmMes = "自动选择3只最高等级的仓鼠进行战斗";
				tipWidth = 250;
				isUD = true;
				postionType = UGUI_Anchor_Type.T_BOTTOM;
				txt_any_area_next.SetActive(true);
				break;
			default:
				showTips = false;
				isArrow = false;
				isPoint = false;
				break;
		}
		if(showTips) {
			if(step == Guide_Step.S_3_NEW_ANIMAL) {
				setPosition(img_Guide_tips, n, postionType);
				// The new-animal tip is placed at the rect, then its local y is forced to -230.
				Vector3 img_Guide_tipsPos_3 = img_Guide_tips.localPosition;
				img_Guide_tipsPos_3.y = -230;
				img_Guide_tips.localPosition = img_Guide_tipsPos_3;
			} else {
				test_setPositionAnchorLogic(img_Guide_tips, n, postionType);
			}

			Vector2 tempSizeDelta = img_Guide_tips.sizeDelta;
			// Only the width is set; the height is kept.
			tempSizeDelta.x = tipWidth;
			img_Guide_tips.sizeDelta = tempSizeDelta;
			txt_tips.text = thmMes;
			if(isUD) {
				// Bubble and text are each turned 180 degrees for the isUD steps and reset to 0
				// for the others.
				img_Guide_tips.localEulerAngles = new Vector3(0, 0, 180);
				txt_tips.transform.localEulerAngles = new Vector3(0, 0, 180);
			}else {
				img_Guide_tips.localEulerAngles = new Vector3(0, 0, 0);
				txt_tips.transform.localEulerAngles = new Vector3(0, 0, 0);
			}
		}else {
			hideTips();
		}

		if(isArrow) {
			img_arrow.localPosition = new Vector3(-130, -50, 0);
			img_arrow.gameObject.SetActive(true);
		}else {
			hideArrow();
		}

		if(isPoint) {
			setPosition(img_Guide_point, n, pointType);
			// Only the combo step animates the pointer; the others kill any running tween so it
			// stops where placed.
			if(step == Guide_Step.S_2_COMBO) {
				startAniOfPoint();
			}else{
				stopAniOfPoint();
			}
		}else {
			hidePoint();
		}


		if(n != null) {
			n.gameObject.SetActive(true);
			RectTransform guideMaskRect = Guide_mask.GetComponent<RectTransform>();
			// The mask is moved and resized to the step's rect.
			guideMaskRect.position = n.position;
			guideMaskRect.sizeDelta = n.sizeDelta;
			GuideMaskNode.SetActive(true);
		}else {
			GuideMaskNode.SetActive(false);
		}
	}
	public void gzEventListener(int key, GzEventParam eventParam = null) {
		if(key == 130000) {
			nextGuideLogic();
		}
	}
	/// <summary>
	/// At S_END, setGuideData falls to the default case, which hides tips, arrow and pointer before
	/// the guide is marked over and closed.
	/// </summary>
	public void nextGuideLogic() {
		curGuideStep = curGuideStep + 1;
		if(curGuideStep == Guide_Step.S_END) {
			setGuideData(curGuideStep);
			GuideLogic.SetGuideOver();
			closeUI();
		}else {
			setGuideData(curGuideStep);
		}
	}
	public void btn_close_all_Guide() {
		nextGuideLogic();
	}

	/// <summary>
	/// Refreshes the own team's battle roles, then calls reProperty and reLive on that team in this
	/// order.
	/// </summary>
	public void checkViewRole() {
		SingletonMono<ViewBattleManager>.Instance.checkSelfTeamBattleRole();
		ViewBattleOfTeam viewBattleTeam = SingletonMono<ViewBattleManager>.Instance.getViewBattleTeam(TeamType.TT_SELF);
		viewBattleTeam.reProperty();
		viewBattleTeam.reLive();
	}

	public void startAniOfPoint() {
		int x = -90;
		int y = -255;
		Vector3 oldPos = img_Guide_point.localPosition;
		// The pointer is put at local x -255, keeping y and z, then tweened to x -90 over 2
		// seconds; -1 loops make it repeat from the start.
		img_Guide_point.localPosition = new Vector3(y, oldPos.y, oldPos.z);
		img_Guide_point.transform.DOLocalMoveX(x, 2).SetLoops(-1);
	}
	public void stopAniOfPoint() {
		DG.Tweening.DOTween.Kill(img_Guide_point.transform);
	}
	public override bool tkOpenEvent() {
		return false;
	}
	public GameObject txt_any_area_next;
}
