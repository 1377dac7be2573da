/*
 * Result panel for offline earnings. show hides the offline popup's mainBG and shows the formatted
 * amount with the currency's sprite variants 3 and 0. btn_close hides this panel, closes the
 * offline popup (which runs its share-ad check) and closes the banner.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_OffLineGetReward : MonoBehaviour {
    public Image img_big_currency;
    public Image img_small_currency;
    public Text txt_value;
	void Start()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}

    public void btn_close() {
        gameObject.SetActive(false);
        UIManager.Instance.uiOffLine.closeUI();
        AndroidGameManager.closeBannerAd();
    }

    public void show(CurrencyType ct,string value) {
        UIManager.Instance.uiOffLine.mainBG.SetActive(false);
        txt_value.text = StringMath.getShowString(value);
        img_big_currency.sprite = UtilOfPrefab.GetCurrencySpriteOf(ct, 3);
        img_small_currency.sprite = UtilOfPrefab.GetCurrencySpriteOf(ct, 0);
        gameObject.SetActive(true);
    }
}
