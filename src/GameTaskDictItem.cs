/*
 * Describes one configured task: its ids, main and sub type, the progress needed, the reward and
 * the active value it grants. setReward stores the reward text from the table, and getRewardItem
 * turns that text into a RewardItem each time it is asked, reading coin amounts from GameConfig.
 * GameTaskVarItem reads this item for progress limits and rewards.
 */
using System;
using UnityEngine;

public class GameTaskDictItem : ABS_SystemItemDataOfLong{

    public long getKey()
    {
        return this.task_id;
    }

    public string getMessage()
    {
        return "任务ID " + task_id + " : " + task_name + " 主类型 "+task_type+" : 子类型"+task_sub_type+" 最大进度 "+progressMaxValue +" 奖励 "+getRewardItem().getMessage();

    }

    public string getShowRewardValue()
    {
        return null;
    }

    /// <summary>
    /// 配表 任务ID
    /// </summary>
    public int task_id;

    //配表 推荐索引
    public int index;

    /// <summary>
    /// 配表 任务名
    /// </summary>
    public string task_name;

    /// <summary>
    /// 任务子类型 当前玩法任务
    /// </summary>
    public TaskSubType task_sub_type;

    /// <summary>
    /// 任务主类型 
    /// </summary>
    public TaskType task_type = TaskType.TT_NULL;


    //任务进度达成最大值
    public int progressMaxValue = 1;



    /// <summary>
    /// 任务奖励 1 25  小/中/大
    /// 奖励 对应 奖励类型转换所得数值
    /// </summary>
    private string reward;


    /// <summary>
    /// 奖励类型
    /// </summary>
    public RewardType reward_type;

    /// <summary>
    /// 
    /// 奖励类型为金币时对应的子类型
    /// </summary>
    public CurrencyType reward_coin_type;

    /// <summary>
    /// 任务完成之后获取 活跃度的数量
    /// </summary>
    public int active_reward = 5;

    //任务奖励显示文字
    public string taskRewardShowTxt;


    //----------以下为通用内容更改请通知策划调整表内数据--------------
    public RewardItem getRewardItem()
    {
        RewardItem re;
        // For coin rewards the stored text is a size code: 1, 2 and 3 pick the coin_little,
        // coin_normal and coin_max settings, and any other number keeps the coin_little setting.
        // Text that does not parse logs the exception and uses 300.
        if (reward_coin_type == CurrencyType.Coin)
        {
            int con = 1;
            string conStr = GameConfig.GetValueOfString("coin_little","300");
            try
            {
                con = int.Parse(reward);
                switch (con)
                {
                    case 1:
                        conStr = GameConfig.GetValueOfString("coin_little", "300");
                        break;
                    case 2:
                        conStr = GameConfig.GetValueOfString("coin_normal", "600");
                        break;
                    case 3:
                        conStr = GameConfig.GetValueOfString("coin_max", "900");
                        break;
                    default:break;

                }
            }
            catch (Exception e)
            {
                conStr = "300";
                Debug.LogException(e);
            }

            re = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, reward_coin_type, conStr);
        }
        else
        {

            // Other currencies pass the stored text on unchanged as the amount.
            re = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, reward_coin_type, reward);
        }


        return re;
    }

    //配表配 任务 类型奖励数据 字符串
    public void setReward(string _reward_value)
    {
        // When reward_type holds its default value the table text has the form type:value; for
        // example "1:2" sets reward_coin_type to (CurrencyType)1 and keeps "2". Otherwise the
        // whole text is kept.
        if (reward_type == default(RewardType))
        {
            string[] valueRe = _reward_value.Split(':');
            reward_coin_type = (CurrencyType)int.Parse(valueRe[0]);
            reward = valueRe[1];

        }
        else
        {
            reward = _reward_value;
        }
        
    }

    public bool needShowGoBtn()
    {
        bool re = true;
        // True only for the five sub types listed; every other sub type returns false.
        switch (task_sub_type)
        {
            case TaskSubType.TST_TURNTABLE:
            case TaskSubType.TST_QUICK:
            case TaskSubType.TST_KILL_ANIMAL:
            case TaskSubType.TST_COMBO_ANIMAL:
            case TaskSubType.TST_RESEARCH: break;
            default: re = false;break;
        }

        return re;
    }

    public bool canAD;

}
