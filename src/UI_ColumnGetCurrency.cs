/*
 * Shows a popup saying the current stage's currency is short and offering a rewarded video for a
 * computed amount. showLogic takes the highest buyable animal level for the current stage, reads
 * that animal's buy value, and passes it through the shared ViewColumnSystem instance to show.
 * show builds the message, sends a tracking event and activates the panel. The ad button plays the
 * reward ad only when the ad check for this popup's tracker passes.
 */
using CAF;
using UnityEngine;
using UnityEngine.UI;

/// 获得金币
public class UI_ColumnGetCurrency : MonoBehaviour {

	//广告事件统计
	public GzAdEventSta adEventSta;

    public ABS_Delay_Show delayShow;


    public Text txt_currencyValue;

	public string addCurrencyValue = "0";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void show(CurrencyType ct, string value) {

		// A fresh tracker named after this class is created on every show, and btn_ADGetCurrency
		// passes it to the ad check.
		adEventSta = new GzAdEventSta(this.GetType().Name);

		// Keeps the raw amount string; the message shows the formatted version from StringMath, in
		// red rich-text.
		addCurrencyValue = value;
		string moveValue = StringMath.getShowString(value);
		if (ct == CurrencyType.Coin) {
			txt_currencyValue.text = Singleton<GameWord>.Instance.TXT_CURRENCY_COIN + "不足，观看视频获得" + "<color=#ff0000>" + moveValue + "</color>金币";	
		} else {
			txt_currencyValue.text = Singleton<GameWord>.Instance.TXT_CURRENCY_MATCH + "不足，观看视频获得" + "<color=#ff0000>" + moveValue + "</color>比赛币";	
		}

		delayShow.delayShow();
		this.gameObject.SetActive(true);

		ABS_SYRODOR_TK.TKEvent("TK_UI_SHOW_OF_BUY_COIN");
	}

	public void btn_CloseLogic() {
		hide();
	}

	//关闭窗口后开始播放广告
	public void btn_ADGetCurrency() {
	
		// If the reward ad is not ready, nothing happens and the popup stays open.
		if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta)) {
			GameAD.ShowRewardAD(AD_Param.GetCurrencyParam());
		} 
	}


	public void hide() {
		this.gameObject.SetActive(false);
	}

	//每次升级或每次保底，每次金币不足时都会触发的事件
	public void showLogic() {

		//获取可购买的金币使用情况
		int id = Singleton<GameTempData>.Instance.getCurStageTempItem().getCanBuyMaxLv();

		//获取价值情况
		string currency_value = "0";

		AnimalVarItem a_var_item = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAnimalOfID(id);

		//计算能获得的货币值情况
		if (CurrencySystem.Instance().getCurStageCurrencyType() == CurrencyType.Coin) {
			currency_value = a_var_item.getCurBuyCoinCurrency();
		} else {
			currency_value = a_var_item.getCurBuyCoinCurrency();
		}

		ViewColumnSystem.Instance().ui_get_currency.show(CurrencySystem.Instance().getCurStageCurrencyType(), currency_value);
	}

		
}
