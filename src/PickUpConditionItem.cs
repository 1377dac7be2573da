/*
 * One condition for a withdrawal chance. parse sets the type and the threshold param1, and
 * checkConditionValue refreshes curValue from sign-in, activity or invitation data, capped at
 * param1. isCompleteCondition compares the two. The test helpers set curValue directly.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 单个领取条件
/// </summary>
public class PickUpConditionItem {

    //条件类型
    public PickUpConditionType type;
    //条件参与计算的第1个参数
    public int param1;
    //当前的完成条件值
    public int curValue;


    //参数1 其实是 参数1天
    public void parse(string _type, List<int> param)
    {
        // int.Parse throws on a non-numeric type, and only the first parameter is kept.
        type = (PickUpConditionType)int.Parse(_type);
        param1 = param[0];
    }


    public int getCondition_ActivityLinkCount()
    {
        return param1;
    }

    //取需要的签到次数
    public int getCondition_SignCount()
    {
        return param1;
    }

    public int getCondition_FriendCount()
    {
        return param1;
    }



    /// <summary>
    /// 检测条件值
    /// </summary>
    public void checkConditionValue(){
		switch (type) {
		case PickUpConditionType.PCT_ACTIVITY:
				curValue = GameSignManager.Instance.getActivityCountOfCondition (param1);
			break;
		case PickUpConditionType.PCT_FRIEND:
				curValue = Singleton<GameShareRedData>.Instance.invitationLogSystem.getAllEffectiveInvitationCount ();
			break;
		case PickUpConditionType.PCT_SIGN:
					curValue = GameSignManager.Instance.getSignCountOfCondition (param1);
			break;
		default:
			// Unknown types count as no progress.
			curValue = 0;
			break;
		}
        //防止出现大于需要的条件值
        if(curValue > param1)
        {
            curValue = param1;
        }
    }


    /// <summary>
    /// 测试完成所有条件
    /// </summary>
    public void testFinishCondition()
    {
        curValue = param1;
    }

    //用于测试 加条件 一个
    public void testAddCondition()
    {
        curValue++;
        if (curValue > param1)
        {
            curValue = param1;
        }
    
    }

    /// <summary>
    /// 当前条件已经充足
    /// </summary>
    /// <returns></returns>
    public bool isCompleteCondition()
    {
        // A threshold of 0 or less counts as complete at once.
        if(param1<=curValue)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 清空当前完成条件 将条件清0(只能在提现后 或测试时 使用)
    /// </summary>
    public void testClearCondition()
    {
        curValue = 0;
    }



	public string getShow()
    {
        string str = "";
        switch (type)
        {
            case PickUpConditionType.PCT_ACTIVITY:
                 str="";
                break;
            case PickUpConditionType.PCT_FRIEND:
				 // The friend text shows the live invitation count, which is not capped at param1.
				 str = "邀请" + Singleton<GameShareRedData>.Instance.invitationLogSystem.getAllEffectiveInvitationCount()+"/" + param1 + "个好友，即可获得提现资格";
                break;
            case PickUpConditionType.PCT_SIGN:
				 str = "需要连续签到" + param1 + "天，可以获得提现机会。\r\n2.已经连续签到"+ curValue + "天。";
                break;
            default:
                 str = "条件..";
                break;
        }

        return str;
    }



}
