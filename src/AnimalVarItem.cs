/*
 * Mutable per-animal state for one stage mode: the unlock flag, the coin purchase count and the
 * current coin price. Each item is tied to its static AnimalDictItem by animal_id through the
 * AnimalDictSystem singleton. Each coin purchase below level 30 raises the price by a configured
 * percentage, and check restores the table price whenever the purchase count is zero. The shop
 * state comes from the unlock flag and from how far this animal's level lies below the stage's
 * highest level. Below the top, the order is: too close to buy, diamond only, then coin.
 */
using UnityEngine;

[System.Serializable]
public class AnimalVarItem :ABS_SystemItemDataOfLong{
	public int animal_id;
	public string curBuyGameCoin = "100";
    //当前解锁
    private bool unlock = false;
    public int buyCount=0;

    public long getKey()
    {
        return animal_id;
    }

    public void setAnimalID(int value)
    {
        animal_id = value;
    }

    public string getMessage()
    {
        return "动物"+animal_id + "是否解锁"+unlock.ToString()+" 升级次数"+buyCount;
    }

    #region 提供给外部的使用方式
    //检查是否有必要
    public void check()
    {
        // An id missing from the table is logged, and the item keeps its current price.
        if(getDictItem() == null)
        {
            Debug.LogError("常量还不存在" + animal_id);
            return;
        }
        // Only a fresh round takes the table price, so a grown price survives repeated checks.
        if(buyCount == 0)
        {
            //动物新一轮购买才换买价
            curBuyGameCoin = getDictItem().buy_animal_coin_value;
        }
    }
#endregion

    #region  转金币
    /// <summary>
    /// 获取当前购买动物需要的货币 以货币来计算
    /// </summary>
    /// <returns></returns>
    public string getCurBuyCoinCurrency()
    {
        return curBuyGameCoin;
    }

    public string getShowCurBuyCoinCurrency()
    {
        return StringMath.getShowString(curBuyGameCoin);
    }

    public int getCurBuyDiamondCurrency()
    {
        return getDictItem().buy_animal_diamond_value;
    }
    /// <summary>
    /// 如果被购买一次 
    /// </summary>
    public void buy()
    {
        buyCount++;
        countBuyLogic();
    }

    public void buyOfCat()
    {
    }

    private void countBuyLogic()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("用游戏币购买一次"+animal_id + " 当前购买次数 "+buyCount);
        //30级之前 每次购买的时候会成长
        if (getLv()<30)
        {
            sb.append("买之前是" + curBuyGameCoin + " 乘以一个倍率"+GetUpLvPercentValue());
            //下一次的价格
            curBuyGameCoin =StringMath.Multiply(curBuyGameCoin, GetUpLvPercentValue().ToString());

                sb.append("计算第1步的值是" + curBuyGameCoin + " 再除以100的值是");

                curBuyGameCoin = StringMath.Dev100(curBuyGameCoin);
        }
        sb.append(curBuyGameCoin);

    }

    private void countBuyLogicOfCat()
    {
    }

    /// <summary>
    /// 获取上升等级的百分比值
    /// </summary>
    /// <returns></returns>
    public int GetUpLvPercentValue()
    {
        // Level 30 and up returns 100, meaning no growth. Below that, buy_coin_formula names the
        // config key to read, with 107 when the key is missing.
        if(getLv() >=30 )
        {
            return 100;
        }
        else
        return GameConfig.GetValueOfInt(getDictItem().buy_coin_formula, 107);
    }

    public static int GetUpLvPercentValueOfCatCoin()
    {
        // Turns the configured coefficient into a truncated percentage: 1.5 becomes 150, and a
        // missing key gives 0.
        return (int)(GameConfig.GetValueOfFloat("up_lv_catcoin_coefficient", 0) * 100);
    }
    #endregion

    public AnimalDictItem getDictItem()
{
	return AnimalDictSystem.Instance().getAnimalItemOfID( animal_id);
}

