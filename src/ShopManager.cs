/*
 * Buys an animal onto the first empty board slot, paying with the stage currency when the animal
 * allows it, otherwise with diamonds. BuyLogicOfAnimalID returns a ReturnData that starts as
 * success and turns into a coded failure at the first blocking check, which also shows a tip; only
 * a success runs triggerEventOfBuySuccess, which fires the refresh events and uploads shop and
 * board data.
 */
using UnityEngine;

public class ShopManager
{
    /// <summary>
    /// Buys the currently selected animal and rebuilds the best offers afterwards.
    /// </summary>
    public static ReturnData BuyLogic()
    {
        return ShopManager.BuyLogicOfAnimalID(AnimalVarManager.Instance().getCurSelectAnimal().animal_id, true);
    }

    /// <summary>
    /// Failure codes: 2000 board full, 2002 animal not buyable, 2003 stage currency short, 2004
    /// diamonds short. The checks run in that order: slot, buyability, then the funds for whichever
    /// payment the animal allows, stage currency first.
    /// </summary>
    public static ReturnData BuyLogicOfAnimalID(int animal_id, bool isQuickBuy = true)
    {
        ReturnData returnData = new ReturnData();
        returnData.setSuccess();
        returnData.append("购买逻辑");
        CurrencyType curStageCurrencyType = CurrencyType.Null;
        returnData.append("当前选的是" + animal_id);
        ColumnSystem curColumnSystem = ColumnManager.Instance().getCurColumnSystem();
        int emptyPositioinIndex = curColumnSystem.getEmptyPositioinIndex();
        ColumnPositionItem columnItemOfIndex = null;
        // columnItemOfIndex stays null when there is no empty slot; it is only used on the success
        // path.
        if (emptyPositioinIndex != -1)
        {
            columnItemOfIndex = curColumnSystem.getColumnItemOfIndex(emptyPositioinIndex);
            returnData.append("有空位置,位置是 " + columnItemOfIndex.getPositionIndex());
            AnimalVarItem canBuyAnimalOfID = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getCanBuyAnimalOfID(animal_id);
            returnData.append("动物等级" + canBuyAnimalOfID?.getLv());
            // A null item means the ID is missing or outside the buyable range; the ?. on the line
            // above keeps the message from throwing.
            if (canBuyAnimalOfID != null)
            {
                returnData.append("动物存在且基础判断可买");
                if (canBuyAnimalOfID.canBuyOfGoldCoin())
                {
                    returnData.append("该动物可以金币买");
                    if (CurrencySystem.Instance().canBuyOfCurStageCurrency(canBuyAnimalOfID))
                    {
                        returnData.append("金币够");
                        // Deducts the price, records the purchase on the animal, then fills the
                        // slot.
                        CurrencySystem.Instance().subCurStageCurrency(canBuyAnimalOfID);
                        canBuyAnimalOfID.buy();
                        columnItemOfIndex.setAnimalID(animal_id);
                        returnData.setSuccess();
                        // The currency type recorded here is compared again in
                        // triggerEventOfBuySuccess to choose the shop upload.
                        curStageCurrencyType = CurrencySystem.Instance().getCurStageCurrencyType();
                        returnData.append("设置所选ID");
                    }
                    else
                    {
                        returnData.append("默认货币不足");
                        returnData.setFAIL(2003);
                        UI_Tips.ShowTips(CurrencySystem.Instance().getCurStageCurrencyName() + Singleton<GameWord>.Instance.CURRENCY_NO_ENOUGH);
                    }
                }
                else if (canBuyAnimalOfID.canBuyOfDiamondCoin())
                {
                    returnData.append("该动物需用钻石买");
                    if (CurrencySystem.Instance().hasDiamond(canBuyAnimalOfID.getCurBuyDiamondCurrency()))
                    {
                        returnData.append("钻石够" + CurrencySystem.Instance().getDiamondValue() + ":" + canBuyAnimalOfID.getCurBuyDiamondCurrency());
                        // Diamond purchases are reported to the server right away with their own
                        // protocol, while coin purchases reach it later through
                        // SendProtocol_SetShopData.
                        CurrencySystem.Instance().subDiamondCurrency(canBuyAnimalOfID.getCurBuyDiamondCurrency());
                        SendProtocolLogic.SendProtocol_BuyPetOfDiamond(canBuyAnimalOfID.animal_id);
                        columnItemOfIndex.setAnimalID(animal_id);
                        returnData.setSuccess();
                        curStageCurrencyType = CurrencyType.Diamonds;
                    }
                    else
                    {
                        Debug.LogError("钻石钱不够");
                        returnData.setFAIL(2004);
                        UI_Tips.ShowTips(Singleton<GameWord>.Instance.DIAMOND_NO_ENOUGH);
                    }
                }
                else
                {
                    Debug.LogError("根本就不可以买");
                    returnData.setFAIL(2002);
                    Tips.ShowTips("未达到购买条件", 0);
                }
            }
            else
            {
                returnData.append("不可购买的动物,不存在,可等级不属于购买范围");
                returnData.setFAIL(2002);
                Tips.ShowTips("未达到购买条件", 0);
            }
        }
        else
        {
            returnData.append("没有空位");
            returnData.setFAIL(2000);
            Tips.ShowTips(Singleton<GameWord>.Instance.COLUMN_FULL, 0);
        }
        if (returnData.isSuccess())
        {
            // Only quick buys rebuild the best-offer list; the events fire for every successful
            // purchase.
            if (isQuickBuy)
            {
                Singleton<GameTempData>.Instance.bestShopBuyData.createDataOfCurStageAni();
            }
            ShopManager.triggerEventOfBuySuccess(columnItemOfIndex, curStageCurrencyType);
        }
        return returnData;
    }

    /// <summary>
    /// Fires 32002 with the bought animal ID, then 21000 and 23000. When buy_type equals the
    /// current stage currency it uploads shop data and fires 21001, otherwise 21006; the board
    /// upload always runs last.
    /// </summary>
    public static void triggerEventOfBuySuccess(ColumnPositionItem item, CurrencyType buy_type)
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("购买成功,准备:");
        stringBuffer.append("刷新商城栏位上价格");
        stringBuffer.append("刷新栏位");
        stringBuffer.append("刷新金币");
        stringBuffer.append("刷新主按钮");
        stringBuffer.append("刷新任务 未实现");
        stringBuffer.append("准备显示 如果是新动物的 面板");
        stringBuffer.append("上传购买次数");
        stringBuffer.append("上传栏位信息");
        GzEventManager.Instance().triggerEvent(32002, GzEventParam.GetParam(item.animal_id, null));
        GzEventManager.Instance().triggerEvent(21000, null);
        GzEventManager.Instance().triggerEvent(23000, null);
        Singleton<GameLogic>.Instance.getNewAnimal(item);
        if (buy_type == CurrencySystem.Instance().getCurStageCurrencyType())
        {
            SendProtocolLogic.SendProtocol_SetShopData(null);
            GzEventManager.Instance().triggerEvent(21001, null);
        }
        else
        {
            GzEventManager.Instance().triggerEvent(21006, null);
        }
        GameLogic.UpdateProtocolOfAnimalColumnData();
    }

    public static void BuyLogicOfReturnData(ReturnData rd)
    {
    }
}
