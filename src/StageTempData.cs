/*
 * Holds the player's running progress in one stage mode: current main and sub-stage, the highest
 * sub-stage reached in the current main stage, the team formation and a displayed rank. Config
 * lookups go through StageManager by smt and curStageID, so smt must be set before any of them.
 * nextStageSubLogic is the main advance step and fires event 40102 on every call. Red-packet
 * checks compare the current sub-stage with maxStageSubID to tell a first visit from a replay.
 */
using LitJson;
using UnityEngine;

//负责一种关卡模式的临时数据

public class StageTempData : ABS_SystemItemDataOfLong
{
    public StageModeType smt;

    /// <summary>
    /// 是否遇见了BOSS
    /// </summary>
    public bool meetBoss;

    /// <summary>
    /// 当前大关ID
    /// </summary>
    public int curStageID = 1;

    /// <summary>
    /// 当前子关卡ID
    /// </summary>
    public int curStageSubID = 1;

    /// <summary>
    /// 最大到达关卡数
    /// </summary>
    public int maxStageSubID = 1;

    public BattleModeVarRoleSystem battleRolePositionSystem = new BattleModeVarRoleSystem();

    public int defaultRankValue = -1;
    public int changeRankValue;

    public long getKey()
    {
        return (int)smt;
    }

    public string getMessage()
    {
        return JsonMapper.ToJson(this);
    }

    #region 关卡类型
    public bool isBossSubStage()
    {
        return getCurStageSubItem().isBoss;
    }


    /// <summary>
    /// A red-packet stage either is a boss or has not been passed yet. With maxStageSubID at 5,
    /// sub-stage 3 counts only if it is a boss, while sub-stage 5 counts whenever it has
    /// reward_cash.
    /// </summary>
    public bool isRedBagStrage()
    {
        StageSubItem ssi = getCurStageSubItem();
        if (ssi.hasRed())
        {
            if(ssi.isBoss)
            {
                return true;
            }else if (maxStageSubID <= ssi.stage_sub_id)
            {
                return true;
            }
        }
        return false;
    }
    #endregion


    public StageSubItem getCurStageSubItem()
    {
        return getCurStageItem().getItemOfKey(curStageSubID);
    }

    /// <summary>
    /// Fills the three slots with the fixed ids 3, 2 and 1.
    /// </summary>
    public void initBattleRolePositionSystemOfTest()
    {
        battleRolePositionSystem.getItemOfIndex(0).role_id = 3;
        battleRolePositionSystem.getItemOfIndex(1).role_id = 2;
        battleRolePositionSystem.getItemOfIndex(2).role_id = 1;
    }


    public StageSystem getCurStageSystem()
    {
        return StageManager.Instance().getItemOfKey((int)this.smt);
    }

    public StageItem getCurStageItem()
    {
        return this.getCurStageSystem().getItemOfKey(this.curStageID);
    }

    public int getMaxStageSubCount()
    {
        return getCurStageItem().size();
    }

