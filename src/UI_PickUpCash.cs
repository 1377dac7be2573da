/*
 * Drives the cash withdrawal panel. It fills two grids of amount buttons from the cash dictionary,
 * tracks one selected amount, and lays out the panel by stacking whichever sections of rectList
 * are active. Opening the panel rebuilds the grids, clears the selection and refreshes. Picking a
 * quick-grid amount can switch showType, which re-runs the layout. The withdraw button checks the
 * selection, WeChat binding and balance, then shows a reward ad; its AD_T_PICKUP callback sends
 * the withdraw request with the selected item's id. Event 25002 deducts the amount, rebuilds the
 * grids and clears the selection, while event 25000 rechecks conditions and refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using GzTools;

/// <summary>
/// Decides which of rectList[1] (the section sized by the quick grid's row count) and rectList[2]
/// (the condition text section) refreshRect shows: both, only the first, or neither.
/// </summary>
public enum PickUpShowType
{
    PUST_SHOW_QUICK,//一元提现
    PUST_SHOW_QUICK_AND_CONTENT,//一元提现 以及条件
    PUST_NO_QUICK
}

public enum PickType
{
    PT_DEFAULT,
    PT_SHARE_RED,
    /// <summary>
    /// PT_TURN shares PT_SHARE_RED's value, so every check here against PT_DEFAULT treats them
    /// alike, and getCurCashDictSystem maps both to the same key.
    /// </summary>
    PT_TURN = PT_SHARE_RED//转盘分红提现 (同分红)
}

public class UI_PickUpCash : ABS_UI, ButtonInterface, GzEventInterface,ABS_AD_UI
{
    public PickType type = PickType.PT_DEFAULT;
    /// <summary>
    /// Base heights for rectList[0] to rectList[3]. init copies them into heightRect in this order;
    /// for rectList[1] only the first row's height is taken from height_rect1.
    /// </summary>
    public int height_rect0 = 190;
    public int height_rect1 = 150;
    public int height_rect2 = 185;
    public int height_rect3 = 500;
    /// <summary>
    /// Filled only by init. refreshRect indexes it by rectList position, so it needs an entry for
    /// each active section.
    /// </summary>
    public List<int> heightRect = new List<int>();


    /// <summary>
    /// Sections stacked top to bottom by refreshRect. Only index 1 and 2 have their visibility set
    /// by showType; the others keep whatever active state they already have.
    /// </summary>
    public List<GameObject> rectList = new List<GameObject>();

    /// <summary>
    /// Grids for quick and regular amounts. refreshItemList grows them by cloning quick_res and
    /// never shrinks them, so a slot's list position equals the index it was given in init, which
    /// buttonClick relies on.
    /// </summary>
    public List<UI_PickUpCashItem> quickCashList = new List<UI_PickUpCashItem>();
    public List<UI_PickUpCashItem> defaultCashList = new List<UI_PickUpCashItem>();


    public Text curRedValue;
    public RectTransform contentSize;
    public float test_height;
    public PickUpShowType showType = PickUpShowType.PUST_SHOW_QUICK_AND_CONTENT;

    /// <summary>
    /// Inspector switch: setting it runs one refresh on the next frame and then clears itself.
    /// </summary>
    public bool test_refresh = false;

    public GameObject quick_pickup_node;

    public UI_PickUpCashItem quick_res;

    /// <summary>
    /// In this code only btn_SelectWX writes this field, and only to true.
    /// </summary>
    public bool selectWX = true;
    public Image img_wx_bg;


    /// <summary>
    /// The one highlighted amount across both grids, or null. Withdraw, the condition text and the
    /// ad callback all read its cdi.
    /// </summary>
    public UI_PickUpCashItem selectPickUpItem = null;

    public GameObject go_arrow;
    public Text txt_quickPickupTitle;
    public Text txt_quickPickupConstant;

    private GzEventSystem eventSystem = new GzEventSystem();

    public Text bangdingWxTx;
    public Image btn_ad_sign_go;

    public Image btn_share_friend;

    public UI_PickUpLog ui_log;

    public List<Sprite> titleSpList = new List<Sprite>();

    public List<Sprite> pickUpLogSpList = new List<Sprite>();

    public Image title_image;
    public Image pick_up_log_image;

    public override void init()
    {
        // Must run before refreshRect, because heightRect stays empty until here; lookups always
        // use the first four entries.
        heightRect.Add(height_rect0);
        heightRect.Add(height_rect1);
        heightRect.Add(height_rect2);
        heightRect.Add(height_rect3);


        // Each pre-placed slot gets its list position as its index, so a click can be mapped back
        // to this slot.
        for (int loop = 0; loop < quickCashList.Count; loop++) 
        {
            quickCashList[loop].init(this,loop);
        }

        for (int loop = 0; loop < defaultCashList.Count; loop++)
        {
            defaultCashList[loop].init(this,loop);
        }

        // Only these two keys are handled: 25000 rechecks conditions and refreshes, 25002
        // completes a withdrawal (see gzEventListener).
        eventSystem.addEvent(25000,this);
        eventSystem.addEvent(25002, this);

        ui_log.init();
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (test_refresh) 
        {
            test_refresh = false;
            refresh();
        }


    }

    //绑定微信按钮逻辑
    public void BangDingWXLogic() 
    {
        // Starts binding only when the account is not yet bound; otherwise the click does nothing.
        if (!Singleton<GameServerData>.Instance.gsLoginData.isBindingWX())
        {
            Singleton<GameTempData>.Instance.bindingWX(1);
        }
    }

    public void RefreshBangdingWxUI() 
    {
        
        if (Singleton<GameServerData>.Instance.gsLoginData.isBindingWX())
        {
            bangdingWxTx.text = "已绑定";
        }
        else 
        {
            bangdingWxTx.text = "去绑定>>";
        }
    }

    public void refresh() 
    {
        refreshWX();
        refreshCurValue();
        // refreshRect may call refreshMessageLogic, which fills the condition texts from the
        // current selection.
        refreshRect();

        RefreshBangdingWxUI();

    }

    //赛刷新红包数值
    public void refreshCurValue() 
    {
        // The balance comes from the currency system for PT_DEFAULT and from the player's share
        // red data for any other type.
        if (type == PickType.PT_DEFAULT)
        {
            curRedValue.text = "¥" + CurrencySystem.Instance().getPickupValueOfShow() + "元";
        }
        else 
        {
            curRedValue.text = "¥" + Singleton<GameShareRedData>.Instance.selfShareRedData.getPickupValueOfShow() + "元";
        }
    }

    /// <summary>
    /// First sets the visibility of sections 1 and 2 from showType. It then walks rectList, placing
    /// each active section at the running height and adding that section's height, and sizes the
    /// content to the total. Example with heights 190/150/185/500, sections 0, 1 and 3 active and
    /// two quick rows: section 0 sits at y 0, section 1 at -190 (height 150+120=270), section 3 at
    /// -460, and the content height is 960.
    /// </summary>
    public void refreshRect() 
    {
        if (showType == PickUpShowType.PUST_SHOW_QUICK)
        {
            rectList[1].SetActive(true);
            rectList[2].SetActive(false);
        }
        else if (showType == PickUpShowType.PUST_SHOW_QUICK_AND_CONTENT)
        {
            rectList[1].SetActive(true);
            rectList[2].SetActive(true);

            // The condition section is being shown, so its texts and buttons are filled for the
            // current selection; with no selection they keep their previous values.
            refreshMessageLogic();
        }
        else
        {
            rectList[1].SetActive(false);
            rectList[2].SetActive(false);
        }




        int height = 0;
        GameObject cur;

        int quickHeight = getQuickHeight();

        for (int loop = 0; loop < rectList.Count; loop++)
        {
            cur = rectList[loop];
            if (cur.activeSelf)
            {
                cur.transform.localPosition = new Vector3(0, -height, 0);

                // Section 1 grows with the quick grid, so its height comes from getQuickHeight
                // instead of the fixed table.
                height += (loop == 1) ? quickHeight : heightRect[loop];
            }
        }

        // Width is fixed at 641; only the height follows the visible sections.
        contentSize.sizeDelta = new UnityEngine.Vector2(641, height);
    }

    public int getQuickHeight()
    {
        // The first row uses heightRect[1] and each further row adds 120; an empty grid gives 0.
        // Example: 5 visible items make 2 rows, so 150 + 120 = 270 with the default heights.
        int lineCount = getQuickLineCount();

        if (lineCount>0)
        {
            //赛高度键差值 120
            return heightRect[1] + (lineCount - 1) * 120;
        }
        return 0;
    }

    #region 公共api 提现/取缓 返回当前金额
    //参数 1: 成功  -1:失败
    public void GetMoneyLater(int sta)
    {
        // Needs a selection; getMoneyLogic calls this before it clears the selection.
        CashDictItem dict = selectPickUpItem.cdi;

        // The amount is deducted from the red packet currency for PT_DEFAULT, or from the share
        // red value otherwise, whatever sta is; only the reporting below depends on sta.
        if (type == PickType.PT_DEFAULT)
        {
            CurrencySystem.Instance().subValueOfCurrencyType(CurrencyType.RedPacket, dict.RMB);
        }
        else 
        {
            Singleton<GameShareRedData>.Instance.selfShareRedData.self_share_red_value -= dict.RMB;
        }

        // First-withdrawal amounts are marked as bought here.
        if (dict.isFirst())
        {
            dict.isBuyFlag = true;
        }

        // Only a positive status is reported to SYRODOR_ReYun; getMoneyLogic passes 0 when the
        // event carried no parameter.
        if (sta>0)
        {
            SYRODOR_ReYun.SetPickup(dict);
        }

        

        refresh();
    }

    public List<int> GetAllGetMoneyId(int needType) 
    {
        UnityEngine.Debug.LogError("当前的提现 流程==========1111111");
        // needType 1 reads the red packet records; any other value reads the bonus records.
        List<ProtocolData_RecordListItem> l = new List<ProtocolData_RecordListItem>();
        if (needType == 1)
        {
            l = Singleton<PickUpLogData>.Instance.pickUpLogData.redpacketRecordList;
        }
        else
        {
            l = Singleton<PickUpLogData>.Instance.pickUpLogData.bonusRecordList;
        }

        List<int> ids = new List<int>();
        UnityEngine.Debug.LogError("当前的提现 流程==========redpacketRecordList.Count" + l.Count);

        for (int loop = 0; loop < l.Count; loop++) 
        {
           
            // A record counts only if it has an order whose id is 1, 2, 3, 101 or 102 and whose
            // state is not 0. Repeated ids are all kept, and the result is empty when nothing
            // matches.
            if (l[loop].order != null) 
            {
                if (l[loop].order.id == 1 ||
                    l[loop].order.id == 2 ||
                    l[loop].order.id == 3 ||
                l[loop].order.id == 101 ||
                l[loop].order.id == 102)
                {
                    if (l[loop].order.state != 0) 
                    {
                        UnityEngine.Debug.LogError("当前的提现 流程==========i" + loop);
                        ids.Add(l[loop].order.id);
                    }
                }
                
            }
        }

        return ids;
    }
    #endregion



    public void btn_pickUpCash() 
    {
        // Nothing happens without a selection or a bound WeChat account. For PT_DEFAULT, a
        // first-withdrawal amount needs enough red packet balance and no remaining condition
        // (PCT_NULL) to reach the ad; otherwise a tip names what is missing. Other amounts need
        // only the balance. The AD_T_PICKUP reward is handled in adReward.
        if (selectPickUpItem == null)
        {
            UI_Tips.ShowTips("请选择提现金额");
            return;
        }

        if (Singleton<GameServerData>.Instance.gsLoginData.isBindingWX()) 
        {

            //0. 作状态判断
            CashDictItem item = selectPickUpItem.cdi;
            
            //1.首先获取 当前宝箱的值
            if (type == PickType.PT_DEFAULT)
            {
                if (item.isFirst())
                {
                    if (CurrencySystem.Instance().getCurrencyValueOfInt(CurrencyType.RedPacket) >= item.RMB)
                    {
                        // PCT_NULL means no condition is left to meet, so the reward ad is shown.
                        if (item.getShowQuickType() == PickUpConditionType.PCT_NULL)
                        {
                            GameAD.ShowRewardAD(AD_Param.GetADParam(
                               AD_ShowType.AD_T_PICKUP, 0));
                        }
                        else
                        {
                            // Slot 0 gets a tip for each unmet condition type; condition types
                            // other than these four show no tip.
                            if (selectPickUpItem.index == 0)//判断是否是 签到提现
                            {
                                //首先,判断当前是不是看广告 签到流程
                                if (item.getShowQuickType() == PickUpConditionType.PCT_SIGN)
                                {
                                    UI_Tips.ShowTips("您的签到天数不足，请签到后重试");
                                }
                                else if (item.getShowQuickType() == PickUpConditionType.PCT_FRIEND)
                                {
                                    UI_Tips.ShowTips("请邀请指定人数之后再重试");
                                }
                                else if (item.getShowQuickType() == PickUpConditionType.PCT_ACTIVITY)
                                {
                                    UI_Tips.ShowTips("活跃度满足条件后再重试");
                                }
                                else if (item.getShowQuickType() == PickUpConditionType.PCT_ACTIVITY_AND_SIGN)
                                {
                                    UI_Tips.ShowTips("签到及活跃度满足条件后再试");
                                }
                            }
                            else
                            {
                                // Other first-withdrawal slots show the message the item builds
                                // for this case.
                                if (selectPickUpItem.cdi.isFirst())
                                {
                                    UI_Tips.ShowTips(item.getShowCanNotPickUpOfNeedPickUpFirst());
                                }
                            }
                        }
                    }
                    else
                    {
                        UI_Tips.ShowTips("红包余额不足");
                    }
               
                }
                else
                {
                    if (CurrencySystem.Instance().getCurrencyValueOfInt(CurrencyType.RedPacket) >= item.RMB)
                    {
                        GameAD.ShowRewardAD(AD_Param.GetADParam(
                            AD_ShowType.AD_T_PICKUP, 0));
                    }
                    else
                    {
                        UI_Tips.ShowTips("红包余额不足");
                    }
                }
            }
            else 
            {
              
                // Other types compare against the share red value and show the ad only when the
                // readiness check passes.
                if (Singleton<GameShareRedData>.Instance.selfShareRedData.self_share_red_value >= item.RMB)
                {
                    if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true))
                    {
                        GameAD.ShowRewardAD(AD_Param.GetADParam(
                           AD_ShowType.AD_T_PICKUP, 0));
                    }
                }else
                {
                    UI_Tips.ShowTips("红包余额不足");
                    Debug.Log("红包提现余额不足"+ Singleton<GameShareRedData>.Instance.selfShareRedData.self_share_red_value + " : "+
                        item.RMB);
                }
            }
        }
        else 
        {
            UI_Tips.ShowTips("请先绑定微信！");
        }
    }

    public void btn_ad_sign() 
    {


        // Offers the sign-in ad only while the sign flag is unset and an ad is ready; its
        // AD_T_SIGN reward goes to signADOverLogic.
        if (!GameSignManager.Instance.signFlag)
        {
            if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, true))
            {
                GameAD.ShowRewardAD(AD_Param.GetADParam(
                    AD_ShowType.AD_T_SIGN, 0), false, true);
            }
           
        }
    }

    public void btn_friend() 
    {
        UIManager.Instance.openUI(UIManager.Instance.uiShareFriend);
    }

    //打开界面时
    public override void openUI()
    {

    
        // Conditions are rechecked first so that the grids built in initShow reflect them.
        CashDictManager.Instance.checkAllCondition();

        UnityEngine.Debug.LogError("原"+ contentSize.GetComponent<RectTransform>().localPosition.ToString());
        // Scrolls the content back to the top each time the panel opens.
        contentSize.GetComponent<RectTransform>().localPosition = new UnityEngine.Vector3(0,0,0);
        UnityEngine.Debug.LogError("新" + contentSize.GetComponent<RectTransform>().localPosition.ToString());

        initShow();//根据类型 初始化显示

        //初始无选中项
        setSelectOfKey(-1);

        refresh();

         base.openUI();
    }

    //ios 分享红包无快速提现
    public void setType(PickType _type) 
    {
        // Call before openUI, which builds the grids from type. PT_DEFAULT starts with the quick
        // grid shown; any other type hides it.
        type = _type;
        if (type == PickType.PT_DEFAULT)
        {
            showType = PickUpShowType.PUST_SHOW_QUICK;
        }
        else 
        {
            showType = PickUpShowType.PUST_NO_QUICK;
        }
    }

    //当前打开是 哪个界面 初始化显示不同的ui
    public void initShow() 
    {
        if (type == PickType.PT_DEFAULT)
        {
            initShowOfDefault();

        }
        else
        {
            initShowOfShareRed();
        }
    }

    //默认 红包提现
    public void initShowOfDefault() 
    {
        // Fills the regular grid with non-quick items and the quick grid with quick items from the
        // default dictionary system.
        CashDictSystem dictSystem = CashDictManager.Instance.getSystemOfDefault();

        List<CashDictItem> list = dictSystem.getNoQuickItem();//非快速区项

        refreshItemList(defaultCashList,list);





        list = dictSystem.getShowQuickItem();//快速区
        UnityEngine.Debug.LogError("lst==================" + list.Count);
        if (list.Count == 0)
        {
            // Find returns null if any node on this path is renamed, and this line would then
            // throw.
            gameObject.transform.Find("bg/mid/Scroll View/Viewport/Content/item/quick_pick_up/txt_quick_pick_up_title").gameObject.SetActive(false);
        }
        else 
        {
            gameObject.transform.Find("bg/mid/Scroll View/Viewport/Content/item/quick_pick_up/txt_quick_pick_up_title").gameObject.SetActive(true);
        }
        refreshQuickPickup(list);


        // Index 0 of each sprite list is the default variant.
        title_image.sprite = titleSpList[0];
        title_image.SetNativeSize();

        pick_up_log_image.sprite = pickUpLogSpList[0];
        pick_up_log_image.SetNativeSize();
        
    }

    //可分享红包 银行卡提现
    public void initShowOfShareRed() 
    {
        // Forced here as well as in setType, so the quick section stays hidden whatever showType
        // was left at.
        showType = PickUpShowType.PUST_NO_QUICK;

        // Only amounts not yet bought are listed. The quick grid is left untouched because its
        // section is hidden.
        List<CashDictItem> list = CashDictManager.Instance.getSystemOfShareRedt().getNoBuy();

        refreshItemList(defaultCashList, list);

        // Index 1 is the share red variant, so both sprite lists need at least two entries.
        title_image.sprite = titleSpList[1];
        title_image.SetNativeSize();

        pick_up_log_image.sprite = pickUpLogSpList[1];
        pick_up_log_image.SetNativeSize();
    }

    //刷新节点列表
    public void refreshItemList(List<UI_PickUpCashItem> uiList,List<CashDictItem> dataList) 
    {
        //快速提现 刷新
        if (dataList.Count > uiList.Count)
        {
            // For each missing slot, clones quick_res under quick_pickup_node in a three-column
            // grid: x = -200 + column*200, y = -44 - row*113. Example: slot 4 is column 1, row 1,
            // so it is placed at (0, -157). Its index equals its position in uiList.
            for (int loop = uiList.Count; loop < dataList.Count; loop++)
            {
                Vector3 v = new Vector3();

                v.x = -200 + loop % 3 * 200;
                v.y = -44 - (loop - loop % 3) / 3 * 113;


                Debug.Log("init y is " + (loop - loop % 3) + " : " + ((loop - loop % 3) / 3)
                    +"  : "+((loop - loop % 3) / 3/113) +" : "+v.y);

                GameObject go =
                       GameObject.Instantiate(quick_res.gameObject);
                go.transform.parent = quick_pickup_node.transform;
                go.transform.localScale = new Vector3(1, 1, 1);
                // The name uses the count before this slot is added, so it matches the slot's
                // index.
                go.name = "quick_item" + uiList.Count;


                GzUguiTools.setPosition(go, v.x, v.y, 0);


                UI_PickUpCashItem item = go.GetComponent<UI_PickUpCashItem>();
                item.init(this, loop);

                uiList.Add(item);
            }
        }

        //快速区金额选项初始状态
        UI_PickUpCashItem cashItem;
        // Every slot is rebound. Slots past the data get null, and the item's refresh then hides
        // them, so a shorter list hides surplus slots instead of removing them.
        for (int loop = 0; loop < uiList.Count; loop++)
        {
            cashItem = uiList[loop];
            if (loop < dataList.Count)
            {

                cashItem.setData(dataList[loop]);
            }
            else
            {
                cashItem.setData(null);
            }
            cashItem.refresh();
        }
    }

    //获取快速区 一共有几行
    public int getQuickLineCount() 
    {
        // Counts active quick slots (empty slots are hidden) and rounds up to whole rows of three:
        // 0 gives 0, 3 gives 1, 4 gives 2.
        int showCount = 0;
        for (int loop = 0; loop < quickCashList.Count; loop++) 
        {
            if (quickCashList[loop].gameObject.activeSelf)
            {
                showCount++;
            }
        }

        int lineCount = 0;
        if (showCount%3 == 0)
        {
            lineCount = showCount / 3;
        }
        else
        {
            lineCount = ((showCount - showCount % 3) / 3 + 1);
        }

        return lineCount;
    }

    public void refreshWX()
    {
        if (selectWX)
        {
            img_wx_bg.sprite = UtilOfPrefab.GetSprite("other/img_select");
        }
        else
        {
            img_wx_bg.sprite = UtilOfPrefab.GetSprite("other/img_no_select");
        }
    }


    public void refreshQuickPickup(List<CashDictItem> lst)
    {
        refreshItemList(quickCashList, lst);
    }



    public void btn_SelectWX() 
    {
        if (selectWX)
        {
            return;
        }

        selectWX = true;

        refreshWX();
    }

    public void btn_close()
    {
        UIManager.Instance.closeUI();
    }



    #region UI 按钮监听
    //选择了 某按钮 按钮分为两类 快速和不是快速
    public void buttonClick(GameObject go, int key ,int index)
    {
       
        // The key comes from the item's btnClick. Key 0 is looked up in the quick grid and key 1
        // in the regular grid; other keys are ignored.
        switch (key)
        {
            case 0://快速  
                setSelectOfKey(index, true);

                break;

            case 1://非快速
                setSelectOfKey(index,false);

                break;
        }

       
    }
    #endregion

    public CashDictSystem getCurCashDictSystem() 
    {
        // The cast maps PickType values straight to manager keys, so PT_TURN and PT_SHARE_RED give
        // the same key.
        return CashDictManager.Instance.getItemOfKey((int)type);
    }

    //选择某个金额
    public void setSelectOfKey(int index, bool isQuick = false)
    {
        List<UI_PickUpCashItem> curList;
        if (isQuick)
        {
            curList = quickCashList;
        }
        else
        {
            curList = defaultCashList;
        }

        // Unhighlights the previous selection, then picks slot index from the chosen grid. A
        // negative or out-of-range index, such as the -1 used on open and after a withdrawal,
        // leaves nothing selected.
        if (selectPickUpItem != null)
        {
            selectPickUpItem.setSelect(false);
        }

        if (index >= 0 && index < curList.Count)
        {
            selectPickUpItem = curList[index];

            // Only quick-grid picks call checkShowType, so picking a regular amount leaves the
            // layout as it was.
            if (isQuick)
            {
                checkShowType(index);
            }
        }
        else 
        {
            selectPickUpItem = null;

        }

        if (selectPickUpItem != null)
        {
            selectPickUpItem.setSelect(true);
        }
        else
        {
            UnityEngine.Debug.LogError("没有选中项");
        }
    }

    public void checkShowType(int showIndex) 
    {
        bool flag = false;

        // Runs after the selection is set, so it reads the new item. For a first-withdrawal item
        // it moves the arrow to (index - 1) * 233 (slot 2 gives x 233) and decides whether the
        // condition section shows. An item with a condition in slot 0 shows the section and fills
        // its text. Any other slot, or an item without a condition, shows it only when
        // GzTest.TEST_PICKUP_SHOW_CONDITION is set and the item has a condition.
        if (selectPickUpItem != null && selectPickUpItem.cdi.isFirst())
        {
            int index = selectPickUpItem.index - 1;

            go_arrow.transform.localPosition = new Vector3(index * 233, 0, 0);//第一个宝箱的箭头

            bool flagCondition = selectPickUpItem.cdi.hasCondition();

            if (!flagCondition || showIndex>0)//是新鲜数据表 且 快速比不为空 直接出提现
            {
                if (GzTest.TEST_PICKUP_SHOW_CONDITION)
                {
                    if (!flagCondition)
                    {
                        flag = false;
                    }
                    else
                    {
                        flag = true;
                    }
                }
                else
                {
                    flag = false;
                }
            }
            else
            {
                flag = true;
                refreshMessageLogic();
            }
        }

        

        // Only PT_DEFAULT re-lays out the panel; other types keep the quick section hidden.
        if (type == PickType.PT_DEFAULT)
        {
            if (flag)
            {
                showType = PickUpShowType.PUST_SHOW_QUICK_AND_CONTENT;
            }
            else
            {
                showType = PickUpShowType.PUST_SHOW_QUICK;
            }

            refreshRect();
        }
        else 
        {
            showType = PickUpShowType.PUST_NO_QUICK;
        }
    }

    //刷新快速提现的条件说明
    public void refreshMessageLogic()
    {
        if (selectPickUpItem == null)
        {
            return;
        }

        // Fills the texts from the selected item and hides both action buttons, then shows at most
        // one of them by condition type. Sign types show the centered sign button; PCT_FRIEND
        // replaces the message with the invitation count out of 10 and shows the share button.
        // Other types show neither button.
        CashDictItem item = selectPickUpItem.cdi;

        txt_quickPickupConstant.text = item.getShowQuickMsg();
        txt_quickPickupTitle.text = item.getShowQuickTitle();

        RectTransform signRect = btn_ad_sign_go.transform.GetComponent<RectTransform>();

        btn_ad_sign_go.gameObject.SetActive(false);
        btn_share_friend.gameObject.SetActive(false);

        switch (item.getShowQuickType())
        {
            case PickUpConditionType.PCT_SIGN:
                {
                    signRect.anchoredPosition = new Vector2(0, -52);
                    btn_ad_sign_go.gameObject.SetActive(true);
                    break;
                }
            case PickUpConditionType.PCT_FRIEND:
                {
                    signRect.anchoredPosition = new Vector2(-125, -52);
                    txt_quickPickupConstant.text = "邀请" + Singleton<GameShareRedData>.Instance.invitationLogSystem.getAllEffectiveInvitationCount() + "/10个好友，即可获得提现资格";
                    btn_share_friend.gameObject.SetActive(true);
                    break;
                }
            case PickUpConditionType.PCT_ACTIVITY_AND_SIGN:
                {
                    signRect.anchoredPosition = new Vector2(0, -52);
                    btn_ad_sign_go.gameObject.SetActive(true);
                    break;
                }
        }

        // The sign button's sprite follows the sign flag whether or not the button is visible.
        if (GameSignManager.Instance.signFlag)
        {
            btn_ad_sign_go.sprite = Singleton<TempResources>.Instance.GetSpriteOfSignOver();
        }
        else
        {
            btn_ad_sign_go.sprite = Singleton<TempResources>.Instance.GetSpriteOfADSign();
        }
    }

    //收到了 刷新显示条件的事件
    public void gzEventListener(int key,GzEventParam eventParam = null)
    {
        // Keys other than these two are ignored.
        switch (key)
        {
            //刷新条件
            case 25000:
                {
                    //刷新 字典之间配置提现条件
                    CashDictManager.Instance.checkAllCondition();

                    refresh();
                    break;
                }
            //完成提现流程
            case 25002:
                {
                    getMoneyLogic(eventParam);
                    break;
                }
        }
    }

    //金额逻辑
    public void getMoneyLogic(GzEventParam param) 
    {
        // A missing parameter counts as status 0, which GetMoneyLater does not report.
        int result = 0;
        if (param != null)
        {
            result = param.getParamOfInt();
        }

        // GetMoneyLater needs the selection, and the grids are rebuilt before the selection is
        // cleared, so the next pick sees the updated items.
        GetMoneyLater(result);
        initShow();
        setSelectOfKey(-1);
    }

    #region AD 广告回调
    public void adReward(AD_Param param)
    {
        // AD_T_SIGN comes from btn_ad_sign and AD_T_PICKUP from btn_pickUpCash; other show types
        // do nothing.
        switch (param.ad_show_type)
        {
            case AD_ShowType.AD_T_SIGN:
                {
                    signADOverLogic();
                    break;
                }
            case AD_ShowType.AD_T_PICKUP:
                {
                    ad_PickupOverLogic();
                    break;
                }
        }
    }

    public void adOver()
    {
        
    }

    public void signADOverLogic() 
    {
        Debug.LogError("进行到了 签到协议===========");
        SendProtocolLogic.SendQiandaoProtocol();
    }
    #endregion

    public void btn_log() 
    {
        ui_log.openUI();
    }

    /// <summary>
    /// 发送正式的领取奖励的协议去领取红包
    /// </summary>
    public void ad_PickupOverLogic()
    {
        // Reads the current selection, so it must still be set when the ad reward arrives.
        SendProtocolLogic.SendProtocol_GetMoney(selectPickUpItem.cdi.id.ToString());
    }

    public void btn_onClickQuickContentLogic() 
    {

        if (selectPickUpItem!=null)
        {
            // Opens the task panel when either activity condition is not complete.
            if (!selectPickUpItem.cdi.condition.isCompleteCondition(PickUpConditionType.PCT_ACTIVITY)||
                !selectPickUpItem.cdi.condition.isCompleteCondition(PickUpConditionType.PCT_ACTIVITY_AND_SIGN))
            {
                UIManager.Instance.openUI(UIManager.Instance.uiTask);
            }
        }
    }
}
