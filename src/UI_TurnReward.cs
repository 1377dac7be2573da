/*
 * Shows the result of a turntable spin in a popup. setRewardAndShow reads the current turn item
 * and buff count from the TurnVarData singleton and builds the RewardItem. Any reward that is not
 * a multiplier is granted at once and the buff count is cleared. show then stores the item,
 * activates the panel and calls refresh, which picks one of three layouts by reward type. A
 * multiplier is not granted here; btn_adLogic instead plays a rewarded ad whose parameter carries
 * the multiplier value, and each exit path hides the panel and closes the banner that refresh
 * opened.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TurnReward : MonoBehaviour
{
    public GameObject reward_ani_node;
    public GameObject reward_ad_multiple_node;

    public GameObject reward_default_node;
    public GameObject reward_currency_node;

    public Text txt_reward_currency_value;
    public Image img_reward_currency_icon;
    public Image img_reward_currency_big_icon;

    public Image img_ani_icon;
    public Text txt_ani_lv;
    public Text txt_ani_name;

    public Text txt_ad_multiple;

    /// <summary>
    /// Set by show; refresh and getADOfTurnReward both read it, so show must run before either of
    /// them.
    /// </summary>
    public RewardItem ri;
    /// <summary>
    /// Only assigned in setRewardAndShow, yet refresh reads tdi.iconPath for currency rewards, so
    /// calling show directly leaves it null or holding the previous spin's item.
    /// </summary>
    public TurnDictItem tdi;

    public GameObject btn_ok;
    public GameObject btn_share;
    public GameObject btn_ad;

    public int turnIndex;

    /// <summary>
    /// Inspector switch: when set, the next Update replays setRewardAndShow with turnIndex and
    /// clears the flag so it runs once.
    /// </summary>
    public bool test_refresh = false;
    public GzAdEventSta adEventSta;

    // Use this for initialization
    void Start()
    {
    }

    public void show(RewardItem _ri)
    {
        // A new tracker named after this component's type is created on every show and is passed
        // to the ad readiness check in getADOfTurnReward.
        adEventSta = new GzAdEventSta(this.GetType().Name);
        ri = _ri;
        this.gameObject.SetActive(true);

        refresh();
    }

    // Update is called once per frame
    void Update()
    {
        if (test_refresh)
        {
            test_refresh = false;
            setRewardAndShow(turnIndex);
        }
    }

    public void btn_shareLogic()
    {
        this.gameObject.SetActive(false);
        AndroidGameManager.closeBannerAd();
        UIManager.Instance.openUI(UIManager.Instance.uiShareFriend, true);
    }
    public void btn_okLogic()
    {
        this.gameObject.SetActive(false);
        AndroidGameManager.closeBannerAd();
    }

    public void btn_adLogic()
    {
        getADOfTurnReward();
    }

    public void close()
    {
        this.gameObject.SetActive(false);
        AndroidGameManager.closeBannerAd();
    }

    public void setRewardAndShow(int _turnIndex)
    {
        StringBuffer sb = new StringBuffer();

        // turnIndex only records the argument; the reward itself comes from the current turn item
        // in TurnVarData, not from this index.
        turnIndex = _turnIndex;
        sb.append("转盘奖励项是" + _turnIndex + " : " + "buff count " + Singleton<TurnVarData>.Instance.cur_turn_buff_count);
        tdi = Singleton<TurnVarData>.Instance.getCurTurnDictItem();
        // The current buff count, which adReward in UI_Turntable sets after a multiplier ad, is
        // passed in when the reward item is built.
        ri = tdi.getRewardItem(Singleton<TurnVarData>.Instance.cur_turn_buff_count);       
        sb.append(ri.getMessage());

        // Multiplier results are neither granted nor clear the buff count, so a pending buff stays
        // until the next non-multiplier reward is granted and clears it.
        if (ri.rewardType != RewardType.RT_TURNTABLE_MULTIPLE)
        {
            GameLogic.GetReward(ri);
            sb.append("非 翻倍,获得奖励" + ri.getMessage());
            Singleton<TurnVarData>.Instance.clearTurnBuffCount();
        }
        show(ri);
    }

    public void refresh()
    {
        // All four nodes are hidden first so a layout from the previous reward never stays
        // visible; the switch then enables only this type's nodes, and any other type leaves
        // everything hidden with no banner.
        reward_default_node.SetActive(false);

        reward_ad_multiple_node.SetActive(false);
        reward_currency_node.SetActive(false);
        reward_ani_node.SetActive(false);
        RewardType rewardType = ri.rewardType;
        switch (ri.rewardType)
        {
            case RewardType.RT_CURRENCY:
                reward_default_node.SetActive(true);
                AndroidGameManager.ShowBanner();

                reward_currency_node.SetActive(true);

                // A failed icon load is reported through a debug tip and two error logs, and each
                // resize below is skipped so a null sprite is never dereferenced.
                img_reward_currency_big_icon.sprite = UtilOfPrefab.GetSprite("public/" + tdi.iconPath);
                if (img_reward_currency_big_icon.sprite == null)
                {
                    string msg = "转到" + tdi.getMessage()+"时出错";

                    UI_Tips.ShowDebugTips(msg);
                    Debug.LogError(msg);
                    Debug.LogError(TurnDictManager.Instance.getBaseMessage());
                }
                if (img_reward_currency_big_icon.sprite != null)
                    img_reward_currency_big_icon.GetComponent<RectTransform>().sizeDelta = img_reward_currency_big_icon.sprite.bounds.size;

                img_reward_currency_icon.sprite = UtilOfPrefab.GetCurrencySprite(ri.currencyType);
                img_reward_currency_icon.GetComponent<RectTransform>().sizeDelta = img_reward_currency_icon.sprite.textureRect.size;

                // This overwrites the bounds-based size set above with the texture rect size, so
                // the texture rect size is the one that sticks.
                if (img_reward_currency_big_icon.sprite != null)
                    img_reward_currency_big_icon.GetComponent<RectTransform>().sizeDelta = img_reward_currency_big_icon.sprite.textureRect.size;

                txt_reward_currency_value.text = ri.getRewardOfShowAndCoinName();


                // With the share button hidden, OK is centred; the animal layout instead places OK
                // and share at +129 and -129 on x.
                btn_ok.transform.localPosition = new Vector3(0f, -180f, 0);
                btn_share.SetActive(false);

                break;
            case RewardType.RT_ANIMAL:
                reward_default_node.SetActive(true);
                AndroidGameManager.ShowBanner();

                reward_ani_node.SetActive(true);


                AnimalDictItem adi = ri.getRewardOfAnimal();

                img_ani_icon.sprite = adi.getSprite();
                txt_ani_lv.text = adi.lv.ToString();
                txt_ani_name.text = adi.ani_name;

                btn_ok.transform.localPosition = new Vector3(129f, -180f, 0);
                btn_share.transform.localPosition = new Vector3(-129f, -180f, 0);

                btn_share.SetActive(true);

                break;
            case RewardType.RT_TURNTABLE_MULTIPLE:
                reward_ad_multiple_node.SetActive(true);
                AndroidGameManager.ShowBanner();

                // The multiplier value is shown in red rich text; this layout leaves btn_ok and
                // btn_share wherever the previous layout put them.
                txt_ad_multiple.text = "下次奖励翻<color=#ff0000> " + ri.getRewardValueOfInt() + "</color> 倍";
                break;
        }

    }

    public void getADOfTurnReward()
    {
        // Nothing happens if no rewarded ad is ready; otherwise the ad starts with a turn-multiple
        // parameter built from the reward's integer value, then the panel hides and the banner
        // closes.
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true))
        {
            GameAD.ShowRewardAD(AD_Param.GetTurnMultiple(ri.getRewardValueOfInt()));
            this.gameObject.SetActive(false);            
            AndroidGameManager.closeBannerAd();
        }
    }
}
