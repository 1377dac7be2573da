/*
 * Holds the purchase state for every animal of one stage mode. init creates one AnimalVarItem per
 * AnimalDictSystem row, so the static table must be loaded before construction. The system is
 * itself keyed by its mode inside AnimalVarManager. It unlocks animals up to the mode's highest
 * level, resets and merges purchase data, saves locally and builds the reduced list sent to the
 * server.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class AnimalVarSystem : ABS_SystemOfVectorOfLongT<AnimalVarItem>, ABS_SystemItemDataOfLong{

    /// <summary>
    /// 当前动物变量系统是默认动物系统 还是 比赛模式动物系统
    /// </summary>
    protected StageModeType smt;
    /// <summary>
    /// 拿到每个动物的编号
    /// </summary>
    public void init()
    {
        // Rows are added in table order, so index 0 is the first dictionary row.
        for (int j=0; j < AnimalDictSystem.Instance().size(); j++)
        {

            AnimalVarItem avi = new AnimalVarItem();
            avi.setAnimalID(AnimalDictSystem.Instance().getAnimalItemOfIndex(j).ani_id);
            //是否解锁 跟 买了几次 还有现在的价值
            putData(avi);
        }
    }

    /// <summary>
    /// Here smt keeps the enum default, and getKey then reports that value.
    /// </summary>
    public AnimalVarSystem()
    {
        this.SystemName = "动物变量系统";
        init();
    }

    public AnimalVarSystem(StageModeType _smt)
    {
        //默认的
        smt = _smt;
        this.SystemName = "动物变量系统" + smt;
        init();
    }

    public AnimalVarItem getAnimalOfID(int id)
    {
        return getItemOfKey(id);
    }

    public void checkDataOfGoldBuyValue()
    {
        for (int i = 0; i < size(); i++)
        {
            // Re-syncs prices only for items whose buyCount is 0.
            getItemOfIndex(i).check();
        }
    }

    /// <summary>
    /// 取当前选择的动物购买需要的金币数量
    /// </summary>
    /// <returns></returns>
    public string getCurSelectAnimalBuyGoldCoin()
    {
        return getAnimalOfID(ColumnManager.Instance().getCurSelectAnimalID()).getCurBuyCoinCurrency();
    }

    public int getCurSelectAnimalBuyGatCoin()
    {
        return getAnimalOfID(ColumnManager.Instance().getCurSelectAnimalID()).getCurBuyDiamondCurrency();
    }

    public AnimalVarItem getCurSelectAnimal()
    {
        return getAnimalOfID(ColumnManager.Instance().getCurSelectAnimalID() );

    }

    /// <summary>
    /// 取当前最高级的
    /// </summary>
    public AnimalVarItem getMaxLvAnimalVarItem()
    {
        // The stage max level is used directly as the animal id.
        return getAnimalOfID(Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL));
    }



    /// <summary>
    /// 检查解锁等级
    /// </summary>
    public void checkUnlock()
    {
        // Unlocking only ever sets the flag: animals at or below the mode's max level are
        // unlocked, and none are locked again here.
        int lv = Singleton<GameTempData>.Instance.getCurStageMaxLv(smt);
        for (int i = 0; i < size(); i++)
        {
            if (getItemOfIndex(i).getDictItem().lv <= lv)
            {
                getItemOfIndex(i).setUnlock();
            }
        }
        //第1只默认的动物
        getItemOfIndex(0).setUnlock();
    }

    public void saveData()
    {
        // Every system saves under the key "animal_var".
        GzSave.SaveDataOfJson("animal_var",  encode());
    }


    public string getEncodeOfProtocol()
    {
        AnimalVarSystem avs = new AnimalVarSystem();
        // The constructor has already run init, so clear empties the list before the filtered
        // items are added.
        avs.clear();

        Debug.LogError("产生上传服务器的信息"+ Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL));
        //合成有可能 会解 动物系统中减少动物 所以暴力办法 暂时也这么解决
        for (int i = 0; i < size(); i++)
        {
            var avi = getItemOfIndex(i);
            // Only reached animals are sent: with max level 5, levels 1 to 5 go into the payload.
            if (Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL) >= avi.getDictItem().lv)
                avs.putData(avi);
        }
        return avs.encode();
    }

    /// <summary>
    /// 拿到所有可展示的动物 不是特殊模式下的动物
    /// </summary>
    /// <returns></returns>
    public List<AnimalVarItem> getAllShowDataOfStageMode()
    {
        List<AnimalVarItem> showList = new List<AnimalVarItem>();
        //因为特殊动物都是固定顺序 显示顺序暂时用现成的方式
        for (int i = 0; i < size(); i++)
        {
            if (getItemOfIndex(i).isDefaultAnimal())
            {
                showList.Add(getItemOfIndex(i));
            }
        }

        return showList;
    }


    #region 框架接口


    public long getKey()
    {
        return (int)smt;
    }

    public string getMessage()
    {
        return getBaseMessage();
    }
    #endregion

    //拿到动物变量系统vs 其中的信息 覆盖到 
    public void writeDataOfVarSystem(AnimalVarSystem avs)
    {
        if(avs == null)
        {
            // A fresh system has buyCount 0 everywhere, so merging it resets every price to the
            // table value.
            avs = new AnimalVarSystem(smt);
        }
        //数据融合 就没有putData 这个动作
        for(int i=0; i<avs.size(); i++)
        {
            AnimalVarItem new_avi = avs.getItemOfIndex(i);
            AnimalVarItem old_avi = getItemOfKey(new_avi.getKey());
            // Ids unknown to this system are skipped, and the unlock flag is never merged.
            if (old_avi == null) continue;
            old_avi.buyCount = new_avi.buyCount;
            old_avi.curBuyGameCoin = new_avi.curBuyGameCoin;

        }
        // Runs after the merge, so items left at buyCount 0 get the table price.
        checkDataOfGoldBuyValue();
    }

    //检测动物数据
    public void checkDataOfVarSystem(AnimalVarSystem avs)
    {
        StringBuffer sb = new StringBuffer();


        sb.append("检测数据是否一致");
        sb.append("共有" + size() + "对比" + avs.size() + "样要检测");

        if(size() != avs.size())
        {
            sb.append("数据个数不一至");
        }
        else
        {
            // Items are compared by position, not by key, and differences are only logged.
            for (int i = 0; i < avs.size(); i++)
            {

                bool prepareCheckSame = true;
                var avi = avs.getItemOfIndex(i);
                var target_avi = getItemOfIndex(i);
                prepareCheckSame &= target_avi.buyCount == avi.buyCount;
                prepareCheckSame &= target_avi.curBuyGameCoin == avi.curBuyGameCoin;
                prepareCheckSame &= target_avi.getKey() == avi.getKey();
                if (prepareCheckSame == false)
                {
                    sb.append("第" + i + "项数据不一至");
                }
            }
        }
        
        Debug.LogError(sb.getMessage());
    }


    /// <summary>
    /// 拿到可购买的动物 判断 是否
    /// </summary>
    /// <param name="animal_id"></param>
    /// <returns></returns>
    public AnimalVarItem getCanBuyAnimalOfID(int animal_id)
    {
        var avi = getAnimalOfID(animal_id);
        // Returns null for an unknown id or for a level above 33.
        if (avi!=null && avi.getLv() <= 33)
        {
            return avi;
        }
        return null;
    }

    /// <summary>
    /// 清空动物购买的价格
    /// </summary>
    public void clearBuy()
    {
        //重置购买数据
        for (int i = 0; i < size(); i++)
        {
            getItemOfIndex(i).buyCount = 0;
            getItemOfIndex(i).curBuyGameCoin = getItemOfIndex(i).getDictItem().buy_animal_coin_value;

        }
        // Event 23000 is raised only after every item is reset.
        GzEventManager.Instance().triggerEvent(23000, null);
    }

}
