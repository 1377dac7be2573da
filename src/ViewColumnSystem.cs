/*
 * Runs the twelve-slot board view: it lays the slots out in a four-column grid, turns a drag
 * release into a merge, a swap or a sale, and plays the rewards that follow ads and gift boxes.
 * Each slot view holds a ColumnPositionItem, so every change goes to that shared data first, and
 * the COLUMN_REFRESH event then redraws the slots. The current ColumnSystem from ColumnManager is
 * the source that checkData copies into the views on a stage change. init must run before any drag
 * or event, because it builds viewList, sets the singleton and registers the listeners.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ViewColumnSystem : MonoBehaviour, UGUI_DragInterface ,GzEventInterface ,ABS_AD_UI
{
    /// <summary>
    /// Replaced in init by a fresh system, so only listeners added there are active.
    /// </summary>
    public GzEventSystem eventSystem = new GzEventSystem();

    public float updateCoinTime = 0;
    /// <summary>
    /// Default bounds for dragging; guideLockMoveArea is a narrower variant, and moveArea holds the
    /// bounds in use.
    /// </summary>
    public Rect defaultMoveArea = new Rect(-45, -800, 550, 100);
    public Rect guideLockMoveArea = new Rect(-45, -50, 240, 100);
    public Rect moveArea = new Rect(-45, -800, 550, 100);
    /// <summary>
    /// Grid cell spacing: x is the column step and y (negative) the row step, so rows stack
    /// downward.
    /// </summary>
    public Vector3 tempP = new Vector3(174, -184, 0);
    public List<ViewColumnPosition> viewList = new List<ViewColumnPosition>();

    public ViewColumnPosition dragClickItem;
    public ViewColumnPosition dragMoveItem;
    /// <summary>
    /// When set true from outside, the next Update re-runs the grid layout once and clears the
    /// flag.
    /// </summary>
    public bool initPosition = false;
    public float comboDictLen = 0;

    private static ViewColumnSystem instance = null; 
    public static float PRODUCE_MAX_INTERVALTIME = 5f;
    public static float MAX_UPDATE_COIN_TIME = 15f;

    public UI_ColumnDoubleLv ui_doubleLv;
    public UI_ColumnSaveOld ui_saveOld;
    public UI_ColumnEggGet ui_eggGet;
    public UI_ColumnNewAni ui_new_ani;
    public UI_ColumnGetCurrency ui_get_currency;
    public UI_ColumnCoinReward ui_getCoinReward;
    
    public GameObject boxEffectItem;

    /// <summary>
    /// Falls back to a scene search only until init assigns the instance directly.
    /// </summary>
    public static ViewColumnSystem Instance() {
        if (instance == null) {
            instance = FindObjectOfType<ViewColumnSystem>();
        }
        return instance;
    }

    public void init() {
        instance = this;
        // Slot views are looked up by child name with suffixes 0 to 11, and each gets its list
        // index as position_index, so list index and position index always match.
        for (int i = 0; i < 12; i++) {
            ViewColumnPosition temp = transform.Find("column_position/column_role_node" + i).GetComponent<ViewColumnPosition>();
            temp.position_index = i;
            viewList.Add(temp);
            temp.dragInterface = this;
            temp.init();
        }
        // Layout needs viewList filled first, because positions come from each slot's list index.
        initPositionLogic();

        eventSystem = new GzEventSystem();
        eventSystem.addEvent(EventKey.COLUMN_REFRESH, this);
        
        eventSystem.addEvent(EventKey.COLUMN_SHOW_DOUBLE_LV, this);
        eventSystem.addEvent(EventKey.COLUMN_SAVE_OLD, this);
        eventSystem.addEvent(EventKey.STAGE_CHANGE, this);

        // The floating drag copy and all popups start hidden; setClick shows the drag copy again.
        dragMoveItem.icon.gameObject.SetActive(false);
        ui_get_currency.hide();
        ui_doubleLv.gameObject.SetActive(false);
        ui_saveOld.gameObject.SetActive(false);
        ui_eggGet.gameObject.SetActive(false);
        ui_new_ani.gameObject.SetActive(false);
        ui_get_currency.gameObject.SetActive(false);
        ui_getCoinReward.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (initPosition)
        {
            initPosition = false;
            initPositionLogic();
        }
    }

    public void initPositionLogic() {
        for (int i = 0; i < viewList.Count; i++)
        {
            // Index to grid cell, four per row: index 5 gives col 1, row 1, so position (174,
            // -184); index 11 gives col 3, row 2, so (522, -368).
            int col = i % 4;
            int row = (i - col) / 4;
            viewList[i].GetComponent<RectTransform>().localPosition = new Vector3(tempP.x * col, tempP.y * row, 0);
        }
    }
    
    //拖动事件
    public void setClick(UGUI_DragItem dragItem)
    {
        // A slot that refuses dragging leaves dragClickItem null, and dragUp then returns early
        // without doing anything.
        dragClickItem = dragItem.GetComponent<ViewColumnPosition>();
        if (!dragClickItem.canDrag()) {
            dragClickItem = null;
            return;
        }
        dragClickItem.setAlpha();
        // The floating copy starts on the picked slot and shows its animal; the original slot is
        // only dimmed by setAlpha, and its data does not change while dragging.
        dragMoveItem.transform.localPosition = dragClickItem.transform.localPosition;
        dragMoveItem.refreshDragOfID(dragClickItem.getAnimalID());
        dragMoveItem.gameObject.SetActive(true);

        //设标头
        getMainButton().setSell(dragClickItem.getAnimalID());
    }
    public UI_ColumnBuyBtn getMainButton() {
        return UIManager.Instance.uiColumnFunction.view_buyBtn;
    }


    //拖动，抬起。
    public void dragUp(UGUI_DragItem dragItem)
    {
        // Clears the sell label set in setClick before any early return.
        getMainButton().clearSell();

        StringBuffer sb = new StringBuffer();

        sb.append("拖动抬起");

        if (dragItem == null)
        {
            Debug.LogError("抬起事件" + (dragItem == null));
            return;
        }
        if (dragClickItem == null)
        {
            Debug.LogError("dragClickItem = null)");
            return;
        }

        dragClickItem.unAlpha();
        sb.append("原拖动项所在位置" + dragClickItem.position_index + " 动物ID " + dragClickItem.getAnimalID());

        dragMoveItem.hideDrag();

        ViewColumnPosition targetItem = null;
        ViewColumnPosition hasValueTarget = null;

        bool isDo = false;
        // Finds the first other slot whose centre lies within half a cell of the dropped copy:
        // closer than 87 horizontally and 92 vertically with the default spacing. After the break,
        // targetItem still refers to the same slot as hasValueTarget.
        for (int i = 0; i < viewList.Count; i++)
        {
            targetItem = viewList[i];
            sb.append("第" + i + "个位置");
            if (targetItem.position_index != dragClickItem.position_index)
            {
                sb.append("与自己的位置不同");
                float tempPxDistance = Mathf.Abs(dragMoveItem.gameObject.transform.localPosition.x - viewList[i].gameObject.transform.localPosition.x);
                float tempPyDistance = Mathf.Abs(dragMoveItem.gameObject.transform.localPosition.y - viewList[i].gameObject.transform.localPosition.y);
                if (tempPxDistance < Mathf.Abs(tempP.x) / 2 && tempPyDistance < Mathf.Abs(tempP.y) / 2)
                {
                    hasValueTarget = targetItem;
                    break;
                }
            }
            else {
                sb.append("与自己的位置相同");
            }
        }
        
        // The drag permission is checked again on release, so a slot that became locked during the
        // drag cannot merge or swap.
        if (!dragClickItem.canDrag()) {
            hasValueTarget = null;
        }
        if (hasValueTarget != null)
        {
            //判断特殊状态
            if (hasValueTarget.cpi.hasEgg()) {
                hasValueTarget = null;
            }
            else if (hasValueTarget.cpi.hasBox())
            {
                hasValueTarget = null;
            }
        }

        if (hasValueTarget != null)
        {
            // A merge needs both the same level and the same combo type; any other pair swaps
            // contents, including a drop onto an empty slot.
            if (dragClickItem.cpi.getAnimalLv() == hasValueTarget.cpi.getAnimalLv() && dragClickItem.cpi.getAnimalItem().combo_type == hasValueTarget.cpi.getAnimalItem().combo_type)
            {
                sb.append("最终 第" + hasValueTarget.position_index + "项满足条件 等级相同,且合成类型相同");
                dragUpHasSame(dragClickItem.selfDragItem, hasValueTarget.selfDragItem);
                isDo = true;
            }
            else {
                sb.append("最终 没有可以合成的");
                dragUpNotSame(dragClickItem.selfDragItem, targetItem.selfDragItem);
                isDo = true;
            }
        }
        else {
            sb.append("没有合理的栏位");
            // With no slot hit, the drop only sells when it lands near the buy button; otherwise
            // the drag is simply abandoned.
            if (checkIsMoveSell(dragMoveItem.gameObject)) {
                sellLogic(dragClickItem);
                isDo = true;
            }
        }
        // Column data is pushed to GameLogic only when a merge, swap or sale was started.
        if (isDo)
        {
            GameLogic.UpdateProtocolOfAnimalColumnData();
        }
    }



    public void dragUpHasSame(UGUI_DragItem click, UGUI_DragItem target)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("产生相同 合成类型为");
        ViewColumnPosition viewTarget = target.GetComponent<ViewColumnPosition>();
        ViewColumnPosition viewClick = click.GetComponent<ViewColumnPosition>();
        sb.append("原位置" + viewClick.position_index + "等级 " + viewClick.cpi.getAnimalLv());
        sb.append("目标位置" + viewTarget.position_index + "等级 " + viewTarget.cpi.getAnimalLv());
        sb.append("合成类型是" + viewClick.cpi.getAnimalItem().combo_type.ToString());
        // A target already at the highest dictionary id is refused before any combo type is
        // handled.
        if (viewTarget.cpi.isMaxLv())
        {
            Debug.LogError("已经是最大等级");
            return;
        }
        // The combo type decides the path: default merges happen at once, Combo_37 opens the
        // turntable, and the blessing and male/female types only show a tip and change nothing.
        switch (viewTarget.cpi.getAnimalItem().combo_type) {
            case ComboType.Combo_Default:
                comboDefaultAnimal(viewTarget,viewClick);
                break;
            case ComboType.Combo_37:
                Debug.LogError("准备连网");
                combo37Animal(viewTarget, viewClick);
                break;
            case ComboType.Combo_5Blessing:
                Tips.ShowTips("请集齐5福", 0);
                break;
            case ComboType.Combo_Male_Female:
                Tips.ShowTips("请集齐小公鼠小母鼠", 0);
                break;
        }
    }

    public void combo37Animal(ViewColumnPosition viewTarget ,ViewColumnPosition viewClick) {
        // 37级处理.
        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(4);
        // The turntable gets both slots and is responsible for the outcome; nothing is cleared
        // here.
        UIManager.Instance.uiComboTopTurntable.setViewClickItem(viewClick, viewTarget);
        UIManager.Instance.openUI(UIManager.Instance.uiComboTopTurntable, true, true);
    }
    public void comboDefaultAnimal(ViewColumnPosition viewTarget, ViewColumnPosition viewClick) {
        // The source is emptied before the target levels up. The effect event carries the source
        // index, and the buff logic then sees both slots after the change.
        viewClick.clearData();
        viewTarget.prepareComboEffect();
        viewTarget.cpi.upLvLogic();
        GzEventManager.Instance().triggerEvent(EventKey.PLAY_COMBO_DEFAULT_EFFECT, GzEventParam.GetParam(viewClick.position_index));
        GameLogic.ComboDefaultOfBuffLogic(viewTarget,viewClick);
        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(4);
    }

    public void dragUpNotSame(UGUI_DragItem click, UGUI_DragItem target)
    {
        ViewColumnPosition viewClick = click.GetComponent<ViewColumnPosition>();
        ViewColumnPosition viewTarget = target.GetComponent<ViewColumnPosition>();

        // Plain ID swap through a temporary. setAnimalID also resets each slot's type to normal
        // and fires the slot change events, before the full refresh below.
        int tempID = viewClick.cpi.animal_id;

        viewClick.cpi.setAnimalID(viewTarget.cpi.animal_id);
        viewTarget.cpi.setAnimalID(tempID);

        GzEventManager.Instance().triggerEvent(EventKey.COLUMN_REFRESH);
    }
    
    public void buyNew() {
        if (ShopManager.BuyLogic().isSuccess())
        {
            Singleton<GzSoundResManager>.Instance.playAudioOfDefault(6);
        }
    }


    public void refreshAll()
    {

    }
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case EventKey.COLUMN_REFRESH:
                refreshAllColumn(eventParam);
                break;
            case EventKey.COLUMN_SHOW_DOUBLE_LV:
                // The event object must be a ViewColumnPosition.
                ui_doubleLv.show((ViewColumnPosition)eventParam.objParam);
                break;
            case EventKey.COLUMN_SAVE_OLD:
                List<ViewColumnPosition> saveList = (List<ViewColumnPosition>)eventParam.objParam;
                // Expects a two-element list: element 1 is the slot handed to the popup, and
                // element 0's animal ID minus one is passed with it.
                ui_saveOld.show(saveList[1],saveList[0].getAnimalID()-1);
                break;
            case EventKey.STAGE_CHANGE:
                refreshOfChangeStageMode();
                break;
        }
    }

    public void checkData()
    {
        ColumnSystem columnData = ColumnManager.Instance().getCurColumnSystem();
        // Copies data slot by slot in index order; this relies on the data system having no more
        // entries than viewList (both hold twelve).
        for (int i = 0; i < columnData.size(); i++)
        {
            ColumnPositionItem temp = columnData.getColumnItemOfIndex(i);
            viewList[i].setData(temp);
        }
    }

    public void refreshAllColumn(GzEventParam param = null) {
        StringBuffer sb = new StringBuffer();
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].refresh(param);
            sb.append("刷新第" + i + "个动物");
        }
    }

    public void sellLogic(ViewColumnPosition position) {
        StringBuffer sb = new StringBuffer();
        sb.append("托到了回收的位置");
        sb.append("这个位置的信息是" + position.position_index);
        ColumnPositionItem cpi = position.cpi;
        sb.append(cpi.getMessage());
        // The ID is read before the slot is cleared, because the sell price is looked up from it
        // afterwards.
        int sellID = cpi.animal_id;
        cpi.setNoAnimalID();
        AnimalDictItem dict = AnimalDictSystem.Instance().getAnimalItemOfID(sellID);
        sb.append("可以回收" + dict.sell);
        CurrencySystem.Instance().addCurStageCurrency(dict.sell); //目前采用回收到当前货币池
        GzEventManager.Instance().triggerEvent(EventKey.COLUMN_REFRESH);
        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(5);
    }

    public void updateLogic() {
        // Frame time is scaled by produceTimeMultiple (always 1 here) and capped at 1 second, so a
        // long stall advances production by at most one second per frame.
        float deltaTime = Time.deltaTime;
        
        deltaTime *= produceTimeMultiple();

        if (deltaTime >= 1) {
            deltaTime = 1;
        }
        for (int i = 0; i < viewList.Count; i++) {
            viewList[i].updateLogicOfDeltaTime(deltaTime);
        }

        // Uses the same scaled time, so the stage currency is sent about every 15 seconds of play;
        // the leftover past the threshold is dropped.
        updateCoinTime += deltaTime;
        if (updateCoinTime >= MAX_UPDATE_COIN_TIME) {
            updateCoinTime = 0;
            SendProtocolLogic.SendProtocol_SetCurStageCurrencyData();
        }
    }

    public static float produceTimeMultiple() {
        return 1;
    }


    public void initPositionProduce()
    {
        // Staggers production timers so the slots do not all fire together: with 12 slots, slot 0
        // gets 5/13*12 ≈ 4.62 s and slot 11 gets 5/13 ≈ 0.38 s.
        float temp = PRODUCE_MAX_INTERVALTIME;
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].cur_intervaltime = temp / (viewList.Count + 1) * (viewList.Count - i);
        }
    }

    public ViewColumnPosition getViewColumnItemOfPosition(int position) {
        return viewList[position];
    }


    public void showNewLv(int showAnimalID = -1) {
        // An ID of -1 means show the highest level reached on the current stage.
        if (showAnimalID == -1) {
            showAnimalID = Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL);
        }
        ui_new_ani.show(showAnimalID, true);
    }



    public void adReward(AD_Param param) {
        //广告中的处理

        if (Singleton<GzAdDebug>.Instance.setStep(11))
        {
            return;
        }
        adRewardLogic(param);
    }

    IEnumerator runAdReward(AD_Param param) {
        // Delayed variant: waits the debug wait time, then applies the same reward.
        yield return new WaitForSeconds(Singleton<GzAdDebug>.Instance.WAIT_TIME);
        adRewardLogic(param);
    }
    
    public void adRewardLogic(AD_Param param) {
        // Routes the reward by ad type; the box type forwards param.param as the slot index.
        // Unmatched types do nothing except set the final debug step.
        switch (param.ad_show_type) {
            case AD_ShowType.AD_T_BUY_ANIMAL:
                adRewardOfBuyAnimal(); break;
            case AD_ShowType.AD_T_DOUBLE_LV:
                ui_doubleLv.adRewardLogic(); break;
            case AD_ShowType.AD_T_SAVE_OLD:
                ui_saveOld.adRewardLogic(); break;
            case AD_ShowType.AD_T_EGG_GET:
                ui_eggGet.adRewardLogic(); break;
            case AD_ShowType.AD_T_BOX:
                showBoxLogic(param.param);
                break;
        }
        Singleton<GzAdDebug>.Instance.setStep(25);
    }
    public void adOver() {
    }
    public void adRewardOfBuyAnimal() {
        if (Singleton<GzAdDebug>.Instance.setStep(12))
        {
            return;
        }
        // Closes the currency popup before showing the reward popup, then adds the same
        // addCurrencyValue to the current stage pool. Each debug step can stop the chain partway.
        ui_get_currency.btn_CloseLogic();
        if (Singleton<GzAdDebug>.Instance.setStep(13))
        {
            return;
        }
        Debug.Log("CurrencySystem.Instance().getCurStageCurrencyType() " + CurrencySystem.Instance().getCurStageCurrencyType());
        Debug.Log("ui_get_currency.addCurrencyValue " + ui_get_currency.addCurrencyValue);
        Debug.Log("ui_getCoinReward == null" + (ui_getCoinReward == null));
       
        ui_getCoinReward.show(
                CurrencySystem.Instance().getCurStageCurrencyType(),
                StringMath.getShowString(ui_get_currency.addCurrencyValue),
                null, AD_ShowType.AD_NULL, -1);
        if (Singleton<GzAdDebug>.Instance.setStep(14))
        {
            return;
        }
        CurrencySystem.Instance().addCurStageCurrency(ui_get_currency.addCurrencyValue);
        Singleton<GzAdDebug>.Instance.setStep(15);

    }

    public void refreshOfChangeStageMode() {
        // Egg data is cleared only in the default stage's system, before the current system's data
        // is copied into the views and redrawn.
        ColumnManager.Instance().getDefaultStageColumnSystem().clearEgg(); // 返回正常关卡模式则清空 等级两倍时蛋的信息。
        checkData();
        refreshAllColumn();
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].eggEffectAni.playHideLogic();
        }
    }

    //判断是否是移动栏位1024支持 目的用于修正移动栏位未超过某个范围，则回收逻辑
    public bool checkIsMoveSell(GameObject drag) {
        bool isDo = false;
        StringBuffer sb = new StringBuffer();


        sb.append("被拖动目标位置为" + drag.transform.localPosition);
        // Approximates both positions in a common space by adding each parent's local offset. A
        // drop counts as a sale only within 120 units horizontally and 60 vertically of the buy
        // button.
        Vector3 p1 = drag.transform.localPosition;
        Transform tempFatherParent = drag.transform.parent;
        p1 = p1 + (tempFatherParent.transform.localPosition);
        sb.append("父偏移为" + tempFatherParent.transform.localPosition);
        sb.append("自己的实际坐标应为" + p1.ToString());
        sb.append();
        Vector3 p2;
        GameObject uiTarget = UIManager.Instance.uiColumnFunction.view_buyBtn.gameObject;
        sb.append("目标坐标为" + uiTarget.transform.localPosition);
        Transform tempFatherParent2 = uiTarget.transform.parent;
        sb.append("目标父偏移为" + tempFatherParent2.transform.localPosition);
        p2 = uiTarget.transform.localPosition + (tempFatherParent2.transform.localPosition) ;
        sb.append("目标实际坐标为" + p2.ToString());
        
        float disX = Mathf.Abs(p1.x - p2.x);
        float disY = Mathf.Abs(p1.y - p2.y);
        sb.append("坐标差值 为" + disX + " : " + disY);
        if (disX <= 120 && disY <= 60) {
            isDo = true;
            sb.append("是在范围内");
        }

        return isDo;
    }

    
    //清空post效果
    public void clearEgg() {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].eggEffectAni.playHideLogic();
        }
    }
    public void hideAllComboEffect() {
        for (int i = 0; i < viewList.Count; i++)
        {
            viewList[i].comboEffect.stopEffect();
        }
    }


    public void showBoxLogic(int column_position) {
        Debug.Log("showBoxLogic " + CurrencySystem.Instance().getCurStageCurrencyType());
        // Reward = box multiple × current coin production per second, with production raised to at
        // least 1, so an empty board still yields the multiple itself. The value goes to the popup
        // with the slot index.
        string addValue = StringMath.Mult(GameConfig.GetColumnBoxProduceMultiple(), ColumnManager.Instance().getCurColumnSystem().getCurProduceOfSecOfMinOne());

        ui_getCoinReward.show(
            CurrencySystem.Instance().getCurStageCurrencyType(),
            StringMath.getShowString(addValue),
            addValue,AD_ShowType.AD_T_BOX,column_position);
    }




    public void playBoxEffectLogic(int positionIndex, string addCoin) {
        ViewColumnPosition targetPosition = getViewColumnItemOfPosition(positionIndex);

        boxEffectItem.transform.position = targetPosition.transform.position;
        boxEffectItem.SetActive(true);
        boxEffectItem.transform.localScale = Vector3.one;
        // The box is cleared from the data before the animation starts, so the slot is free while
        // the effect plays.
        targetPosition.cpi.clearBox();
        Sequence seq = DOTween.Sequence();
        float moveTime = 1;

        Vector3 tempTargetP = UIManager.Instance.uiColumnFunction.txt_currency_sec_value.transform.position;

        Vector3 temp = boxEffectItem.transform.localPosition;

        int shakeCount = 2;
        float shakeY = 20;

        // Each half shake lasts (1/2)*0.5 = 0.25 s; two up-and-down shakes take 1 s, then the move
        // and shrink run together for another second.
        float itemShakeTime = (1.0f / shakeCount) * 0.5f;

        for (int i = 0; i < shakeCount; i++)
        {
            seq.Append(boxEffectItem.transform.DOLocalMoveY(temp.y + shakeY, itemShakeTime));
            seq.Append(boxEffectItem.transform.DOLocalMoveY(temp.y - shakeY, itemShakeTime));
        }
        seq.Append(boxEffectItem.transform.DOMove(tempTargetP, moveTime));
        seq.Join(boxEffectItem.transform.DOScale(Vector3.zero, moveTime));

        // Currency is credited only after the whole sequence finishes, and the effect object is
        // hidden again.
        seq.AppendCallback(() =>
        {
            boxEffectItem.SetActive(false);
            CurrencySystem.Instance().addCurStageCurrency(addCoin);
        });
    }
}
