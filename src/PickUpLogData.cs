/*
 * Holds the latest claim records and applies them to the cash dictionaries. For every first-bonus
 * item in each CashDictSystem, a bonus or red packet record whose order id matches and whose order
 * state is non-zero sets isBuyFlag to true. This code only ever sets the flag; it never clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 专门用于存储玩家 领取日志 但是他不是系统 没有继承ABS_System
/// </summary>
public class PickUpLogData : Singleton<PickUpLogData> {
    public ProtocolData_RecordList pickUpLogData;


    /// <summary>
    /// 刷新商品 表示检测商品列表展示的是否购买过
    /// </summary>
    public void checkDataOfCashDictSystem() {
        checkCashDictData(pickUpLogData.bonusRecordList);
        checkCashDictData(pickUpLogData.redpacketRecordList);
    }

    /// <summary>
    /// 刷新每一组字典 会检测
    /// </summary>
    public void checkCashDictData(List<ProtocolData_RecordListItem> lst) {

        for (int i = 0; i < CashDictManager.Instance.size(); i++) {
            CashDictSystem cds = CashDictManager.Instance.getItemOfIndex(i);
            for (int j = 0; j < cds.size() ; j++) {
                CashDictItem cd = cds.getItemOfIndex(j);
                if (!cd.isFirst()) {
                    continue;
                }

                for (int k = 0; k < lst.Count; k++) {
                    ProtocolData_RecordListItem pd = lst[k];
                    // Records without an order, and records for other item ids, are skipped.
                    if (pd.order == null || cd.id != pd.order.id){
                        continue;
                    }

                    if (pd.order.state != 0) {
                        cd.isBuyFlag = true;
                    }
                }
            }
        }
    }
}