#region 刷新商店的各种方式


    /// <summary>
    /// 状态决定是否是灰色 并决定几号位置的显示 将详细信息给内拿到
    /// 新添加
    /// </summary>
    /// <returns>The show of column view.</returns>
    public bool isCanShowOfShop()
    {
        return isUnLock();
	}
		
	/// <summary>
	/// 根据等级检测是否可以展示
	/// </summary>
	/// <returns><c>true</c> if this instance is unlock; otherwise, <c>false</c>.</returns>
	public bool isUnLock()
	{
		return unlock;
	}
		
            /// <summary>
            /// 能够金币购买 新添加
            /// </summary>
            /// <returns></returns>
            public bool canBuyOfGoldCoin()
    {

        //1级动物直接能够购买
        if (getDictItem().lv == 1)
        {
            //yellow_001无解锁条件
            return true;
        }
        int maxLvOfGame = Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL);
        // The stage max is capped at 37 only here; the other checks use the uncapped value.
        if(maxLvOfGame > 37)   //最高按37级计算
        {
            maxLvOfGame = 37;
        }
        int diff = maxLvOfGame - getDictItem().lv;
        // A coin purchase needs a gap of at least 4 levels: with max 12, level 8 is buyable and
        // level 9 is not.
        if (diff >= 4)
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// 永远不会购买了
    /// </summary>
    /// <returns></returns>
    public bool ForeverCanNotBuy()
    {
        // Levels above 33 are never buyable, the same limit getCanBuyAnimalOfID uses.
        if (getDictItem().lv>33)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 解锁了但是不能购买
    /// </summary>
    /// <returns></returns>
    public bool isUnlockButCanNotBuy()
    {
        if (getDictItem().lv == 1)
        {
            return false;
        }
        int diff = Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL) - getDictItem().lv;
        // A gap under 2 means the animal is at or just below the top: with max 10, levels 9 and 10
        // land here.
        if(diff <2)
        {

            return true;
        }
        return false;
    }

    /// <summary>
    /// 能够用钻石购买
    /// </summary>
    /// <returns></returns>
    public bool canBuyOfDiamondCoin()
    {
        //1级动物不享受优惠
        if (getDictItem().lv == 1)
        {
            return false;
        }

        if(getDictItem().lv >33 )
        {
            return false;
        }

        int diff = Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL) - getDictItem().lv;
        
        if(diff<0)
        {
            return false;
        }

        // Diamonds cover a gap of 2 or 3: with max 10, that is levels 7 and 8.
        if(diff>=2 && diff <4)
        {
            return true;
        }
        
        return false;
    }


public void setUnlock()
{
	unlock = true;
}

public void setLock()
{
		unlock = false;	
}

	public bool isMaxLv()
	{

		return getDictItem().lv == Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL);
	}

	//data item
	public void setCopy(AnimalVarItem avi)
	{
		// Only the count and price are copied; animal_id and unlock keep their values, and getCopy
		// leaves unlock false.
		buyCount = avi.buyCount;
        curBuyGameCoin = avi.curBuyGameCoin;
	}

	public AnimalVarItem getCopy(){
		AnimalVarItem avi = new AnimalVarItem ();
		avi.buyCount = buyCount;
		avi.animal_id = animal_id;
        avi.curBuyGameCoin = curBuyGameCoin;
		return avi;
	}

	//////////////
	//是否是默认动物
		public bool isDefaultAnimal()
		{
		return getDictItem ().isDefaultAnimal ();
		}

		public int getLv()
		{
		return getDictItem ().lv;
		}


    /// <summary>
    /// 金币购买解锁的动物等级
    /// </summary>
    /// <returns></returns>
    public int getCoinBuyUnlockLv()
    {
        // Mirrors the gap of 4 in canBuyOfGoldCoin: a level 8 animal becomes coin-buyable when the
        // stage max reaches 12.
        return getDictItem().lv + 4;
    }

    /// <summary>
    /// 获取当前的商店显示状态
    /// </summary>
    /// <returns></returns>
    public ShopItemShowType getShopSta()
    {
        // The order matters: the over-33 rule beats the lock state, then come lock, the too-close
        // band and diamonds, with coin as the fallback. For max 10, an unlocked level 5 animal
        // ends as ST_CAN_BUY_CURRENCY.
        ShopItemShowType type = ShopItemShowType.ST_NULL;
        //如果重复使用 将有几个问题 1执行效率 2执行顺序
        //判断永远不能购买
        if (ForeverCanNotBuy())
        {

            if (isUnLock())
            {
                type = ShopItemShowType.ST_FOREVER_CAN_NOT_BUY_UNLOCK;  //永远不能购买 已经解锁
            }
            else
            {
                type = ShopItemShowType.ST_FOREVER_CAN_NOT_BUY_LOCK;    //永远不能购买 未解锁
            }
        }
        else
        {
            //未解锁
            if (!isCanShowOfShop())
            {
                type = ShopItemShowType.ST_CAN_NOT_BUY_LOCK;        //不能购买 针对未解锁
            }
            else if (isUnlockButCanNotBuy())
            {
                type = ShopItemShowType.ST_CAN_NOT_BUY_OF_LV;     //解锁不能购买 等级不足
            }
            else if (canBuyOfDiamondCoin())
            {
                type = ShopItemShowType.ST_CAN_BUY_DIAMOND;     //解锁能购买钻石
            }
            else
            {
                type = ShopItemShowType.ST_CAN_BUY_CURRENCY;        //解锁能购买货币
            }
        }

        return type;
    }
   
       
#endregion


}