    public void nextStageSubLogic()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("关卡逻辑 ");
        sb.append("下一关");
        // On a boss sub-stage, the main stage wraps or advances and the progress is sent to the
        // server. Otherwise only the sub-stage moves up.
        if (getCurStageSubItem().isBoss)
        {
            sb.append("已经是大关的BOSS关");
            if (isLastStage())
            {
                sb.append("已经是最后一大关,循环进行 大关不变,小关变1 ");
                // On the last main stage, the sub-stage returns to 1 but maxStageSubID keeps its
                // value, because setStageSubID never lowers it.
                setStageSubID(1);
            }
            else
            {
                sb.append("进行下一大关的第一关 大关+1 小关变1");
                curStageID++;
                setStageSubID(1);
                // This runs after setStageSubID(1), so the maximum for the new main stage starts
                // at 1 instead of carrying over the old stage's value.
                setMaxStageID(1);
                GzEventManager.Instance().triggerEvent(40107, null);
            }

            SendProtocolLogic.SendProtocol_SetStageData(curStageID,curStageSubID);
           
            if (isDefaultStage())
            {
                SendProtocolLogic.SendProtocol_GetPhoneActivityData();
            }
            else
            {
                Singleton<TurnVarData>.Instance.checkRedDot();
            }

        }
        else
        {
            sb.append("不是BOSS关 子关加1");
            addStageSubID();
        }
        GzEventManager.Instance().triggerEvent(40102, null);
    }

    public bool isLastStage()
    {
        return curStageID == getCurStageSystem().getLastItem().stage_id;
    }

    public void reStageSub()
    {
        setStageSubID(1);
        GzEventManager.Instance().triggerEvent(40102, null);
    }

    /// <summary>
    /// Unlike setStageSubID, this does not update maxStageSubID.
    /// </summary>
    public void setStageID(int stage_id, int stage_sub_id, bool triggerEvent= true)
    {
        curStageID = stage_id;
        curStageSubID = stage_sub_id;
        if (triggerEvent)
        {
            GzEventManager.Instance().triggerEvent(40102, null);
        }
    }

    public void setStageSubID(int stage_sub_id)
    {
        curStageSubID = stage_sub_id;
        if (maxStageSubID < stage_sub_id)
        {
            maxStageSubID = curStageSubID;
        }
    }

    public RewardItem getRewardOfCurrency()
    {
        return getCurStageSubItem().getRewardItemOfDefaultCurrency();
    }

    public RewardItem getRewardItemOfSpecial()
    {
        return getCurStageSubItem().getRewardItemOfSpecial();
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void reSet()
    {
        // smt, the formation and the rank values are kept.
        curStageID = 1;
        curStageSubID = 1;
        maxStageSubID = 1;
    }

    public void setToBoss()
    {
       
        // Jumps to the last sub-stage of the current main stage and raises maxStageSubID to it.
        setStageSubID(getCurStageItem().getLastItem().stage_sub_id);
        Debug.LogError("设置BOSS关");
        GzEventManager.Instance().triggerEvent(40102, null);
    }

    /// <summary>
    /// 协议进度的推进值
    /// </summary>
    public int getProtocolProgress()
    {
        // Main stage 3 and sub-stage 7 give 307. Values stay distinct only while sub-stage ids are
        // below 100.
        return (curStageID*100 + curStageSubID);
    }


    public bool isBig(int _stage_id, int _stage_sub_id)
    {
        // True only when strictly later in order: (2,5) against (2,5) is false, and (3,1) against
        // (2,9) is true.
        return curStageID > _stage_id || (curStageID == _stage_id && curStageSubID > _stage_sub_id);
    }


    public bool isDefaultStage()
    {
        return smt == StageModeType.SMT_DEFAULT;
    }

    public bool isMatchStage()
    {
        return smt == StageModeType.SMT_MATCH;
    }

    public string getStageName()
    {
        if (isDefaultStage())
        {
            return "普通模式";
        }
        return "比赛模式";
    }

    /// <summary>
    /// On main stage 1 the rank is reset to 4000 plus RandomValue(500). On later stages it is
    /// rebuilt as 4500 minus 75 per main stage once it is 1000 or below, which includes the
    /// starting -1; stage 10 gives 3750. A drop of 10 plus RandomValue(90) is then subtracted.
    /// </summary>
    public void stageRankLogic()
    {
        StringBuffer sb = new StringBuffer();
        if (curStageID == 1)
        {
            defaultRankValue = GzUnityTools.RandomValue(500) + 4000;
            sb.append("通第一关 随机" + defaultRankValue);
        }else if (defaultRankValue <= 1000)
        {
            defaultRankValue = 4500 - curStageID * 75;
        }

        changeRankValue = GzUnityTools.RandomValue(90)+10;
        sb.append("变更了" + changeRankValue + "名");
        defaultRankValue -= changeRankValue;
        sb.append("最终的名次是" + defaultRankValue);
        Debug.LogError(sb.getMessage());
    }

    public void setMaxStageID(int value)
    {
        maxStageSubID = value;
    }

    public void addStageSubID()
    {
        curStageSubID++;
        if (curStageSubID > maxStageSubID)
        {
            maxStageSubID = curStageSubID;
        }
    }

    /// <summary>
    /// Unlike isRedBagStrage, a boss sub-stage shows red even when it has no reward_cash.
    /// </summary>
    public bool needShowRed()
    {

        StageSubItem ssi = getCurStageSubItem();
        if (ssi.isBoss)
        {
            return true;
        }
        if (ssi.hasRed())
        {
            if (maxStageSubID > ssi.stage_sub_id)
            {
                return false;
            }
            return true;
        }
        return false;
    }
}
