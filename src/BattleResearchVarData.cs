/*
 * Tracks the player's research level for each BuffType in varLv and caches the matching config
 * value in varValue, both indexed by the enum's int value. Every level change must be followed by
 * checkValueOfBuffType or checkValue, so that varValue reads the dictionary row for the new level.
 * upLv checks limits through canUpLv, updates the cache, sets needChange, and then notifies the
 * event system, the server and the task logic. getBattleBuffSystem turns the current values into
 * battle buffs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleResearchVarData : Singleton<BattleResearchVarData>
{
    public int[] varLv = new int[(int)BuffType.BT_MAX];
    public int[] varValue = new int[(int)BuffType.BT_MAX];
    public const int MAX_AD_UP_COUNT = 5;

    /// <summary>
    /// Set by a successful upLv and reset only by clearNeedChange. Readers can use it to tell
    /// whether research changed since they last cleared it.
    /// </summary>
    public bool needChange;

    public void setLv(BuffType bt, int lv)
    {
        varLv[(int)bt] = lv;
        checkValueOfBuffType((int)bt);
    }

    public int getLv(BuffType bt)
    {
        return varLv[(int)bt];
    }

    /// <summary>
    /// Each buff type i reads column i of the dictionary row for its own level, so different types
    /// can sit at different levels.
    /// </summary>
    public void checkValue()
    {
        for (int i = 0; i < varLv.Length; i++)
        {
            int lv = varLv[i];
            BattleResearchDictItem item = BattleResearchDictSystem.Instance().getItemOfKey(lv);
            varValue[i] = item.propertyValue[i];
        }
    }


    public void checkValueOfBuffType(int bt)
    {
        int lv = varLv[bt];
        BattleResearchDictItem item = BattleResearchDictSystem.Instance().getItemOfKey(lv);
        varValue[bt] = item.propertyValue[bt];
    }

    public int getCurLvPropertyValue(BuffType bt)
    {
        int i = varValue[(int)bt];
        return i;
    }

    /// <summary>
    /// Both the max-level check and the stage gate of the next level must pass. Because &amp;&amp;
    /// short-circuits, getNextDictItem is skipped at the last level, so no row above the top level
    /// is looked up.
    /// </summary>
    public bool canUpLv(BuffType bt)
    {
        bool r = varLv[(int)bt]<
                        BattleResearchDictSystem.Instance().getLastItem().lv &&
                Singleton<BattleResearchVarData>.Instance.getNextDictItem(bt).canUp();
        return r;
    }

    public void upLv(BuffType bt)
    {
            // Level, cache and needChange change only when canUpLv allows it. The event 60002, the
            // server sync and the task trigger below run on every call.
            if (canUpLv(bt))
            {
                varLv[(int)bt]++;
                checkValueOfBuffType((int)bt);
                needChange = true;
            }


        GzEventManager.Instance().triggerEvent(60002, null);
        SendProtocolLogic.SendProtocol_SetResearchData(bt);
        Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_RESEARCH);
    }




    public BattleResearchDictItem getNextDictItem(BuffType bt)
    {
        return BattleResearchDictSystem.Instance().getItemOfKey(getLv(bt) + 1);
    }

    public BattleResearchDictItem getDictItem(BuffType bt)
    {
        return BattleResearchDictSystem.Instance().getItemOfKey(getLv(bt));
    }

    public int allBuffSize()
    {
        return varLv.Length;
    }

    public string getBuffVarMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("显示BUFF当前数值" + allBuffSize());
        for (int i = 0; i < allBuffSize(); i++)
        {
            BuffType bt = (BuffType)i;
            sb.append("第" + i + "个BUFF是" + bt.ToString() + " 当前等级 " + getLv(bt) + " 增加" + getDictItem(bt).getMessageOfShow() + "%");
        }
        return sb.getMessage();
    }

    public int getRecommendLv()
    {
        return 10;
    }

    public int getLookVideoNum()
    {
        return Singleton<GameCountData>.Instance.getCount(CountType.CT_AD_UP_RESEARCH, 0);
    }


    /// <summary>
    /// Only the first four buff types, values 0 to 3, are considered. Of those, only types with a
    /// level above 0 become buffs.
    /// </summary>
    public BattleBuffSystem getBattleBuffSystem()
    {
        BattleBuffSystem system = new BattleBuffSystem();
        for(int i = 0 ; i < 4; i++)
        {
            BuffType bt = (BuffType)i;
            if (varLv[i]>0)
            {
                BattleBuffItem bbi = new BattleBuffItem();
                bbi.buffType = bt;
                bbi.value = getCurLvPropertyValue(bt);
                system.putData(bbi);
            }
        }
        return system;
    }

    public void clearNeedChange()
    {
        needChange = false;
    }


    /// <param name="lv">-1代表满,其他输入多少就是啥，就是多少</param>
    public void reSetlv(int lv)
    {
        // The last level is read once before the loop. A value of -1 uses that level for every
        // type, and any other value is written as given. Each type's cache entry is refreshed
        // right after its level is written.
        int lastLv = BattleResearchDictSystem.Instance().getLastItem().lv;
        for (int i = 0; i < varLv.Length;i++)
        {
            if (lv == -1)
            {
                varLv[i] = lastLv;
            }
            else
            {
                varLv[i] = lv;
            }

            checkValueOfBuffType(i);
        }
    }


    /// <summary>
    /// Collects the types that canUpLv allows and that sit below getMaxLv, then picks one through
    /// GzUnityTools.RandomValue. Returns BT_NULL when no type qualifies. The trace is written with
    /// Debug.LogError.
    /// </summary>
    public BuffType getRandomCanUp()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获得随机研究项");
        BuffType bt = BuffType.BT_NULL;

        List<BuffType> list = new List<BuffType>();
        int maxLv = getMaxLv();
        for (int i = 0; i < varLv.Length; i++)
        {
            sb.append("第" + i + "项" + ((BuffType)i).ToString());
            if (canUpLv((BuffType)i))
            {
                if (varLv[i] < maxLv)
                {
                    list.Add((BuffType)i);
                    sb.append("可升级");
                }
                else
                {
                    sb.append("超过最大级");
                }
            }
            else
            {
                sb.append("不可升级,比如满了,或是关卡未到");
            }
        }
        if (list.Count > 0)
        {
            bt = list[GzUnityTools.RandomValue(list.Count)];
            sb.append("可升级,随机");
        }
        else
        {
            bt = BuffType.BT_NULL;
            sb.append("不可升级");
        }
        sb.append("最终升级项为" + bt.ToString());
        Debug.LogError(sb.getMessage());
        return bt;
    }


    public int getMaxLv()
    {
        int maxLv = BattleResearchDictSystem.Instance().getLastItem().lv;
        return maxLv;
    }
}
