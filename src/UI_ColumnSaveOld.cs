/*
 * Popup for one animal on one board slot. show stores the slot and the animal ID, fills the
 * sprite, level and name from AnimalDictSystem, opens the popup and shows a banner ad. The plain
 * claim button applies GameLogic.ComboSaveOld at once. The ad button only starts a rewarded ad of
 * type AD_T_SAVE_OLD when one is prepared. Every exit path closes the banner.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 领取保存老动物弹出框
/// </summary>
public class UI_ColumnSaveOld : MonoBehaviour {
    public Image img_ani;
    public Text txt_lv;
    public Text txt_aniName;
    
    public ViewColumnPosition viewItem;
    public int animalID = 0;

    public GzAdEventSta adEventSta;
    
    void Start() {
        
    }
	
    void Update() {
		
    }


    /// <summary>
    /// A fresh adEventSta is created per show. animalID is stored before refresh because refresh
    /// reads it.
    /// </summary>
    public void show(ViewColumnPosition item, int aniID) {
        adEventSta = new GzAdEventSta(this.GetType().Name);
        viewItem = item;
        animalID = aniID;
        refresh();
        gameObject.SetActive(true);
        AndroidGameManager.ShowBanner();
    }

    public void btnClose() {
        gameObject.SetActive(false);
        AndroidGameManager.closeBannerAd();
    }

    public void btn_DefaultGet() {
        adRewardLogic();
        AndroidGameManager.closeBannerAd();
    }

    /// <summary>
    /// Nothing happens when no rewarded ad is prepared; the popup and the banner stay as they are.
    /// </summary>
    public void btn_ADGet() {
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, false)) {
            AndroidGameManager.closeBannerAd();
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_SAVE_OLD, 0), false, false);
        }
    }

    
    public void refresh() {
        AnimalDictItem animalDictItem = AnimalDictSystem.Instance().getAnimalItemOfID(animalID);
        img_ani.sprite = animalDictItem.getSprite();
        txt_lv.text = animalDictItem.lv.ToString();
        txt_aniName.text = animalDictItem.ani_name;
    }



    /// <summary>
    /// Applies the slot change, hides the popup and increments the CT_SAVE_OLD counter, in that
    /// order.
    /// </summary>
    public void adRewardLogic() {
        GameLogic.ComboSaveOld(viewItem, animalID);
        gameObject.SetActive(false);
        Singleton<GameCountData>.Instance.addCount(CountType.CT_SAVE_OLD);
    }
}
