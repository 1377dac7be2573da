/*
 * Score shop panel that trades 1000 match score points for either coins or 100 diamonds. show
 * works out the coin reward from the animal dictionary entry for the default stage's highest
 * buyable level, times 5, using string arithmetic. It caches that value in canGetCoin, so
 * btn_GetCoin pays exactly the amount on screen. init registers this panel for event 21007 on its
 * own GzEventSystem, and the listener then redraws the score text. close also closes the whole
 * match screen when it was opened in score-shop-only mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ScoreShop : MonoBehaviour,GzEventInterface {
    public Text txt_self_score_value;
    public Text txt_can_get_coin;
    public Text txt_can_get_diamond;
    /// <summary>
    /// Kept as a numeric string because StringMath works on strings; it stays "0" until show has
    /// run.
    /// </summary>
    public string canGetCoin = "0";
    public GzEventSystem eventSystem = new GzEventSystem();

	void Start()
	{
	}

	public void init() {
        eventSystem.addEvent(21007, this);
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void close() {
        gameObject.SetActive(false);
        if (UIManager.Instance.uiMatch.onlyShowScoreShop) {
            UIManager.Instance.closeUI();
        }
    }

    public void show() {
        int db_lv = Singleton<GameTempData>.Instance.getDefaultStageTempItem().getCanBuyMaxLv();
        AnimalDictItem db = AnimalDictSystem.Instance().getAnimalItemOfID(db_lv);
        // For example, a buy_animal_coin_value of "200" gives "1000", and getShowString formats
        // that value for display.
        canGetCoin = StringMath.Mult(db.buy_animal_coin_value, "5");
        txt_can_get_coin.text = StringMath.getShowString(canGetCoin);
        txt_can_get_diamond.text = "100";
        refreshSelfScore();
        gameObject.SetActive(true);
    }
    
    public void btn_GetCoin() {
		// The score is checked first, then the reward is added and 1000 score taken. The server
		// gets code 1 here for the coin branch and 2 in the diamond branch.
		if (CurrencySystem.Instance().hasCurrencyOfInt( 1000,CurrencyType.Score)) {
            CurrencySystem.Instance().addValueOfIgnoreCurrencyType( CurrencyType.Coin,canGetCoin);
            CurrencySystem.Instance().subValueOfCurrencyType(CurrencyType.Score,1000);
            SendProtocolLogic.SendProtocolScoreBuy(1);
            refreshSelfScore();
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.SCORE_BUY_SUCCESS);
        } else {
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.SCORE_NO_ENOUGH);
        }
    }

    public void btn_GetDiamond() {
		if (CurrencySystem.Instance().hasCurrencyOfInt(1000, CurrencyType.Score)) {
            CurrencySystem.Instance().addValueOfIgnoreCurrencyType(CurrencyType.Diamonds, "100");
            CurrencySystem.Instance().subValueOfCurrencyType(CurrencyType.Score,1000);
            SendProtocolLogic.SendProtocolScoreBuy(2);
            refreshSelfScore();
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.SCORE_BUY_SUCCESS);
        } else {
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.SCORE_NO_ENOUGH);
        }
    }

    /// <summary>
    /// This always shows the not-enough tip, whatever the current score.
    /// </summary>
    public void btn_GetOther() {
        UI_Tips.ShowTips(Singleton<GameWord>.Instance.SCORE_NO_ENOUGH);
    }

    /// <summary>
    /// Only key 21007 is handled; any other key is ignored.
    /// </summary>
    public void gzEventListener(int key, GzEventParam eventParam = null)
	{
        if (key == 21007) {

            refreshSelfScore();
        }
    }

    public void refreshSelfScore() {
        txt_self_score_value.text = CurrencySystem.Instance().getCurrencyValueOfInt(CurrencyType.Score).ToString();
    }
}
