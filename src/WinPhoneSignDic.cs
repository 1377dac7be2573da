/*
CREATE: 2019-04-01 18:11:23

//连续签到领金额

APP_CONFIG表

SIGN_COUNT,REWARD_TYPE,REWARD_NUM
1,1,1000
2,1,2000
3,1,3000
4,1,4000
5,2,1
6,1,5000
7,1,10000
*/
using UnityEngine;
/// <summary>
/// One row of the consecutive sign-in reward table, keyed by the sign-in day count, plus a lazily
/// created single WinPhoneSignDicSystem that holds those rows through its ABS_SystemOfVectorOfLongT
/// base.
/// </summary>
public class WinPhoneSignDicItem : ABS_SystemItemDataOfLong
{
    //连续签到几天 sign_count
    public int sign_count;
    //奖励类型 reward_type
    public int reward_type;
    //奖励数量 reward_num
    public int reward_num;

    public long getKey()
    {
        // The day count itself is the key, so day 5 is looked up with 5.
        return this.sign_count;
    }

    public string getMessage()
    {
        return "";
    }

}

public class WinPhoneSignDicSystem : ABS_SystemOfVectorOfLongT<WinPhoneSignDicItem>
{
    static WinPhoneSignDicSystem instance;
    public static WinPhoneSignDicSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new WinPhoneSignDicSystem();
            }
            return instance;
        }
    }
}
