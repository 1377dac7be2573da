/*
 * Holds one player's progress and state for a task and reaches its definition through task_type
 * and task_id each time it is needed. The state runs from TS_NO_COMPLETE to TS_COMPLETE once
 * progress reaches the definition's maximum, then to TS_GET_OVER when claimed. Claiming adds the
 * task's active value to GameTaskVarManager and sends the receive protocol. Sign tasks use their
 * own pair of setters, which skip the protocol.
 */
using UnityEngine;

public class GameTaskVarItem : ABS_SystemItemDataOfLong
{
    //任务ID
    public int task_id;

    //任务类型
    public TaskType task_type;

    //任务进度
    public int task_cur_progress = 0;

    //任务状态
    public int task_sta = 0;



    //-----------------------状态 签到任务独有----------------------

    public string sign_data = "";

    //-----------------------状态 签到任务独有----------------------

    public long getKey()
    {
        return this.task_id;
    }

    public string getMessage()
    {
        if (getDictItem()==null)
        {
            Debug.LogError("第" + task_id + "个任务不存在");
            return "任务ID" + task_id + "进度" + task_cur_progress + "状态" + getTaskStaName();
        }
        return "任务ID"+task_id+"进度"+ task_cur_progress +"/"+getDictItem().progressMaxValue+"状态"+getTaskStaName()+ "任务名" +getDictItem().task_name+" : 任务子类型"+getDictItem().task_sub_type;
    }

    public string getTaskStaName()
    {
        string re = "";
        switch (task_sta)
        {
            case GameTaskConstant.TS_COMPLETE: re = "可领";break;
            case GameTaskConstant.TS_GET_OVER: re = "已领";break;
            case GameTaskConstant.TS_NO_COMPLETE:re = "未完成";break;
            default:re = "未知" + task_sta;break;
        }
        return re;
    }

    public GameTaskDictItem getDictItem()
    {
        // task_type must match one of the dictionary systems, since its integer value is the
        // system key.
        return GameTaskDictManager.Instance().getTaskDictSystemOfType((int)task_type).getItemOfKey(task_id);
    }

    public int getTaskSta()
    {
        return this.task_sta;
    }

    public bool addProgress(int value = 1)
    {
        // Progress only grows while below the maximum, and the method returns false once there. An
        // overshoot is clamped by the check: max 3 and progress 2, adding 5, gives 7, then 3 and
        // TS_COMPLETE.
        if (task_cur_progress< getDictItem().progressMaxValue)
        {
            task_cur_progress += value;
            checkTaskStaOfProgress();
            return true;
        }
        return false;
        
    }

    /// <summary>
    /// 检测任务状态 到达之后自动设置为可领 取,取消自动设置为完成领取操作
    /// </summary>
    /// <returns></returns>
    public void checkTaskStaOfProgress(bool triggerRefresh = true)
    {

        
        // Reaching the maximum always sets TS_COMPLETE, even over TS_GET_OVER, which is why the
        // loaders skip this call for tasks already received.
        if (task_cur_progress >= getDictItem().progressMaxValue)
        {

            this.task_cur_progress = getDictItem().progressMaxValue;
            setCanGet();

        }

        if (triggerRefresh)
        {
            GzEventManager.Instance().triggerEvent(23005);
            GzEventManager.Instance().triggerEvent(55000);
        }

    }

    /// <summary>
    /// 强制设置任务状态
    /// </summary>
    public void setTaskStaOfForce(int type)
    {
        task_sta = type;
    }


    /// <summary>
    /// 设置 任务状态到已领取完成 发放奖励之后调用 调用之后会发送协议 请求 领取奖励
    /// 再调用奖励领取完成协议
    /// </summary>
    public void setGetOverOfTask(bool getReward = false)
    {
        // The guard keeps a repeated call from paying the reward, the active value and the
        // protocol twice; the state changes before anything else.
        if (task_sta != GameTaskConstant.TS_GET_OVER)
        {
            this.task_sta = GameTaskConstant.TS_GET_OVER;

            if (getReward)
            {

                getTaskReward();
            }
            

            // Adding active value can move active tasks to TS_COMPLETE through
            // GameTaskVarManager.checkActiveSta.
            addActiveReward();
            SendProtocolLogic.SendProtocol_TaskReseive(task_id);
            GzEventManager.Instance().triggerEvent(23005);
        }

    }

    private void getTaskReward()
    {

        Debug.LogError("设置任务 为领取完成++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
        GzEventParam p = new GzEventParam();
        p.task_id = this.task_id;

        Debug.LogError("获取任务" + task_id+"的奖励为"+getDictItem().getRewardItem().getMessage());
        // The reward is shown in the task UI and then granted through GameLogic.GetReward.
        RewardItem rewardItem = getDictItem().getRewardItem();
        UIManager.Instance.uiTask.showReward(rewardItem.checkRewardOfGameCurrency(), rewardItem.currencyType);
        GameLogic.GetReward(rewardItem);
    }

    /// <summary>
    /// 任务是签到任务时调用 不发送协议 不检测活跃度,奖励直接发放 不出页面,检测是否看过广告
    /// </summary>
    public void setGetOverOfSign()
    {
        Debug.LogError("设置已签到" + task_id);
        // Sign tasks stop at TS_COMPLETE here; setGetOverAndADOverOfSign later moves them to
        // TS_GET_OVER.
        this.task_sta = GameTaskConstant.TS_COMPLETE;

        getTaskReward();
    }

    public void setCanGet()
    {
        task_sta = GameTaskConstant.TS_COMPLETE;
    }

    public void setGetOverAndADOverOfSign(bool triggerEvent = false)
    {
        Debug.LogError("设置已签到,并看过广告");
        this.task_sta = GameTaskConstant.TS_GET_OVER;
    }

    /// <summary>
    /// 是否可以签到
    /// </summary>
    /// <returns></returns>
    public bool canSign()
    {
        // Signing is allowed only in TS_NO_COMPLETE; both the claimable and the claimed state
        // block it.
        return task_sta == GameTaskConstant.TS_NO_COMPLETE;
    }

    /// <summary>
    /// 当前任务是否已经达成
    /// </summary>
    /// <returns></returns>
    public bool isComplete() {
        if (task_sta == GameTaskConstant.TS_COMPLETE )
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否已经领取过了
    /// </summary>
    /// <returns></returns>
    public bool isGetOver() {
        if (task_sta == GameTaskConstant.TS_GET_OVER)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 任务系统类型转换
    /// </summary>
    /// <returns></returns>
    public bool isDayTask()
    {
        if (task_type == TaskType.TT_DAY)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 任务系统类型转换
    /// </summary>
    /// <returns></returns>
    public bool isActiveTask()
    {
        if (task_type == TaskType.TT_ACTIVE)
        {
            return true;
        }

        return false;
    }



    //增加任务的活跃度奖励
    public void addActiveReward()
    {
        int reward_value = getDictItem().active_reward;
        GameTaskVarManager.Instance().addDayActiveValue(reward_value);
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void clearData()
    {
        task_cur_progress = 0;
        // SS_NO_SIGN and TS_NO_COMPLETE are both 0, so this resets the task to the unfinished
        // state.
        task_sta = GameTaskConstant.SS_NO_SIGN;
    }
}
