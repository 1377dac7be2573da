/*
 * Runs the research shop with its coin and battle tabs. lookVideo picks a random upgradeable buff
 * and shows a reward ad carrying it. adReward then raises that buff's level for research or
 * research-coin ads. The RESEARCH_SHOP_REFRESH event redraws all items or a single one, and tab
 * changes redraw every item for the current table_type.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ResearchShop : ABS_UI, GzEventInterface, ABS_AD_UI
{
    #region "Field"
    private GzEventSystem eventSystem = new GzEventSystem();
    public UI_ResearchShopItem[] uiItemList;
    public BuffType adBuffType = BuffType.BT_NULL;
    public Text lookVideoNumTx;

    public static string[] researNameStrList= new string[]{"攻击训练","身体训练","减伤强化","暴击强化","幸运合体","勤俭节约","离线增益","提高产能"};

    //0金币类，1战斗类
    public int table_type = TT_COIN;
    public GameObject go_table_coin;

    public GameObject go_table_battle;

    public const int TT_ALL = -1;

    public const int TT_COIN = 0;
    public const int TT_BATTLE = 1;
    #endregion "Field"
    #region "Method"	

    public override void init()
    {
        eventSystem.addEvent(GzEventKey.RESEARCH_SHOP_REFRESH, this);
    }

    public void refreshAllInfo()
    {
        int listCount = uiItemList.Length;
        for (int i = 0; i < listCount; i++)
        {
            uiItemList[i].initInfo(table_type);
        }
        refreshADCount();
    }

    public void refreshInfoOfIndex(int index)
    {
        // Single-item refreshes pass TT_ALL rather than the current table_type.
        uiItemList[index].initInfo(TT_ALL);
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        // A null parameter means recheck every value and redraw all items. Otherwise the same
        // integer is used both as the BuffType to recheck and as the uiItemList index, so the
        // array order must follow BuffType numbering.
        if (key == GzEventKey.RESEARCH_SHOP_REFRESH)
        {
            if (eventParam == null)
            {
                Singleton<BattleResearchVarData>.Instance.checkValue();
                refreshAllInfo();
            } else
            {
                Singleton<BattleResearchVarData>.Instance.checkValueOfBuffType(eventParam.getParamOfInt());
                refreshInfoOfIndex(eventParam.getParamOfInt());
            }
        }
    }

    public override void openUI()
    {
        // Each open resets to the coin tab, which redraws every item and the ad count.
        base.openUI();
        UIManager.ShowSubUI();
        setTableType(TT_COIN);
    }

    public override void closeUI()
    {
        base.closeUI();
        UIManager.HideSubUI();
    }

    public void lookVideo()
    {
        // Returns when the CT_AD_UP_RESEARCH count has reached the cap of 5 in GameCountData, or
        // when no buff can be raised. The ad is shown only if one is ready, and the upgrade
        // happens later in adReward.
        if (Singleton<GameCountData>.Instance.isMax(CountType.CT_AD_UP_RESEARCH, 5))
        {
            UI_Tips.ShowTips("已超当日最大次数");
            return;
        }
        BuffType bt = Singleton<BattleResearchVarData>.Instance.getRandomCanUp();
        if (bt == BuffType.BT_NULL)
        {
            UI_Tips.ShowTips("都升满了");
            return;
        }
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta))
        {
            GameAD.ShowRewardAD(AD_Param.GetResearch(bt), false, false);
        }
        Debug.LogError("观看升级研究所视频！");
    }

    public void refreshADCount()
    {
        // The count shown comes from BattleResearchVarData and is displayed against the same cap
        // of 5.
        this.lookVideoNumTx.text = Singleton<BattleResearchVarData>.Instance.getLookVideoNum() + "/5";
    }

    public void randomUp(int paramType)
    {
        // upLv runs before getTipsContent, so the tip shows the new level. Only this ad path adds
        // to the CT_AD_UP_RESEARCH count.
        Singleton<BattleResearchVarData>.Instance.upLv((BuffType)paramType);
        Debug.Log("这里接看广告");
        Singleton<GameCountData>.Instance.addCount(CountType.CT_AD_UP_RESEARCH);
        refreshADCount();
        UI_Tips.ShowTips(getTipsContent((BuffType)paramType));
    }

    public void adCoinOver(int paramType)
    {
        BuffType bt = (BuffType)paramType;
        Singleton<BattleResearchVarData>.Instance.upLv((BuffType)paramType);
        Debug.Log("看广告升级" + bt.ToString());
        UI_Tips.ShowTips(getTipsContent((BuffType)paramType));
    }

    public string getTipsContent(BuffType param)
    {
        string name = BattleResearchDictItem.GetBuffName(param);
        int lv =  Singleton<BattleResearchVarData>.Instance.varLv[(int)param];
        return name + " 提升至lv." + lv + "级";
    }

    public void adReward(AD_Param param)
    {
        switch(param.ad_show_type)
        {
            case AD_ShowType.AD_T_RESEARCH:
                randomUp(param.param);
                break;
            case AD_ShowType.AD_T_RESEARCH_COIN:
                adCoinOver(param.param);
                break;
        }
    }

    public void adOver()
    {
        
    }

    public void  setTableType(int st)
    {
        table_type = st;
        refreshTable();
    }

    public void changeTableType()
    {
        // Toggles between 0 and 1. From TT_ALL (-1) it gives 0, the coin tab.
        table_type = (table_type + 1)%2;
        refreshTable();
    }

    public void refreshTable()
    {
        go_table_battle.SetActive(table_type == TT_BATTLE);
        go_table_coin.SetActive(table_type == TT_COIN);
        refreshAllInfo();
    }
    #endregion "Method"
}
