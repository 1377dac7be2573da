/*
 * Shows one animal entry in the shop grid. setAnimalVarItem stores the item and its dictionary
 * entry, clears the cached display state and calls init, which shows the cell, sets the animal
 * sprite and calls refresh. refresh asks the item for its shop state and redraws the name, shader,
 * buttons, price and currency icon only when that state differs from the cached showType.
 * forceRefresh and refreshPrice clear the cache so the redraw always happens. btn_buyLogic runs
 * the purchase through ShopManager and opens the currency panel when funds are short.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopItem : MonoBehaviour
{
    public Text txt_AniName;
    public Image img_ani;
    public bool printSpr = false;   // 打印Sprite 的颜色
    /// <summary>
    /// The last shop state drawn by refresh. ST_NULL here forces the next refresh to redraw, unless
    /// the item's own state is also ST_NULL.
    /// </summary>
    public ShopItemShowType showType = ShopItemShowType.ST_NULL;
    public Image btn_buy;
    public Text txt_price;
    public Image img_currency;
    public Image btn_unlock;
    public Text txt_unlock;
    public Image btn_unlock2;
    public Text txt_unlock2;

    public AnimalVarItem animalVarItem;
    /// <summary>
    /// Dictionary entry taken from animalVarItem in setAnimalVarItem. refresh reads its level,
    /// name, id and sprite.
    /// </summary>
    private AnimalDictItem adi;


    public void setAnimalVarItem(AnimalVarItem _item)
    {
        this.animalVarItem = _item;
        this.adi = this.animalVarItem.getDictItem();

        // Clearing the cache makes the refresh inside init redraw even when the new item has the
        // same state as the one shown before. Without it, a reused cell would keep the previous
        // animal's labels.
        this.showType = ShopItemShowType.ST_NULL;

        init();
    }

    private void Start()
    {
        
    }

    private void Update()
    {

    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void show()
    {
        gameObject.SetActive(true);
    }

    public bool hasAnimalVarItem()
    {
        return animalVarItem != null;
    }

    public void init()
    {
        if (btn_buy == null)
        {
            // Falls back to a child named "btn_buy" when the inspector left the field empty. If no
            // such child exists, Find returns null and this line throws.
            btn_buy = transform.Find("btn_buy").gameObject.GetComponent<Image>();
        }

        if (animalVarItem == null)
        {
            Debug.LogError("有执行到隐藏");
            hide();
        }
        else
        {
            show();
        }

        // Set before refresh, so the couple-sprite swap at the end of refresh can still override
        // it.
        img_ani.sprite = adi.getSprite();
        refresh();
    }

    public ShopItemShowType checkSta()
    {
        return animalVarItem.getShopSta();
    }

    public void refresh(bool forceRefresh = false)
    {
        if (animalVarItem == null) return;
        StringBuffer sb = new StringBuffer();
        // Entry id 8 gets special sprite handling after the switch below.
        bool isCouple = this.adi.ani_id == 8;
        ShopItemShowType sta = checkSta();
        // Clearing the cache makes the equality check below fail, so everything is redrawn.
        if (forceRefresh)
        {
            this.showType = ShopItemShowType.ST_NULL;
        }

        // 测试块
        if (GzTest.TEST_SHOP_SHOW_TYPE)
        {
            // When the test switch is on, this fixed state replaces the item's real state.
            sta = GzTest.TEST_SHOP_SHOW_TYPE_VALUE;
        }

        // Redraws only on a state change. A price that changes while the state stays the same
        // needs refreshPrice or forceRefresh.
        if (this.showType == sta)
        {
            return;
        }
        else
        {
            this.showType = sta;
        }

        string iconCurrency;
        // The default stage uses the coin icon and other stages use the other currency icon. Only
        // the ST_CAN_NOT_BUY_OF_LV and ST_CAN_BUY_CURRENCY cases read it.
        if (StageTempSystem.Instance().isDefaultStage())
        {
            iconCurrency = "public/icon_currency_coin_small";
        }
        else
        {
            // 跳转的砍价货币
            iconCurrency = "public/icon_currency_match_small";
        }
        switch (showType)
        {
            // 永久不可买
            case ShopItemShowType.ST_FOREVER_CAN_NOT_BUY_LOCK:
                // Locked states show "???" in place of the name and switch the shader on. Unlocked
                // states call setUnSpriteOfShader. Cells are reused, so every case must set the
                // shader one way or the other.
                this.txt_AniName.text = "Lv." + adi.lv.ToString() + " ???";
                GzUguiTools.setSpriteOfShader(this.img_ani, true);
                GzUnityTools.setEnable(this.btn_buy.gameObject, false);
                GzUnityTools.setEnable(this.btn_unlock.gameObject, true);
                GzUnityTools.setEnable(this.btn_unlock2.gameObject, false);
                this.txt_unlock.text = Singleton<GameWord>.Instance.txt_shop_forever_not_buy;
                break;
            case ShopItemShowType.ST_FOREVER_CAN_NOT_BUY_UNLOCK:
                this.txt_AniName.text = "Lv." + adi.lv.ToString() + " " + adi.ani_name;
                GzUguiTools.setUnSpriteOfShader(this.img_ani);
                GzUnityTools.setEnable(this.btn_buy.gameObject, false);
                GzUnityTools.setEnable(this.btn_unlock.gameObject, true);
                GzUnityTools.setEnable(this.btn_unlock2.gameObject, false);
                this.txt_unlock.text = Singleton<GameWord>.Instance.txt_shop_forever_not_buy;
                break;

            // 当前不可买
            case ShopItemShowType.ST_CAN_NOT_BUY_LOCK:
                this.txt_AniName.text = "Lv." + adi.lv.ToString() + " ???";
                GzUguiTools.setSpriteOfShader(this.img_ani, true);
                GzUnityTools.setEnable(this.btn_buy.gameObject, false);
                GzUnityTools.setEnable(this.btn_unlock.gameObject, true);
                GzUnityTools.setEnable(this.btn_unlock2.gameObject, false);
                // The unlock level is concatenated in front of the word text, so level 5 gives "5"
                // followed by the text.
                this.txt_unlock.text = animalVarItem.getCoinBuyUnlockLv() + Singleton<GameWord>.Instance.txt_shop_lv_unlock;
                break;
            case ShopItemShowType.ST_CAN_NOT_BUY_OF_LV:
                this.txt_AniName.text = "Lv." + adi.lv.ToString() + " " + adi.ani_name;
                GzUguiTools.setUnSpriteOfShader(this.img_ani);
                GzUnityTools.setEnable(this.btn_unlock2.gameObject, false);
                GzUnityTools.setEnable(this.btn_unlock.gameObject, true);
                GzUnityTools.setEnable(this.btn_buy.gameObject, false);
                this.txt_unlock.text = animalVarItem.getCoinBuyUnlockLv() + Singleton<GameWord>.Instance.txt_shop_lv_unlock;
                // The coin price and icon are filled in even though the buy button is hidden here.
                this.txt_price.text = StringMath.getShowString(animalVarItem.getCurBuyCoinCurrency());
                img_currency.sprite = UtilOfPrefab.GetSprite(iconCurrency);
                break;
            // 可以买 - 钻

            case ShopItemShowType.ST_CAN_BUY_DIAMOND:
                this.txt_AniName.text = "Lv." + adi.lv.ToString() + " " + adi.ani_name;
                GzUguiTools.setUnSpriteOfShader(this.img_ani);
                // The diamond price is shown as the raw integer. Coin prices go through
                // StringMath.getShowString instead.
                this.txt_price.text = animalVarItem.getCurBuyDiamondCurrency().ToString();
                img_currency.sprite = UtilOfPrefab.GetSprite("public/icon_currency_diamond_small");
                GzUnityTools.setEnable(this.btn_buy.gameObject, true);
                GzUnityTools.setEnable(this.btn_unlock.gameObject, false);
                GzUnityTools.setEnable(this.btn_unlock2.gameObject, true);
                // This is the only state that shows the buy button and the second unlock label
                // together. The second label carries the coin-unlock level.
                this.txt_unlock2.text = animalVarItem.getCoinBuyUnlockLv() + Singleton<GameWord>.Instance.txt_shop_lv_unlock;
                break;
            // 可买 - 货币
            case ShopItemShowType.ST_CAN_BUY_CURRENCY:
                this.txt_AniName.text = "Lv." + adi.lv.ToString() + " " + adi.ani_name;
                GzUnityTools.setEnable(this.btn_unlock.gameObject, false);
                GzUnityTools.setEnable(this.btn_buy.gameObject, true);
                GzUnityTools.setEnable(this.btn_unlock2.gameObject, false);
                // Both branches set the same price and icon path. The stage difference reaches the
                // icon only through iconCurrency.
                if (StageTempSystem.Instance().isDefaultStage())
                {
                    this.txt_price.text = StringMath.getShowString(this.animalVarItem.getCurBuyCoinCurrency());
                    img_currency.sprite = UtilOfPrefab.GetSprite(iconCurrency);
                }
                else
                {
                    // 砍价模式
                    this.txt_price.text = StringMath.getShowString(this.animalVarItem.getCurBuyCoinCurrency());
                    img_currency.sprite = UtilOfPrefab.GetSprite(iconCurrency);
                }
                GzUguiTools.setUnSpriteOfShader(this.img_ani);
                break;
            // For any other state the widgets keep their old content, but showType is still
            // updated above.
            default:
                break;
        }

        // The couple entry uses a fixed alternate sprite while locked and goes back to its
        // dictionary sprite otherwise. This runs after the switch so it wins over the sprite set
        // in init.
        if (isCouple)
        {
            if (showType == ShopItemShowType.ST_CAN_NOT_BUY_LOCK|| showType == ShopItemShowType.ST_FOREVER_CAN_NOT_BUY_LOCK)
            {
                this.img_ani.sprite = UtilOfPrefab.GetSprite("role_img/8_2");
            }
            else
            {
                this.img_ani.sprite = adi.getSprite();
            }
        }
    }

    /// <summary>
    /// Clears the cache before refreshing, so prices are rewritten even when the shop state has not
    /// changed.
    /// </summary>
    public void refreshPrice()
    {
        this.showType = ShopItemShowType.ST_NULL;
        refresh();
    }

    /// <summary>
    /// A purchase is attempted only for items that isCanShowOfShop accepts and isUnlockButCanNotBuy
    /// rejects. ShopManager.BuyLogicOfReturnData then handles the result whether it succeeded or
    /// failed.
    /// </summary>
    public void btn_buyLogic()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("点击购买逻辑");
        playClickEffect();


        Debug.LogError("点向了" + animalVarItem.getDictItem().ani_id + "的购逻辑");
        sb.append("点击了" + animalVarItem.getDictItem().getMessage());
        int errorCode = 0;
        if (animalVarItem.isCanShowOfShop())
        {
            sb.append("当前动物可以买");
            if (!animalVarItem.isUnlockButCanNotBuy())
            {
                ReturnData rd = ShopManager.BuyLogicOfAnimalID(animalVarItem.animal_id);
                if (rd.isSuccess())
                {
                    playClickEffect();
                    Tips.ShowTips("购买成功");
                }
                else if(rd.getError_Code() == GzMessageCode.Shop_Buy_not_Enough)
                {
                    // An insufficient-funds result opens the get-currency panel before the shared
                    // result handling runs.
                    ViewColumnSystem.Instance().ui_get_currency.showLogic();
                }
                ShopManager.BuyLogicOfReturnData(rd);
            }
        }
        else
        {
            sb.append("不可买");
        }

        Debug.LogError(sb.getMessage());
    }

    public void playClickEffect()
    {

    }
}
