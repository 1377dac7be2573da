/*
 * Holds the player's task states for one task type and answers queries on them: advancing tasks by
 * sub type, finding claimable ones, reading online time and building the ordered list for display.
 * The display list takes sub types 1 to 9 and picks one task per sub type with
 * getGameShowTaskOfType. It then groups them claimable first, unfinished next and claimed last.
 * setData loads server progress without raising refresh events.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameTaskVarSystem : ABS_SystemOfVectorOfLongT<GameTaskVarItem>, ABS_SystemItemDataOfLong
{
    //类型
    public TaskType task_type = TaskType.TT_NULL;

    public long getKey()
    {
        return (int)task_type;
    }

    public string getMessage()
    {
        return getBaseMessage();
    }

    public void addProgressOfDayTask(TaskSubType taskSubType)
    {
        bool perssGameLogic = false;
        GameTaskVarItem item;
        StringBuffer sb = new StringBuffer();
        sb.append("触发任务 taskSubType "+taskSubType+"事件");
        bool isChange = false;
        for (int i = 0; i < size(); i++)
        {
            item = getItemOfIndex(i);
            // Every task of the sub type advances by one, so several task ids sharing a sub type
            // all move together.
            if (item.getDictItem().task_sub_type == taskSubType)
            {
                sb.append("找到第"+i+"个变量任务 "+item.task_id);
                sb.append("常量信息是"+item.getDictItem().getMessage());
                sb.append("当前进度是" + item.task_cur_progress);
                
                // addProgress only adds while below the maximum, so it reports no change for a
                // task already full.
                isChange = item.addProgress() || isChange;
                sb.append("是否改变" + isChange.ToString());
                sb.append("触发了 现在进度为"+item.task_cur_progress+" : "+item.getDictItem().progressMaxValue);

                perssGameLogic = true;
            }
            
        }

        if (isChange)
        {
            // GameLogic is told only when isChange is true, while the refresh event fires whenever
            // any matching task was found, even one already at its maximum.
            Singleton<GameLogic>.Instance.gameLogicOfChangeTask(taskSubType);
        }

        if (perssGameLogic)
        {
            GzEventManager.Instance().triggerEvent(23005);
        }
        else
        {
            sb.append("没有触发到具体事件");
        }
        
    }


    /// <summary>
    /// 获取当前签到对象
    /// </summary>
    /// <returns></returns>
    public GameTaskVarItem getCurSignItem()
    {
        // curSignIndex is a list position, not a task id.
        return getItemOfIndex(curSignIndex);
    }

    //当前第几天签到
    private int curSignIndex;

    /// <summary>
    /// 获取当前签到天数
    /// </summary>
    /// <returns></returns>
    public int getCurDaySignIndex()
    {
        return curSignIndex;
    }

    public void setCurDaySignIndex(int index)
    {
        curSignIndex = index;
    }

    /// <summary>
    /// 清理当前 记录数据
    /// </summary>
    public void clearSignData()
    {
    }

    /// <summary>
    /// 设置签到天数
    /// </summary>
    public void setSignDay(int dayCount,int curDayIndex)
    {
    }

    /// <summary>
    /// 是否有任务可以领取
    /// </summary>
    /// <returns></returns>
    public bool hasCompleteTask() {
        
        // True as soon as one task is in TS_COMPLETE; claimed tasks do not count.
        for (int i = 0; i < size(); i++)
        {
            if (getItemOfIndex(i).isComplete())
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// 根据类型 获取该子类型当前变量的数组 该方法不安全 同一个类型可能由于不同的任务ID拥有多个对象
    /// </summary>
    /// <param name="task_Sub_Key"></param>
    /// <returns></returns>
    public GameTaskVarItem getTaskVarItemOfSubKey(TaskSubType task_Sub_Key) {
        // Returns the first task in list order with that sub type, or null when there is none.
        for (int i = 0; i < size(); i++)
        {
            if (getItemOfIndex(i).getDictItem().task_sub_type == task_Sub_Key)
            {
                return getItemOfIndex(i);
            }
         }
        return null;
    }
    
    /// <summary>
    /// 获取当前在线任务 已经达成了的时间
    /// </summary>
    /// <returns></returns>
    public int getOnlineTimeValue() {

        
        // Takes the highest progress among online tasks and multiplies it by 60: progress 5 and 10
        // give 600, and no online task gives 0.
        int re = 0;
        for (int i = 0; i < size(); i++)
        {
            GameTaskVarItem taskItem = getItemOfIndex(i);
            if (taskItem.getDictItem().task_sub_type == TaskSubType.TST_ONLINE)
            {
                if (re < taskItem.task_cur_progress)
                {
                    re = taskItem.task_cur_progress;
                }
            }
        }

        re = re * 60;
        return re;
    }

    /// <summary>
    /// 获取 最重要的任务信息 种类最重要的 (相同种类未领取是 目标完成情况少的显示,领取过是 目标完成度高的显示)
    /// </summary>
    /// <param name="tst"></param>
    /// <returns></returns>
    private GameTaskVarItem getGameShowTaskOfType(TaskSubType tst) {
        GameTaskVarItem re = null;

        GameTaskVarItem tempTask = null;

        StringBuffer sb = new StringBuffer();
        sb.append("获得任务类型"+tst.ToString()+"的最优显示");
        // Picks one task per sub type, or null when none has it. In the same state, the larger
        // maximum wins among claimed tasks and the smaller one otherwise. In different states a
        // claimable task is kept or taken, and otherwise the lower state code wins, so unfinished
        // beats claimed. Maxima 1, 3 and 5 in the states claimed, unfinished, unfinished: 1 is
        // taken, 3 replaces it, and 5 loses to 3.
        for (int i=0;i<size();i++)
        {
            if (getItemOfIndex(i).getDictItem().task_sub_type == tst)
            {
                tempTask = getItemOfIndex(i);
                sb.append("第"+i+"项是相同类型"+tempTask.task_id);
                if (re == null)
                {
                    re = tempTask;
                    sb.append("设为默认最优");
                }
                else if (tempTask.task_sta == re.task_sta)
                {
                    sb.append("与当前最优 状态 相同"+tempTask.getDictItem().progressMaxValue+":"+ re.getDictItem().progressMaxValue);
                    if (re.isGetOver())
                    {
                        sb.append("是已领状态 谁大用谁");
                        re = tempTask.getDictItem().progressMaxValue > re.getDictItem().progressMaxValue ? tempTask : re;
                    }
                    else
                    {
                        sb.append("不是已领状态 谁小用谁");
                        re = tempTask.getDictItem().progressMaxValue < re.getDictItem().progressMaxValue ? tempTask : re;
                    }

                    sb.append("更新最优为"+re.task_id);
                }
                else
                {
                    sb.append("类型不同时");
                    if (re.isComplete())
                    {
                        sb.append("原是完成且未领,保持不变");
                    }
                    else if (tempTask.isComplete())
                    {
                        re = tempTask;
                        sb.append("新的是完成未领 ,用新的");
                    }
                    else
                    {
                        re = tempTask.task_sta < re.task_sta ? tempTask : re;
                        sb.append("用"+re.task_id);
                    }
                }
            }
        }

        return re;
    }

    /// <summary>
    /// 获得需要的种类列表 并拍序好
    /// </summary>
    /// <returns></returns>
    private  List<GameTaskVarItem>  getNeedShowList() {
        List<GameTaskVarItem> re = new List<GameTaskVarItem>();

        GameTaskVarItem tempTask;
        // Sub types 1 to 9 are taken by their integer values, and an entry is null when no task
        // has that sub type.
        for (int i=1;i<= 9;i++)
        {
            tempTask = getGameShowTaskOfType((TaskSubType)i);
            re.Add(tempTask);
        }

        return re;
    }


    public List<GameTaskVarItem> getShowTaskOfOrderBy() {
        List<GameTaskVarItem> re = new List<GameTaskVarItem>();

        List<GameTaskVarItem> temp = getNeedShowList();


        List<GameTaskVarItem> tempCan = new List<GameTaskVarItem>();

        List<GameTaskVarItem> tempNo = new List<GameTaskVarItem>();

        List<GameTaskVarItem> tempOver = new List<GameTaskVarItem>();

        // Order inside each group follows the sub type order; states other than the three task
        // codes are dropped.
        for (int i=0;i<temp.Count;i++) {
            if (temp[i] == null) continue;
            switch (temp[i].task_sta) {
                case GameTaskConstant.TS_COMPLETE: tempCan.Add(temp[i]); break;
                case GameTaskConstant.TS_GET_OVER: tempOver.Add(temp[i]); break;
                case GameTaskConstant.TS_NO_COMPLETE: tempNo.Add(temp[i]); break;
                default: break;
            }
        }

        for (int i = 0;i< tempCan.Count;i++) {
            re.Add(tempCan[i]);
        }

        for (int i = 0; i < tempNo.Count; i++)
        {
            re.Add(tempNo[i]);
        }

        for (int i = 0; i < tempOver.Count; i++)
        {
            re.Add(tempOver[i]);
        }
        return re;
    }


    /// <summary>
    /// 根据服务器数据进行设置
    /// </summary>
    public void setData(List<Protocol_Data_TaskGet> data) {
        //任务 分子任务的时间数据的设置
        for (int i = 0; i < data.Count; i++) {
            Protocol_Data_TaskGet taskGet = data[i];
            
            // Each taskId must exist here. Received tasks are set directly, and the others go
            // through the progress check with events off.
            GameTaskVarItem temp = getItemOfKey(taskGet.taskId);
            temp.task_cur_progress = taskGet.currentProgress;
            if (taskGet.isreceive == 1)
            {
                temp.task_sta = GameTaskConstant.TS_GET_OVER;
            }
            else
            {
                temp.checkTaskStaOfProgress(false);
            }
        }
    }

    /// <summary>
    /// 获取第一个可领取的任务
    /// </summary>
    /// <returns></returns>
    public GameTaskVarItem getFirstComplete() {

        for (int i = 0; i < size(); i++)
        {
            // The search runs in list order, so the earliest claimable task is returned; null when
            // there is none.
            if (getItemOfIndex(i).isComplete())
            {
                return getItemOfIndex(i);
            }
        }

        return null;
    }

    public void clearSubData()
    {
        for (int i = 0; i < size(); i++)
        {
            // Resets the progress and state of every task in this system to the unfinished start.
            getItemOfIndex(i).clearData();
        }
    }
}
