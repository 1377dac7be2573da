/*
 * Holds the shared share-reward state: server info, the self-payout tracker, invitation history
 * and today's spin-wheel balance. Update polls debug flags to trigger test actions. The spin
 * methods map a wheel table id to a per-turn cost taken from HotDownConfig, then spend that cost
 * or turn it into a count of available turns that drives a red-dot flag. InvitationLogItem and
 * InvitationLogSystem keep invitation entries keyed by user id, page and count them, and mark the
 * list as stale once it is more than 25 seconds old.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 惊醒分享
/// </summary>
public class GameShareRedData : Singleton<GameShareRedData> {
    public bool testShow = false;
    public Protocol_Data_ShareRedInfo shareRedInfo;
    public GameSelfShareRedData selfShareRedData = new GameSelfShareRedData();
    public InvitationLogSystem invitationLogSystem = new InvitationLogSystem();
    public int curDayTurnShareRedCount;		    // 今天已转盘分红的数量
    public int curDayTurnShareRedEffCount;       // 今天当前有效分红转动数量
    public int addTimeValue = 2;
    public bool addTime = false;
    public bool clearTime = false;
    public bool showValue = false;
    public string test_cur_value;

    /// <summary>
    /// Each flag fires its action once and is then reset, except showValue, which refreshes
    /// test_cur_value on every call while it is set.
    /// </summary>
    public void Update() {
        if (testShow) {
            testShow = false;
            testShowLogic();
        }
        if (addTime) {
            addTime = false;
            selfShareRedData.setTestData(addTimeValue);
        }

        if (clearTime) {
            clearTime = false;
            // Zeroing the window makes isTimeOut true and getLastTime 0, so the whole credited
            // value is shown.
            selfShareRedData.lastTime = 0;
        }
        if (showValue) {
            test_cur_value = (selfShareRedData.getCurShowGetAllShareRed() / 100f).ToString();
        }
    }

    public void testShowLogic() {
        Debug.LogError(getMessage());
    }

    /// <summary>
    /// 获得消息
    /// </summary>
    public string getMessage() {
        StringBuffer msg = new StringBuffer();
        msg.append("分红详情");
        msg.append(shareRedInfo.getMessage());
        return msg.getMessage();
    }

    /// <summary>
    /// 使用一次转盘次数
    /// </summary>
    public void subTurnShareRedCount(int table_id) {
        // Example: a cost of 100 against a balance of 250 leaves 150.
        int eff = getConsumeCountOfTableID(table_id);
        // Only a balance at or above the cost is decremented; any other balance reports the
        // table id and the shortfall, then drops to 0.
        if (curDayTurnShareRedEffCount >= eff) {
            curDayTurnShareRedEffCount -= eff;
        } else {
            ABS_SYRODOR_TK.TKEventOfClientError("CLIENT_ERROR_TURN_SHARE_RED", table_id + ":" + (curDayTurnShareRedEffCount - eff));
            curDayTurnShareRedEffCount = 0;
        }
    }

    /// <summary>
    /// 检测红点
    /// </summary>
    public void checkRedDot() {
        // Red dot key 4 is lit only while table 101 still has turns left.
        RedDotVatSystem.GetInstance().setRedDotValue(4L,
            getCanTurnCountOfTableID(101) > 0);
    }

    /// <summary>
    /// 获得消费的次数
    /// </summary>
    public int getConsumeCountOfTableID(int table_id) {
        // Ids outside 101–104 fall back to a cost of 100.
        int c = 100;
        switch (table_id) {
            case 101:
                c = Singleton<HotDownConfig>.Instance.normal_num;
                break;
            case 102:
                c = Singleton<HotDownConfig>.Instance.middle_num;
                break;
            case 103:
                c = Singleton<HotDownConfig>.Instance.hight_num;
                break;
            case 104:
                c = Singleton<HotDownConfig>.Instance.super_num;
                break;
        }
        return c;
    }
    /// <summary>
    /// 获得还可转动的次数是多少
    /// </summary>
    public int getCanTurnCountOfTableID(int table_id) {
        int c = getConsumeCountOfTableID(table_id);
        // Combines the remaining balance with the per-turn cost through
        // GzUnityTools.DivideLogicOfCutRemainder.
        return GzUnityTools.DivideLogicOfCutRemainder(curDayTurnShareRedEffCount, c);
    }
}
/// <summary>
/// 邀请一项
/// </summary>
public class InvitationLogItem : ABS_SystemItemDataOfLong {
    public string createDate;
    public long userId;
    public string userName;
    public string userHeadUrl;
    /// <summary>
    /// Defaults to 1, meaning not yet effective; only 0 counts in isEffective.
    /// </summary>
    public int effective = 1;
    // 0有效,1无效(没达成条件)

    public long getKey() {
        // The user id serves as the item key, so entries are identified by invitee.
        return userId;
    }

    public string getMessage() {
        return LitJson.JsonMapper.ToJson(this);
    }

    public string getRecommendName() {
        // Null or empty names fall back to the numeric user id.
        if (userName == null || userName.Length == 0) {
            return userId.ToString();
        } else {
            return userName;
        }
    }

    public bool isEffective() {
        return effective == 0;
    }
} 

/// <summary>
/// 邀请 历史
/// </summary>
public class InvitationLogSystem : ABS_SystemOfVectorOfLongT<InvitationLogItem> {
    /// <summary>
    /// Timestamp from the last setTime; until that is called it is default(DateTime), so
    /// isNeedReGet returns true.
    /// </summary>
    public DateTime dt;
    public int maxDiffTime = 25;  // 秒, 邀请信息过期时间

    /// <summary>
    /// 获得页数
    /// </summary>
    public int getPageSize() {
        // Ten entries per page.
        return GzUnityTools.GetPageSize(this.size(), 10);
    }

    /// <summary>
    /// 同步下当前时间
    /// </summary>
    public void setTime() {
        dt = System.DateTime.Now;
    }

    public bool isNeedReGet() {
        // 计算时间差
        return ((DateTime.Now.Ticks - dt.Ticks) / 1000 / 10000) > maxDiffTime;
    }

    /// <summary>
    ///  获得自己的有效邀请人数
    /// </summary>
    public int getAllEffectiveInvitationCount() {
        int v = 0;
        for (int i = 0; i < this.size(); i++) {
            if (this.getItemOfIndex(i).isEffective()) {
                v++;
            }
        }
        return v;
    }
}
