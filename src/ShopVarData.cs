/*
 * Keeps up to five shop offers for the highest buyable animal levels and picks the best value.
 * Each offer's price is weighted by 2 to the power of its index, and checkOrder records the
 * cheapest weighted one in bestItem, which getBestLv reads.
 */
using UnityEngine;

public class ShopVarData : ABS_SystemOfVectorOfLongT<ShopVarItem>
{
    public ShopVarItem bestItem;

    /// <summary>
    /// Item 0 is the baseline at weight 1; each later item's price times its weight replaces the
    /// running best only when strictly smaller. Example: 200 at index 0 and 90 at index 1 compare
    /// 200 with 180, so index 1 wins.
    /// </summary>
    public void checkOrder()
    {
        ShopVarItem itemOfIndex = this.getItemOfIndex(0);
        string bestValue = itemOfIndex.value;
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("计算最优项");
        stringBuffer.append("共有" + this.size() + "个值");
        stringBuffer.append("以最大等级的值 为基数" + bestValue);
        itemOfIndex.setMultip(1f);
        stringBuffer.append("第" + 0 + "个的值是" + bestValue + "相当于最大值的100%");
        this.bestItem = itemOfIndex;
        for (int i = 1; i < this.size(); i++)
        {
            ShopVarItem item = this.getItemOfIndex(i);
            string weightedValue = StringMath.Multiply(item.value, item.default_mutip_value.ToString());
            stringBuffer.append("第" + i + "个的值是" + item.value + "应该乘以" + item.default_mutip_value + "值为" + weightedValue + "进行比较");
            if (StringMath.isBigger(bestValue, weightedValue))
            {
                bestValue = weightedValue;
                this.bestItem = item;
                stringBuffer.append("新的为最优" + item.lv);
            }
        }
    }

    public string getMessage()
    {
        return this.getBaseMessage();
    }

    public void buyBest()
    {
        Debug.LogError("买最优的");
        ShopVarItem shopVarItem = this.getAllDataOfOrderBy()[0];
        // Raises the price by 17%, truncating: 100 becomes 117.
        shopVarItem.value = (System.Numerics.BigInteger.Parse(shopVarItem.value) * 117 / 100).ToString();
    }

    public void buy(int index)
    {
        Debug.LogError("买第" + index + "个");
        ShopVarItem itemOfIndex = this.getItemOfIndex(index);
        itemOfIndex.value = (System.Numerics.BigInteger.Parse(itemOfIndex.value) * 117 / 100).ToString();
    }

    /// <summary>
    /// Builds offers from getCanBuyMaxLv downward and stops at level 0; a max of 3 gives levels 3,
    /// 2, 1 with weights 1, 2, 4. Prices come from each animal's current coin price, then the best
    /// is recomputed.
    /// </summary>
    public void createDataOfCurStageAni()
    {
        this.clear();
        int canBuyMaxLv = Singleton<GameTempData>.Instance.getCurStageTempItem().getCanBuyMaxLv();
        for (int i = 0; i < 5; i++)
        {
            ShopVarItem shopVarItem = new ShopVarItem();
            shopVarItem.lv = canBuyMaxLv - i;
            if (shopVarItem.lv <= 0)
            {
                break;
            }
            shopVarItem.value = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAnimalOfID(shopVarItem.lv).getCurBuyCoinCurrency();
            shopVarItem.setIndex(i);
            this.putData(shopVarItem);
        }
        this.checkOrder();
    }

    /// <summary>
    /// Refreshes prices in place; bestItem is not recomputed until checkOrder runs.
    /// </summary>
    public void updateDataOfBuy()
    {
        for (int i = 0; i < this.size(); i++)
        {
            ShopVarItem itemOfIndex = this.getItemOfIndex(i);
            itemOfIndex.value = AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAnimalOfID(itemOfIndex.lv).getCurBuyCoinCurrency();
        }
    }

    public int getBestLv()
    {
        return this.bestItem.lv;
    }
}
