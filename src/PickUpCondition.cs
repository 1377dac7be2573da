/*
 * Holds the pick-up conditions of one reward as a component. check parses the JSON text in
 * str_conditon into PickUpConditionItem entries. getAllConditionContent builds the shown text from
 * show_txt1 or show_txt2 by filling placeholders with current values, coloured green when met and
 * red when not. Other members look up conditions by type, and the test methods push values toward
 * completion.
 */
using System.Collections.Generic;
using UnityEngine;

public class PickUpCondition : MonoBehaviour
{
    //需要被替换的文字(活跃度的拥有值)
    public static string R_ACTIVITY_CUR_COUNT = "#1";

    //需要被替换的文字(活跃度的条件值)
    public static string R_ACTIVITY_VALUE = "#2";
    //签到相关
    public static string R_SIGN_COUNT = "#3";

    //签到或者活跃度的较小值
    public static string R_SIGN_AND_ACTIVITY = "#4";

    //好友相关
    public static string R_FRIEND = "#5";

    //强制换行
    public static string R_CHANGE_LINE = "#r";

    //字符串形式的条件 json字符串从策划那边得到
    //{"4":[1]}

    //主键是 条件的类型 值是一个 数组 根据不同条件可能需要多个参数
    public string str_conditon;

    public string show_txt1;

    public string show_txt2;

    public List<PickUpConditionItem> conditionList = new List<PickUpConditionItem>();

    public void check()
    {
        // An empty string adds nothing; each call appends, so a second call doubles the list.
        if (str_conditon.Length > 0)
        {
            Dictionary<string, List<int>> eveIt = LitJson.JsonMapper.ToObject<Dictionary<string, List<int>>>(str_conditon);

            //解析 得到解析数据
            foreach (string key in eveIt.Keys)
            {
                // Each key becomes one item, parsed from the key and its int list, in the order
                // LitJson returns the keys.
                List<int> list = eveIt[key];

                PickUpConditionItem item = new PickUpConditionItem();
                item.parse(key, list);

                conditionList.Add(item);
            }
        }
    }

    public void testFinishConditionFirst()
    {
        for (int i = 0; i < conditionList.Count; i++)
        {
            // Only the first unmet condition is finished, then the loop stops.
            if (!conditionList[i].isCompleteCondition())
            {
                conditionList[i].testFinishCondition();

                return;
            }
        }
    }

    public void testAddConditionStep()
    {
        for (int i = 0; i < conditionList.Count; i++)
        {
            if (!conditionList[i].isCompleteCondition())
            {
                // Adds one to the first unmet condition only.
                conditionList[i].curValue++;
                return;
            }
        }
    }

    public void testFinishConditionAll()
    {
        for (int i = 0; i < conditionList.Count; i++)
        {
            if (!conditionList[i].isCompleteCondition())
            {
                conditionList[i].testFinishCondition();
            }
        }
    }

    public void testClearConditionAll()
    {
        for (int i = 0; i < conditionList.Count; i++)
        {

            // Clears every condition, met or not.
            conditionList[i].testClearCondition();
        }
    }

