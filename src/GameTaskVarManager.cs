/*
 * Keeps the player's state for every task, with one GameTaskVarSystem per task type mirrored from
 * GameTaskDictManager, plus the day's active value, the online time and the login time. Server
 * data enters through setTaskData for daily tasks and setActiveData for active tasks, whose states
 * follow from thresholds on the active value. Claiming a task feeds addDayActiveValue, which
 * promotes active tasks and raises an event. The single instance can be replaced through
 * setInstance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 任务 整体数据
/// </summary>
public class GameTaskVarManager : ABS_SystemOfVectorOfLongT<GameTaskVarSystem>
{
    //当前用户拥有的 活跃度数值
    public int curDayActiveValue = 0;

    //当前使用时长
    public int onlineTime = 0;

    //当前上线时间
    public long  curLoginTime;

    /// <summary>
    /// 单例
    /// </summary>
    private static GameTaskVarManager instance;

    public GameTaskVarManager() {
        init();
    }

    public static GameTaskVarManager Instance() {
        if (instance == null)
        {
            instance = new GameTaskVarManager();
        }

        return instance;

    }

    public static void setInstance(GameTaskVarManager value)
    {
        instance = value;
    }

    public void init()
    {
        // One var item is made per dictionary item with the same task_id and task_type, so the
        // definitions must already be loaded; later loads into GameTaskDictManager are not picked
        // up until init runs again.
        clear();
        for (int i = 0; i < GameTaskDictManager.Instance().size(); i++)
        {
            GameTaskDictSystem dictSystem = GameTaskDictManager.Instance().getItemOfIndex(i);
            GameTaskVarSystem varSystem = new GameTaskVarSystem();
            
            varSystem.task_type = dictSystem.task_system_type;

            putData(varSystem);

            for (int j= 0;j< dictSystem.size();j++)
            {
                GameTaskDictItem dictItem = dictSystem.getItemOfIndex(j);
                GameTaskVarItem varItem = new GameTaskVarItem();

                varItem.task_id = dictItem.task_id;
                varItem.task_type = dictItem.task_type;
                //属性管理之间的关系

                varSystem.putData(varItem);

            }
        }
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        
        sb.append("任务变量系统");

        sb.append("以下为任务数据");
        sb.append(getTaskDaySystem().getMessage());

        sb.append("以下为活跃度数据");

        sb.append("当前活跃度"+curDayActiveValue);

        sb.append(getTaskActiveSystem().getMessage());

        return sb.getMessage();
    }

    public void clearVarData()
    {
        //清理每日任务
        GameTaskVarSystem task = getItemOfKey(0);

        // Only progress is reset; task states are kept.
        for (int i = 0; i < task.size(); i++)
        {
            task.getItemOfIndex(i).task_cur_progress = 0;
        }
    }

    /// <summary>
    /// 获取每日任务的 变量数据
    /// </summary>
    public GameTaskVarSystem getTaskDaySystem()
    {
        return getItemOfKey(0);
    }

    /// <summary>
    /// 获取活跃任务的 变量数据
    /// </summary>
    public GameTaskVarSystem getTaskActiveSystem()
    {
        return getItemOfKey(1);
    }


    public bool hasCompeleTask()
    {
        for (int i = 0; i < size(); i++)
        {
            if (getItemOfIndex(i).hasCompleteTask())
            {
                return true;
            }
        }

        return false;
    }

    //设置活跃值 发送过来时调用
    public void setActiveData(int getRewardActiveValue, int curRewardActive)
    {
        curDayActiveValue = curRewardActive;

        GameTaskVarSystem active = getTaskActiveSystem();

        // Each threshold is tested against the claimed value first, then the current value. With
        // thresholds 20, 40 and 60, claimed 20 and current 50 give TS_GET_OVER, TS_COMPLETE and
        // TS_NO_COMPLETE.
        for (int i = 0; i < active.size(); i++)
        {
            GameTaskVarItem item = active.getItemOfIndex(i);

            if (item.getDictItem().progressMaxValue <= getRewardActiveValue)
            {
                item.setTaskStaOfForce(GameTaskConstant.TS_GET_OVER);
                continue;
            }
            if (item.getDictItem().progressMaxValue <= curRewardActive)
            {
                item.setTaskStaOfForce(GameTaskConstant.TS_COMPLETE);
                continue;
            }
            item.setTaskStaOfForce(GameTaskConstant.TS_NO_COMPLETE);
        }
    }

    /// <summary>
    /// 任务更新 完成时回调
    /// </summary>
    public void checkActiveSta()
    {
        GameTaskVarSystem active = getTaskActiveSystem();
        for (int i = 0; i < active.size(); i++)
        {
            GameTaskVarItem item = active.getItemOfIndex(i);

            // Only unfinished active tasks are promoted and nothing is moved back, so a lower
            // value never resets a state.
            if (item.task_sta == GameTaskConstant.TS_NO_COMPLETE)
            {
                if (item.getDictItem().progressMaxValue <= curDayActiveValue)
                {
                    item.setTaskStaOfForce(GameTaskConstant.TS_COMPLETE);
                }
            }
        }

    }
    //---------------------------------为用户设置内容--------------------
    /// <summary>
    /// 设置任务数据 根据用户任务信息
    /// </summary>
    public void setTaskData(List<Protocol_Data_TaskGet> datas)
    {
        StringBuffer sb = new StringBuffer();

        sb.append("设置任务");
        GameTaskVarSystem TaskDay = getTaskDaySystem();
        if (datas!=null && datas.Count!=0)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                Protocol_Data_TaskGet data = datas[i];
                // Every incoming taskId must exist in the daily system. Received tasks are forced
                // to TS_GET_OVER without the progress check, which would set TS_COMPLETE again.
                GameTaskVarItem item = TaskDay.getItemOfKey(data.taskId);
                item.task_cur_progress = data.currentProgress;
                sb.append("第 " + i + "个任务ID"+item.task_id+" 进度为 "+item.task_cur_progress+" : 最大进度为"+ data.currentProgress);
                if (data.isreceive == 1)
                {
                    item.setTaskStaOfForce(GameTaskConstant.TS_GET_OVER);
                    sb.append("是完成状态");
                }
                else
                {
                    item.checkTaskStaOfProgress();
                    sb.append("检测完状态 为" + item.task_sta);
                }
            }
        }

        //为登陆任务进度值赋值为1
        GameTaskVarItem taskLogin = TaskDay.getTaskVarItemOfSubKey(TaskSubType.TST_LOGIN);
        // The login task counts as done on any load, so unless it is already claimed it becomes
        // claimable and the server is told.
        if (!taskLogin.isGetOver())
        {
            taskLogin.task_cur_progress = 1;
            taskLogin.setTaskStaOfForce(GameTaskConstant.TS_COMPLETE);

            SendProtocolLogic.SendProtocol_TaskSet(TaskSubType.TST_LOGIN);
        }


        // onlineTime is the highest online task progress times 60, and curLoginTime is in DateTime
        // ticks of 100 nanoseconds.
        this.onlineTime = TaskDay.getOnlineTimeValue();
        this.curLoginTime = System.DateTime.Now.Ticks;
    }

    /// <summary>
    /// 为在线任务进度赋值
    /// </summary>
    public void checkOnlineTimeOfTask()
    {
        Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_ONLINE);
    }

    /// <summary>
    /// 清理当前数据 切换账号时
    /// </summary>
    public void clearData()
    {
        curLoginTime = 0;
        onlineTime = 0;
        curDayActiveValue = 0;
        clearSubData();
    }

    public void addDayActiveValue(int activeValue) {
        // The value is raised before the active states are checked, so a task whose threshold this
        // amount reaches becomes claimable at once.
        this.curDayActiveValue += activeValue;

        checkActiveSta();
        GzEventManager.Instance().triggerEvent(23006);
    }


    public string clientSaveDay = "";

    public void checkRedDot()
    {
        // The hint under key 5 shows while any task in either system is claimable.
        RedDotVatSystem.GetInstance().setRedDotValue(5L, hasCompeleTask());
    }

    public void clearSubData()
    {
        // Unlike clearVarData, this resets both the progress and the state of every task in every
        // system.
        for (int i = 0; i < size(); i++)
        {
            getItemOfIndex(i).clearSubData();
        }

    }
}
