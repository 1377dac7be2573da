/*
 * Per-mode state for one StageModeType: the highest level reached, offline time and the animal
 * level preselected for buying. getKey returns the mode's int so GameTempData can find the item by
 * mode. getMaxLvOf37 caps cur_stage_max_lv at 37, and getCanBuyMaxLv and both selection methods
 * build on that capped value. setMaxLv also locks or unlocks entries in the mode's AnimalVarSystem
 * up to the new level.
 */
using UnityEngine;
/// <summary>
/// 程序临时数据——不同模式存储内容
/// </summary>
public class GameTempItem : ABS_SystemItemDataOfLong
{
    /// <summary>
    /// 不同的模式 场景，
    /// </summary>
    public StageModeType smt;
    /// <summary>
    /// Stays -1 until setMaxLv runs; getMaxLvOf37 passes -1 through, so both selection methods then
    /// choose 1.
    /// </summary>
    public int cur_stage_max_lv = -1;
    public int offLineTime = 0;

    public int curSelectBuyAnimalID = 1;
    public GameTempItem(StageModeType _smt)
    {
        smt = _smt;
    }

    public long getKey()
    {
        return (int)smt;
    }

    public string getMessage()
    {
        return LitJson.JsonMapper.ToJson(this);
    }


    public void checkCurSelectBuyAnimalIDOfMaxLv()
    {
        // Example: capped max 20 selects 16 (20 - 4); any capped max below 6 selects 1.
        if(getMaxLvOf37() >= 6)
        {
            int lv = getCanBuyMaxLv();
            curSelectBuyAnimalID = lv;

        }
        else
        {
            curSelectBuyAnimalID = 1;
        }

    }


    /// <summary>
    /// 计算默认选择的 动物ID
    /// 如果数字小于accessValue 那么 +1 否则 -1
    /// 如果在保护次数内，那么 -1
    /// 
    /// 假设最大级别 12级，开格子13
    /// 12 可以60 默认
    /// 
    /// 使用逆向遍历查找
    /// 
    /// </summary>
    public void checkCurSelectBuyAnimalIDOfQuickBuy()
    {
      

        StringBuffer sb = new StringBuffer();

        sb.append("计算用哪个买最划算");


        int maxLv = getMaxLvOf37();
        // maxLv is already capped at 37, so this branch covers 34 to 37 and the else branch covers
        // 6 to 33.
        if(maxLv >= 34 )
        {
            curSelectBuyAnimalID = 30;
            sb.append("当前大于等于34级 强制用30级买");
        }
        else if(maxLv < 6 )
        {
            curSelectBuyAnimalID = 1;
            sb.append("当前小于6级,强制用1级买");
        }
        else
        {
            // Example: maxLv 20 gives candidates 16 down to 11; maxLv 7 gives 3 down to 1 after
            // the floor.
            int curMaxLv = maxLv - 4;//当前最大级
            int canCheckLvMin = curMaxLv - 5;  //最小可选择级
            if (canCheckLvMin < 1)
            {
                canCheckLvMin = 1;
            }
            sb.append("当前等级在 6-29级之间,可选范围是 " + canCheckLvMin + " 到 " + curMaxLv);
            //最好的购买对象等级
            int bestLv = curMaxLv;
            int bestBuyCount;

            AnimalVarSystem avs = AnimalVarManager.Instance().getAniamlVarSystem(smt);
            AnimalVarItem avi;
            avi = avs.getItemOfKey(bestLv);
            bestBuyCount = avi.buyCount;
            //在可选范围内循环
            int i = curMaxLv;
            int tempCount = 0;
            int tempLv = 0;
            int bestBuyCountTemp = bestBuyCount;
            sb.append("默认可买的最优是"+ bestLv +" 购买次数为 " + bestBuyCount);
            // The literal 10 equals GameConstant.ANIMAL_BUY_PROTECTED_COUNT; at 10 or fewer buys
            // the top candidate is kept without scanning.
            if (bestBuyCount > 10)
            {
                sb.append("超过保护次数");
                while (true)
                {
                    i--;
                    // The scan ends once it passes canCheckLvMin; no level outside the window is
                    // considered.
                    if (i < canCheckLvMin)
                    {
                        sb.append("现在的等级是 " + i + "没有可比较的, 退出");
                        break;
                    }
                    avi = avs.getItemOfKey(i);
                    tempCount = avi.buyCount;
                    tempLv = i;
                    // A lower level wins only if its count is below half the threshold. The
                    // threshold halves on every miss and drops to the winner's count on every hit.
                    // Trace with counts 16:40, 15:25, 14:8, 13:5, 12:1, 11:0: 25<20 misses
                    // (threshold 20), 8<10 wins (best 14, threshold 8), 5<4 misses (threshold 4),
                    // 1<2 wins (best 12, threshold 1), 0<0 misses, so 12 is chosen.
                    sb.append("当前进行比较的等级是" + tempLv + " 购买次数是 " + tempCount);
                    //如果 当前次数小于 最好的次数的一半
                    if(tempCount < ( bestBuyCountTemp / 2 ) ) 
                    {
                        sb.append("好于当前最优" + bestLv + " 级的 " + bestBuyCountTemp + " 更新值 " + tempCount);
                        bestLv = tempLv;
                        bestBuyCountTemp = tempCount;

                    }
                    else
                    {
                        sb.append(" 没有好于当前临时值 " + bestBuyCountTemp + "的一半");
                        bestBuyCountTemp = bestBuyCountTemp / 2;
                        sb.append(" ,将临时值 再除以2 " + bestBuyCountTemp);
                    }
                    
                }
                curSelectBuyAnimalID = bestLv;
            }
            else
            {
                curSelectBuyAnimalID = bestLv;
                sb.append("购买次数小于保护次数 直接用当前的");
            }
        }
        sb.append("最终选用" + curSelectBuyAnimalID);

        Debug.LogError(sb.getMessage());


        
    }
    



