/*
 * Inspector-driven test harness for ShopVarData: ticking a bool in the Inspector runs one action
 * on the next frame and clears the bool, and twice a second the lists shown in the Inspector are
 * refilled from the data.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestShopVar : MonoBehaviour
{
    public bool newCreate;

    public bool checkOrder;

    public List<ShopVarItem> all;

    public List<ShopVarItem> allOrder;

    public bool buyBest;

    public List<bool> buyList;

    public float time;

    public bool updateToGameData;

    public ShopVarData allData = new ShopVarData();

    public int maxLv = 5;

    public int allCount = 5;

    public int best_lv = -1;

    private void Start()
    {
    }

    private void Update()
    {
        if (this.newCreate)
        {
            this.newCreate = false;
            this.newCreateLogic();
        }
        if (this.checkOrder)
        {
            this.checkOrder = false;
            this.checkOrderLogic();
        }
        if (this.buyBest)
        {
            this.buyBest = false;
            this.allData.buyBest();
            this.checkOrderLogic();
        }
        // Each ticked entry buys the offer at that index and then reranks.
        for (int i = 0; i < this.buyList.Count; i++)
        {
            if (this.buyList[i])
            {
                this.buyList[i] = false;
                this.allData.buy(i);
                this.checkOrderLogic();
            }
        }
        this.time += Time.deltaTime;
        // refresh reads getBestLv, so checkOrder must have run before the first refresh.
        if ((double)this.time > 0.5)
        {
            this.refresh();
            this.time = 0f;
        }
        if (this.updateToGameData)
        {
            this.updateToGameData = false;
            // Replaces the fake data with real offers from the current stage.
            this.allData.createDataOfCurStageAni();
        }
    }

    /// <summary>
    /// Fake prices are 100 + 20 × level, so maxLv 5 gives 200, 180, 160, 140, 120; levels at or
    /// below 0 are skipped, which keeps buyList aligned with the stored items.
    /// </summary>
    public void newCreateLogic()
    {
        this.allData.clear();
        this.buyList = new List<bool>();
        for (int i = 0; i < this.allCount; i++)
        {
            ShopVarItem shopVarItem = new ShopVarItem();
            shopVarItem.lv = this.maxLv - i;
            shopVarItem.value = (100 + shopVarItem.lv * 20).ToString();
            shopVarItem.setIndex(i);
            if (shopVarItem.lv > 0)
            {
                this.allData.putData(shopVarItem);
                this.buyList.Add(false);
            }
        }
    }

    public void checkOrderLogic()
    {
        this.allData.checkOrder();
    }

    public void refresh()
    {
        this.all.Clear();
        for (int i = 0; i < this.allData.size(); i++)
        {
            this.all.Add(this.allData.getItemOfIndex(i));
        }
        this.allOrder = this.allData.getAllDataOfOrderBy();
        this.best_lv = this.allData.getBestLv();
    }
}
