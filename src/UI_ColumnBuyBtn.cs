/*
 * Drives the column view's main buy button for the currently selected animal. When the animal can
 * be bought with gold coin and the stage currency covers the price, the price panel is shown;
 * otherwise a progress bar shows how much of the price is held. refresh runs whenever one of the
 * three subscribed event keys fires. setSell switches the button to show a sell value and blocks
 * refresh until clearSell. init must run before any event arrives and before btnADBuy, because it
 * creates the subscriptions and adEventSta; OnDestroy releases the subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ColumnBuyBtn : MonoBehaviour, GzEventInterface {
	public GzAdEventSta adEventSta;
	public Text txt_animalLv;
	public Text txt_buyCurrencyValue;
	public Image img_butCurrencyType;
	public GameObject canBuy;
	public GameObject unlockBuy;
	public Image img_unlockBuy_Bar;
	public Text txt_gold_value;
	public Text txt_top;
	public GameObject btnSell;
	public Image img_sell_currency_type;
	public Text txt_sell_currency_value;

	public Image img_buyAnimal;

	/// <summary>
	/// Id of the animal whose sprite is on img_buyAnimal; -1 means none yet, so the first refresh
	/// always loads a sprite and later ones reload only when the selection changes.
	/// </summary>
	public int frontAnimalID = -1;
	public GzEventSystem eventSystem = new GzEventSystem();

	/// <summary>
	/// While true, refresh returns at once so the sell display is not overwritten.
	/// </summary>
	public bool isSell;
	void Start() {
	}

	void Update() {
	}

	void OnDestroy() {
		eventSystem.onDestroy();
	}

	public void init() {
		adEventSta = new GzAdEventSta(this.GetType().Name);
		eventSystem.addEvent(23000, this);
		eventSystem.addEvent(21001, this);
		eventSystem.addEvent(45000, this);
		btnSell.gameObject.SetActive(false);
	}

	/// <summary>
	/// Buys first, then advances the tutorial if one is running, so the guide step only moves after
	/// the purchase call.
	/// </summary>
	public void btnBuyLogic() {
		ViewColumnSystem.Instance().buyNew();
		if(GuideLogic.IsGuide()) {
			GuideLogic.NextGuide();
		}
	}

	public void refresh() {
		if(isSell) {
			return;
		}
		try {
			StringBuffer stringBuffer = new StringBuffer();
			stringBuffer.append(("刷新 栏位主购买按钮"));
			AnimalVarItem newItem = AnimalVarManager.Instance().getCurSelectAnimal();
			stringBuffer.append("当前买提动物ID是" + newItem.animal_id);
			// Both panels are hidden first so at most one ends visible; if the animal is not
			// buyable with gold coin, both stay hidden.
			canBuy.gameObject.SetActive(false);
			unlockBuy.gameObject.SetActive(false);
			if(frontAnimalID != newItem.animal_id) {
				img_buyAnimal.sprite = newItem.getDictItem().getHelfSprite();
				frontAnimalID = newItem.animal_id;
			}

			if(newItem.canBuyOfGoldCoin()){//可使用金币获得 当前动物
				stringBuffer.append("可用金币买");
				if(CurrencySystem.Instance().canBuyOfCurStageCurrency(newItem)) {
					txt_buyCurrencyValue.text = newItem.getShowCurBuyCoinCurrency();
					img_butCurrencyType.sprite = UtilOfPrefab.GetCurCurrencySprite();
					txt_animalLv.text = "Lv. " + newItem.getDictItem().lv.ToString();
					canBuy.gameObject.SetActive(true);
				}else{//不可购买
					stringBuffer.append("不可买");
					unlockBuy.SetActive(true);
					if(StageTempSystem.Instance().isDefaultStage()) {
						txt_top.text = Singleton<GameWord>.Instance.txt_column_not_buy_top_coin;
					} else {
						txt_top.text = Singleton<GameWord>.Instance.txt_column_not_buy_top_match;
					}
					string curAnimalValue = newItem.curBuyGameCoin;
					// The int is read as 0–100: for example 40 gives a fill of 0.4 and the label
					// "40%".
					int percentage = StringMathTools.getPercentage(CurrencySystem.Instance().getCurStageCurrencyValue(), curAnimalValue);
					img_unlockBuy_Bar.fillAmount = ((float)percentage / 100);
					txt_gold_value.text = percentage + "%";
				}
			}else{
				stringBuffer.append("可用钻石买");
			}
		}catch(System.Exception e) {
			Debug.LogException(e);
			ABS_SYRODOR_TK.TKE_ErrorStack(e.StackTrace);
		}
	}

	/// <summary>
	/// All three keys lead to the same refresh.
	/// </summary>
	public void gzEventListener(int key, GzEventParam eventParam = null) {
		switch(key) {
			case 23000:
				refresh();
				break;
			case 21001:
				refresh();
				break;
			case 45000:
				refresh();
				break;
		}
	}

	/// <summary>
	/// Shows the sell value of the given animal's dictionary entry for the current stage and hides
	/// both buy panels.
	/// </summary>
	public void setSell(int animal_id) {
		isSell = true;
		btnSell.gameObject.SetActive(true);
		AnimalDictItem dict = AnimalDictSystem.Instance().getAnimalItemOfID(animal_id);
		txt_sell_currency_value.text = StringMath.getShowString(dict.getCurStageSellValue());
		unlockBuy.SetActive(false);
		canBuy.SetActive(false);
	}
	public void clearSell() {
		// The flag is cleared before refresh, since refresh does nothing while isSell is true.
		isSell = false;
		btnSell.gameObject.SetActive(false);
		refresh();
	}

	/// <summary>
	/// Prices the highest animal the current stage allows buying, then either requests a rewarded
	/// ad or opens the currency panel with that amount.
	/// </summary>
	public void btnADBuy() {
		int canBuyMaxAnimalID = Singleton<GameTempData>.Instance.getCurStageTempItem().getCanBuyMaxLv();
		string curValue = "0";
		AnimalVarItem aniamlItem = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAnimalOfID(canBuyMaxAnimalID);
		if(CurrencySystem.Instance().getCurStageCurrencyType() == CurrencyType.Coin) {
			curValue = aniamlItem.getCurBuyCoinCurrency();
		}else {
			curValue = aniamlItem.getCurBuyCoinCurrency();
		}
		if(Singleton<GameSettingSwitch>.Instance.FLAG_NO_GOLD_AUTO_AD) {
			// With the flag on, the amount is placed on ui_get_currency and an ad is shown only if
			// one is ready; with it off, the currency panel opens with the amount.
			ViewColumnSystem.Instance().ui_get_currency.addCurrencyValue = curValue;
			if(AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true)) {
				GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_BUY_ANIMAL));
			}
		} else {
			ViewColumnSystem.Instance().ui_get_currency.show(CurrencySystem.Instance().getCurStageCurrencyType(), curValue);
		}
	}
}
