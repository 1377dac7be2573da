/*
 * Popup for an egg on a column: the player can keep the offered animal through a rewarded ad or
 * close it. show creates a fresh adEventSta on every call, stores the column and animal id, fills
 * the display and shows a banner. Both closing paths reset the column to animal type and play the
 * egg hide effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ColumnEggGet : MonoBehaviour {
	public Image img_ani;
	public Text txt_lv;
	public Text txt_aniName;

	public ViewColumnPosition viewItem;
	public int animalID;
	public GzAdEventSta adEventSta;
	void Start(){
	
	}

	void Update(){

	}

	public void show(ViewColumnPosition item, int aniID) {
		adEventSta = new GzAdEventSta(this.GetType().Name);
		viewItem = item;
		animalID = aniID;
		refresh();
		gameObject.SetActive(true);
		AndroidGameManager.ShowBanner();
	}

	public void btnClose() {
		// Closing without the ad resets the column type, plays the hide effect and redraws the
		// column.
		viewItem.cpi.setColumnType(ColumType.CT_ANIMAL);
		viewItem.eggEffectAni.playHideLogic();
		viewItem.refresh();
		gameObject.SetActive(false);
		AndroidGameManager.closeBannerAd();
	}

	public void btn_ADGet() {
		if(AD_CSJ.Instance().isPrepareRewardAD(adEventSta)) {
			AndroidGameManager.closeBannerAd();
			GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_EGG_GET));
		}
	}

	public void refresh() {
		AnimalDictItem animalItem = AnimalDictSystem.Instance().getAnimalItemOfID(animalID);
		img_ani.sprite = animalItem.getSprite();
		txt_lv.text = animalItem.lv.ToString();
		txt_aniName.text = animalItem.ani_name;
	}

	/// <summary>
	/// ComboSaveOld gets the column and offered id; the new-animal panel is marked as ad-shown
	/// before it is opened.
	/// </summary>
	public void adRewardLogic() {
		GameLogic.ComboSaveOld(viewItem, animalID);
		gameObject.SetActive(false);
		viewItem.cpi.setColumnType(ColumType.CT_ANIMAL);
		viewItem.eggEffectAni.playHideLogic();
		ViewColumnSystem.Instance().ui_new_ani.isAD_Show = true;
		ViewColumnSystem.Instance().ui_new_ani.show(animalID);
	}
}
