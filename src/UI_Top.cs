/*
 * Shows the top bar with diamonds, share income and the player's red packet value. init moves the
 * bar below the screen notch on big screens and subscribes to events 21005 (all currencies), 21006
 * (diamonds) and 45000 (stage mode change). It also hangs a red dot on the cash button and, when
 * IOS_Examine.IsIOSExamine() is true, hides the cash nodes. The buttons open the cash, detail and
 * diamond panels through UIManager.
 */
using Data.config;
using GzFrame;
using UnityEngine.UI;
using UnityEngine;
public class UI_Top : ABS_UI, GzEventInterface
{
	public GzEventSystem eventSystem = new GzEventSystem();
    public Text txt_dayGetRed;
    public Text txt_selfRedPacket;
    public Text txt_diamond;
    public GameObject self_get_red_node;
    public GameObject pickUpCashRoot;
    public GameObject btn_diamond_node;
    void Start()
    {

    }
	/// <summary>
	/// Inspector toggle that reapplies initPosition on the next frame.
	/// </summary>
	public bool setPosition;
    // Update is called once per frame
    void Update()
    {
		if (setPosition)
		{
			setPosition = false;
			initPosition();
		}
    }
	public override void init()
	{
		initPosition();
		eventSystem.addEvent(21005, this);
		eventSystem.addEvent(21006, this);
		eventSystem.addEvent(45000, this);
		addRedDot();
		// Hidden first; refreshOfChangeStageMode right after shows it again only on the default
		// stage, and event 45000 re-runs that check.
		btn_diamond_node.SetActive(false);
		refreshOfChangeStageMode();
		if (IOS_Examine.IsIOSExamine())
		{
			refreshOfIOSExamine();
		}
	}

	public void addRedDot()
	{
		ViewRedDotSystem.GetInstance().addViewRedDotItem(7, pickUpCashRoot, new Vector3(105, 7.5f, 0));
	}

	public void initPosition()
	{
		if (Singleton<UI_Rect>.Instance.isBigScreen)
		{
			// Shifts the bar down by liuhai_height; on other screens the position is left as laid
			// out.
			GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -Singleton<UI_Rect>.Instance.liuhai_height);
		}
	}
	public void gzEventListener(int key, GzEventParam eventParam = null)
	{
		switch (key)
		{
			case 21006:
				refreshDiamond();
				break;
			case 21005:
				refreshAllCurrency();
				break;
			case 45000:
				refreshOfChangeStageMode();
				break;
		}
	}

	public void refreshDiamond()
	{
		txt_diamond.text = CurrencySystem.Instance().getDiamondValue().ToString();
	}

	public void refreshAllCurrency()
	{
		//氪金
		txt_diamond.text = CurrencySystem.Instance().getDiamondValue().ToString();
		//分享红包
		txt_dayGetRed.text = Singleton<GameShareRedData>.Instance.shareRedInfo.hamsterIncome.ToString() + "元";
		//自己红包
		txt_selfRedPacket.text = CurrencySystem.Instance().getItemOfKey(3).getValueOfRMB() + "元";
	}

	public void btn_pick_up_cash()
	{
		// The type is set before opening, so the cash panel opens with PT_DEFAULT.
		UIManager.Instance.uiPickupCash.setType(PickType.PT_DEFAULT);
		UIManager.Instance.openUI(UIManager.Instance.uiPickupCash);
        
	}
	public void btn_open_detail_panel()
	{
        UIManager.Instance.openUI(UIManager.Instance.uiShareAdMoneyDetail);
	}
    public void btn_open_diamond()
    {
        UIManager.Instance.uiDiamond.openUI();
    }

	public void refreshOfChangeStageMode()
	{
		if (StageTempSystem.Instance().isDefaultStage())
		{
			btn_diamond_node.SetActive(true);
		}
		else
		{
			btn_diamond_node.SetActive(false);
		}
	}

	public override void refreshOfIOSExamine()
	{
		self_get_red_node.SetActive(false);
		pickUpCashRoot.SetActive(false);
	}

	public override bool tkOpenEvent()
	{
		//比较特殊，让打开逻辑失效
		return false;
	}

}
