/*
 * The shop screen. init subscribes to currency and stage-mode events. openUI shows the sub UI,
 * refreshes the currency icon, value and every row, then scrolls to the selected animal. While the
 * screen is hidden, currency events are ignored, but a stage-mode change always rebinds the row
 * items. Animals are laid out three per row, and the id-to-row arithmetic here depends on that.
 */
using UnityEngine;
using UnityEngine.UI;


public class UI_Shop : ABS_UI, GzEventInterface
{
    /// <summary>
    /// Inspector test switches. Each one acts once in Update and then clears itself.
    /// </summary>
    public bool test_init = false;
    public bool test_destroyAll = false;
    public UI_ShopNode ui_shopNode;
    public Image img_currencyType;
    public Text txt_currencyValue;

    private GzEventSystem eventSystem = new GzEventSystem();

    private void Start()
    {
        
    }

    private void Update()
    {
        if (test_init)
        {
            test_init = false;
            initAll();
        }
        if (test_destroyAll)
        {
            test_destroyAll = false;
            ui_shopNode.destroyAll();
        }
    }

    public override void init()
    {
        eventSystem.addEvent(GzEventKey.Event_C_CurrencyValue_ADD, this);
        eventSystem.addEvent(GzEventKey.Event_C_CurrencyValue_Change, this);
        eventSystem.addEvent(GzEventKey.Event_S_ChangeStageMode, this);
        eventSystem.addEvent(GzEventKey.Event_C_SubCurrency, this);
    }


    public void initAll()
    {
        ui_shopNode.initAll();
    }

    public override void openUI()
    {
        /**
         * 展示所有
         *  滑动回到顶部0.1秒
         *  
         *  
         * 一行放三个
         * 
         * 动物播放一个逻辑
         */
        base.openUI();
        UIManager.ShowSubUI();
        // refreshAll moves the list to the top first. checkPosition runs after it, so its scroll
        // position wins.
        refreshAll();
        checkPosition();


    }

    public void refreshAll()
    {
        img_currencyType.sprite = UtilOfPrefab.GetCurrencySpriteOf(CurrencySystem.Instance().getCurStageCurrencyType());
        ui_shopNode.toTop();
        ui_shopNode.refreshAll();
        refreshCurrency();
    }

    public override void reShow()
    {
        base.reShow();
        refreshCurrency();
    }

    public override void closeUI()
    {
        base.closeUI();
        UIManager.HideSubUI();
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case GzEventKey.Event_C_CurrencyValue_ADD:
                // Skipped while hidden. reShow refreshes the currency value when the screen
                // returns.
                if (isHide()) return;
                refreshCurrency();
                break;
            case GzEventKey.Event_C_CurrencyValue_Change:
                if (isHide()) return;
                refreshOneAnimalPrice(eventParam);
                break;
            case GzEventKey.Event_S_ChangeStageMode:
                refreshOfChangeStageMode();
                break;
            case GzEventKey.Event_C_SubCurrency:
                if (isHide()) return;
                refreshCurrency();
                break;
            default: break;
        }
    }

    public void refreshCurrency()
    {
        txt_currencyValue.text = CurrencySystem.Instance().getCurStageCurrencyShowValue();
    }

    public void refreshOneAnimalPrice(GzEventParam param)
    {
        // Animal ids are 1-based. For example, id 5 gives index 4, column 1, row 1, so
        // comboList[1] refreshes its prices. The row must already exist.
        int ani_id = param.getParamOfInt() - 1;
        // 第二行第二列
        int col1 = ani_id % 3;
        int row = (ani_id - col1) / 3;
        ui_shopNode.comboList[row].refreshPrice();
    }

    public void checkPosition()
    {
        int selectId = Singleton<GameTempData>.Instance.getCurStageTempItem().getCurSelectBuyAnimalID();
        // 6 是第二组 6的位置最好在最上侧
        if (selectId > 6)
        {
            int xx = selectId - 1;
            int x1 = xx % 3;
            int y1 = (xx - x1) / 3;
            float pos_y = y1 * 300;
            Vector3 v3 = new Vector3();
            v3.y += pos_y;
            v3.y += 240f;
            ui_shopNode.content.transform.localPosition = v3;

            // 到第X个动物的位置
            
        }
    }

    public void refreshOfChangeStageMode()
    {
        ui_shopNode.reSetAnimalVarData();
    }
}
