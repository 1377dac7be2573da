/*
 * Holds static tutorial state, where guideOver false means the tutorial is still needed.
 * SetGuideOver starts the battle, marks the tutorial done and destroys the guide UI. NextGuide
 * raises event 130000.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GuideLogic : MonoBehaviour
{
	public static bool guideOver = false;
	static public void StartGuide()
	{
		UIManager.Instance.uiGuide.setGuideData(Guide_Step.S_1_CLICK_BUY);
	}
	static public void SetGuide(bool yn)
	{
		guideOver = !yn;
	}
	static public void SetGuideOver()
	{
		SingletonMono<ViewBattleManager>.Instance.startBattle();
		guideOver = true;
		DestroyGuide();
	}
	static public void DestroyGuide()
	{
		Destroy(UIManager.Instance.uiGuide.gameObject);
	}
	static public bool NeedGuide()
	{
		return !guideOver;
	}
	static public bool IsGuide()
	{
		return !guideOver;
	}
	static public void NextGuide()
	{
		GzEventManager.Instance().triggerEvent(130000, null);
	}
}
