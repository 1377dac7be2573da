/*
CREATE: 2019-07-08 15:18:21

//幸运大转盘

LUCKY_TURNTABLE

ID,REWARD_TYPE,REWARD_NUM,DESC
1,1,5000,"钱币5000"
2,2,10,"宝石10个"
3,1,10000,"钱币1万"
4,2,30,"宝石30个"
5,1,2,"钱币钱币翻倍"
6,1,100,"首次奖励100钱"
7,1,1,"金币数翻倍"
8,1,100,"100钱币"



*/
using System;
using UnityEngine;
/// <summary>
/// One row of the lucky-wheel reward table, keyed by its id and carrying a reward type, amount and
/// display text, plus a lazily created single WinPhoneTurntableDicSystem that holds the rows
/// through its ABS_SystemOfVectorOfLongT base.
/// </summary>
public class WinPhoneTurntableDicItem : ABS_SystemItemDataOfLong
{
    //ID名字说明 id
    public int id;
    //奖励类型 reward_type
    public int reward_type;
    //奖励数量 reward_num
    public int reward_num;
    //描述 desc
    public String desc;

    public long getKey()
    {
        return this.id;
    }

    public string getMessage()
    {
        return "";
    }

}

public class WinPhoneTurntableDicSystem : ABS_SystemOfVectorOfLongT<WinPhoneTurntableDicItem>
{
    static WinPhoneTurntableDicSystem instance;
    public static WinPhoneTurntableDicSystem Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on the first read of Instance, without any locking.
                instance = new WinPhoneTurntableDicSystem();
            }
            return instance;
        }
    }
}
