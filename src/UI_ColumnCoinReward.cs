/*
 * Popup that shows a currency amount with a large and a small icon for its type. show stores the
 * amount text, the reward amount, the ad show type and an integer param; btn_OK hides the popup
 * and, only for the box type, hands out the column box at position param. Other show types just
 * close. show must precede btn_OK, since param starts at -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ColumnCoinReward : MonoBehaviour {
	public Text getValue;
	public Image img_icon_big;
	public Image img_icon_small;

	public string addCoinValue;
	public AD_ShowType showType;
	public int param = -1;
	void Start() {
	}

	void Update() {
	}

	public void btn_OK() {
		gameObject.SetActive(false);
		switch (showType) {
			case AD_ShowType.AD_T_BOX:
				addCoinOfColumnBox();
				break;
		}
	}

	public void show(CurrencyType ct, string str, string addCoin = null, AD_ShowType _showType = AD_ShowType.AD_NULL, int _param = -1) {
		// The setStep calls record progress through show as steps 51 to 54.
		Singleton<GzAdDebug>.Instance.setStep(51);
		Debug.LogError("ct is " + ct.ToString() + " : " + str);
		getValue.text = str;
		Singleton<GzAdDebug>.Instance.setStep(52);
		img_icon_big.sprite = UtilOfPrefab.GetCurrencySpriteOf(ct, 3);
		Singleton<GzAdDebug>.Instance.setStep(53);
		img_icon_small.sprite = UtilOfPrefab.GetCurrencySpriteOf(ct, 0);
		Singleton<GzAdDebug>.Instance.setStep(54);
		gameObject.SetActive(true);
		param = _param;
		addCoinValue = addCoin;
		showType = _showType;
	}

	/// <summary>
	/// Order: clear the box in the column data, push the updated column data, hide the box node,
	/// then play the box effect with the stored amount.
	/// </summary>
	public void addCoinOfColumnBox() {
		ViewColumnPosition columnItem = ViewColumnSystem.Instance().getViewColumnItemOfPosition(param);
		columnItem.cpi.clearBox();
		GameLogic.UpdateProtocolOfAnimalColumnData();
		columnItem.hideBoxNode();
		ViewColumnSystem.Instance().playBoxEffectLogic(param, addCoinValue);
	}
}