    public string getAllConditionContent()
    {
        bool hashFriend = false;//有好友条件
        bool hashNotFriend = true;//非好友条件都达成

        
        bool com;
        //遍历 所有条件 解析完成的条件,每种条件做对应的替换 填到内容里
        for (int i = 0; i < conditionList.Count; i++)
        {
            PickUpConditionItem temp = conditionList[i];

            com = temp.isCompleteCondition();

            // Friend conditions only set hashFriend. Any unmet other condition clears
            // hashNotFriend, which starts true, so a list without other conditions counts as met.
            if (temp.type == PickUpConditionType.PCT_FRIEND)
            {
                hashFriend = true;
            }
            else
            {
                if (!com)
                {
                    hashNotFriend = false;
                }
            }


        }

        //好友条件都达成,修改文字取相应文字
        string str_center;

        // show_txt2 is used only when a friend condition exists and all other conditions are met;
        // otherwise show_txt1 is used.
        if (hashFriend& hashNotFriend)
        {
            str_center = show_txt2;
        }
        else
        {
            str_center = show_txt1;
        }
        // #r becomes a line break before the value placeholders are filled.
        str_center = GzUnityTools.RelepseAll(str_center, R_CHANGE_LINE, "\r\n");
        //替换文本
        StringBuffer sb = new StringBuffer();
        //活跃度替换
        PickUpConditionItem item = getConditionItemOfType(PickUpConditionType.PCT_ACTIVITY);

        string str_re_temp;
        string color_red = "<color=#ff0000>";
        string color_green = "<color=#00ff00>";



        // When the list has no activity condition, #1 is left in the text as is; the same holds
        // for #5 and #3 below.
        if (item!=null)
        {
            str_re_temp = item.curValue+"";
            if (item.isCompleteCondition())
            {
                // The colour tags are Unity rich text, so the value shows green when the condition
                // is met and red otherwise.
                str_re_temp = color_green + str_re_temp + "</color>";
            }
            else
            {
                str_re_temp = color_red + str_re_temp + "</color>";
            }
            str_center = GzUnityTools.RelepseAll(str_center, R_ACTIVITY_CUR_COUNT, str_re_temp);
        }


        // #2 is always filled with the daily activity threshold from GameSignManager, uncoloured.
        str_center = GzUnityTools.RelepseAll(str_center, R_ACTIVITY_VALUE, GameSignManager.Instance.getOneDayNeedActivity()+"");
        //好友替换
        item = getConditionItemOfType(PickUpConditionType.PCT_FRIEND);

        if (item != null)
        {
            str_re_temp = item.curValue + "";
            if (item.isCompleteCondition())
            {
                str_re_temp = color_green + str_re_temp + "</color>";
            }
            else
            {
                str_re_temp = color_red + str_re_temp + "</color>";
            }
            str_center = GzUnityTools.RelepseAll(str_center, R_FRIEND, str_re_temp);
        }


        //签到和活跃度的最小值
        str_center = GzUnityTools.RelepseAll(str_center, R_SIGN_AND_ACTIVITY, GameSignManager.Instance.signCountMax > GameSignManager.Instance.getCurActivityCount() ? GameSignManager.Instance.getCurActivityCount() + "" : GameSignManager.Instance.signCountMax + "");

        //签到的替换
        item = getConditionItemOfType(PickUpConditionType.PCT_SIGN);

        // By this point #4 has been filled, uncoloured, with the smaller of signCountMax and
        // getCurActivityCount: 6 and 4 give 4.
        if (item != null)
        {
            str_re_temp = item.curValue + "";
            if (item.isCompleteCondition())
            {
                str_re_temp = color_green + str_re_temp + "</color>";
            }
            else
            {
                str_re_temp = color_red + str_re_temp + "</color>";
            }
            str_center = GzUnityTools.RelepseAll(str_center, R_SIGN_COUNT, str_re_temp);
        }
        return str_center;
    }

    /// <summary>
    /// 获取好友条件找回 子项
    /// </summary>
    /// <returns></returns>
    public PickUpConditionItem getFriendConditionitem()
    {

        // Same lookup as getConditionItemOfType with PCT_FRIEND: the first friend item, or null.
        for (int i = 0; i < conditionList.Count; i++)
        {
            PickUpConditionItem temp = conditionList[i];

            if (temp.type == PickUpConditionType.PCT_FRIEND)
            {
                return conditionList[i];
            }
        }

        return null;
    }

    public bool hasFriendCondition()
    {

        return hasConditionType(PickUpConditionType.PCT_FRIEND);
    }

    public bool hasConditionType(PickUpConditionType conditionType)
    {
        for (int i = 0; i < conditionList.Count; i++)
        {
            PickUpConditionItem temp = conditionList[i];

            if (temp.type == conditionType)
            {
                return true;
            }


        }

        return false;
    }

    public bool isCompleteCondition(PickUpConditionType type)
    {
        for (int i = 0; i < conditionList.Count; i++)
        {
            
            if (conditionList[i].type == type)
            {
                return conditionList[i].isCompleteCondition();
            }
        }

        // A type absent from the list counts as met.
        return true;
    }

    public PickUpConditionItem getConditionItemOfType(PickUpConditionType type)
    {
        for (int i = 0; i < conditionList.Count; i++)
        {
           
            // Returns the first item of the type; any later duplicates are never reached.
            if (conditionList[i].type == type)
            {
                return conditionList[i];
            }
        }

        return null;
    }

    public void checkAllCondition()
    {
        for (int i = 0;i< conditionList.Count;i++)
        {
            // getAllConditionContent reads each item's curValue as stored and does not call this
            // itself.
            conditionList[i].checkConditionValue();
        }
    }
}
