/*
 * Panel that offers, through a rewarded ad, to raise the animal on one column by one level. show
 * stores the column, fills current and next entries, opens the panel and a banner. btn_AD_Get
 * closes the banner and plays the ad when ready; adRewardLogic then applies the combo, hides the
 * panel and counts the use. init must run first, since it creates adEventSta.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ColumnDoubleLv : MonoBehaviour {
	public Image img_curAni;
	public Image img_nextAni;
	public Text txt_curLv;
	public Text txt_nextLv;

	public Text txt_curName;
	public Text txt_nextName;

	public GzAdEventSta adEventSta;
	public void init() {
		adEventSta = new GzAdEventSta(this.GetType().Name);
	}
	public ViewColumnPosition viewColumnPosition;
	public void show(ViewColumnPosition item) {
		viewColumnPosition = item;
		refresh();
		gameObject.SetActive(true);
		AndroidGameManager.ShowBanner();
	}

	//获取资源
	public void btn_AD_Get() {
		if(AD_CSJ.Instance().isPrepareRewardAD(adEventSta)) {
			AndroidGameManager.closeBannerAd();
			GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_DOUBLE_LV));
		}
	}

	/// <summary>
	/// Combo is applied before the counter is increased.
	/// </summary>
	public void adRewardLogic() {
		GameLogic.ComboDoubleLv(viewColumnPosition);
		gameObject.SetActive(false);
		Singleton<GameCountData>.Instance.addCount(CountType.CT_DOUBLE_LV);
	}

	//关闭
	public void btn_Close() {
		gameObject.SetActive(false);
		AndroidGameManager.closeBannerAd();
	}

	public void refresh() {
		// The next entry is looked up as id + 1, so an animal with id 7 is shown beside entry 8.
		int animalID = viewColumnPosition.getAnimalID();
		AnimalDictItem curAni = AnimalDictSystem.Instance().getAnimalItemOfID(animalID);
		AnimalDictItem nextAni = AnimalDictSystem.Instance().getAnimalItemOfID(animalID + 1);
		img_curAni.sprite = curAni.getSprite();
		img_nextAni.sprite = nextAni.getSprite();

		txt_curLv.text = curAni.lv.ToString();
		txt_nextLv.text = nextAni.lv.ToString();

		txt_curName.text = curAni.ani_name;
		txt_nextName.text = nextAni.ani_name;
	}
}