    /// <summary>
    /// 设置当前股数级别
    /// </summary>
    /// <param name="tempLv"></param>
    
    public void setMaxLv(int tempLv)
    {
        // An unchanged level returns early and skips the lock pass.
        if(cur_stage_max_lv  == tempLv)
        {
            return;
        }

        cur_stage_max_lv = tempLv;

        AnimalVarSystem avs = AnimalVarManager.Instance().getAniamlVarSystem(smt);
        //解锁合成表动物
        {
            AnimalVarItem temp;
            // Only indexes 1 to the new max are visited. Each visited item is unlocked if its own
            // level is at most the max and locked otherwise; items past that index are not
            // visited.
            for (int i = 1; i <= cur_stage_max_lv; ++i)
            {
                temp = avs.getItemOfIndex(i);
                if (temp.getLv() <= cur_stage_max_lv)
                {
                    temp.setUnlock();
                }
                else
                {
                    temp.setLock();
                }
            }
        }
    }

    /// <summary>
    /// 获取可以购买的最大级别
    /// </summary>
    /// <returns></returns>
    public int getCanBuyMaxLv()
    {
        // Example: capped max 3 gives -1, which is raised to 1; a stored 40 is capped at 37 and
        // gives 33.
        int canBuyMaxLv = getMaxLvOf37() - 4;
        if(canBuyMaxLv < 1)
        {
            canBuyMaxLv = 1;
        }
        return canBuyMaxLv;
    }


    /// <summary>
    /// 获取通关活跃等级最大级别
    /// 如果当前小于38，返回当前，如果大于 返回37
    /// </summary>
    /// <returns></returns>
    public int getMaxLvOf37()
    {


        // Levels above 37 read as 37; lower values, including the initial -1, pass through
        // unchanged.
        if( cur_stage_max_lv > GameConstant.MAX_LV_OF_DEFAULT_37 )
        {
            return GameConstant.MAX_LV_OF_DEFAULT_37;
        }
        return cur_stage_max_lv;

    }


    /// <summary>
    /// 获取当前将要购买的动物等级（数据计算出来的）
    /// </summary>
    /// <returns></returns>
    public int getCurSelectBuyAnimalID()
    {

        // Returns the level from GameTempData.bestShopBuyData, not the curSelectBuyAnimalID field.
        return Singleton<GameTempData>.Instance.bestShopBuyData.getBestLv();
        
    }
    public void clearOffLineTime()
    {
        offLineTime = 0;
    }

    

    /// <summary>
    /// 获取当前排行榜级别
    /// 如果  当前通过级别 < 38 ，就是通过级别 ，否则取 当前格子最大级别，而且此级别不能小于37级
    /// </summary>
    /// <returns></returns>
    public int getShowRankAnimal()
    {
        // Reads the default-mode item rather than this instance, so every mode's item reports the
        // same rank level.
        int cur = Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv;

        if(cur < GameConstant.MAX_LV_OF_DEFAULT_38)
        {
            return cur;
        }
        // From level 38 on, the highest role id in the default-stage columns is used instead,
        // raised to at least 37.
        cur = ColumnManager.Instance().getDefaultStageColumnSystem().getMaxLvRoleID();
        if(cur < GameConstant.MAX_LV_OF_DEFAULT_37)
        {
            cur = GameConstant.MAX_LV_OF_DEFAULT_37;
        }
        return cur;
    }

}
