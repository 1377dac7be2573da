/*
 * Shows the previous match's top-ten ranking and the player's own result in it. init binds the
 * child rows match_list_item_1 to match_list_item_10 to list. refresh runs on every open: it fills
 * each row from RankFrontMatchSystem by index, then refreshSelfInfo writes the player's rank,
 * reward and stage from RankMatchSystem and MatchRewardSystem. The inspector test flags rerun
 * refresh from Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_MatchFrontRank : ABS_UI
{
    #region "Field"

    public GameObject itemListNode;
    
    public List<UI_MatchFrontRankItem> list = new List<UI_MatchFrontRankItem>();

    public Text selfRank;

    public Text selfReward;

    public Text selfStage;

    public int test_selfRank_value;

    public int test_stage_value = 1001;

    public bool test_selfRank;

    public bool test_selfStage;

    public bool test_refresh;
    #endregion "Field"
    #region "Method"

    public override void init()
    {
        
        // init must run once before refresh, because refresh indexes list[0] to list[9] directly.
        for (int i = 0;i<10; i++)
        {
            UI_MatchFrontRankItem matchItem = itemListNode.transform.Find("match_list_item_" + (i+1)).GetComponent<UI_MatchFrontRankItem>();
            matchItem.init();
            list.Add(matchItem);
        }
    }

    public override void openUI()
    {
        base.openUI();
        refresh();
    }

    public override void closeUI()
    {
        base.closeUI();
    }

    public void refresh()
    {
        RankFrontMatchSystem rfms = RankFrontMatchSystem.Instance;

        ABS_RankItem rb;
        for (int i = 0; i < 10; i++)
        {
            rb = rfms.getItemOfIndex(i);
            // A row with no data at its index is hidden rather than left showing old content, so a
            // ranking with fewer than ten entries leaves the trailing rows off.
            this.list[i].gameObject.SetActive(rb != null);
            if (rb != null)
            {
                list[i].refresh(rfms.getItemOfIndex(i));
            }
        }
        refreshSelfInfo();
    }

    public void refreshSelfInfo()
    {
        Debug.LogError("执行刷新" + RankMatchSystem.Instance.frontRankIndex);
        // -1 marks no placement. Any other value is shown as the rank and used to look up that
        // rank's reward.
        if (RankMatchSystem.Instance.frontRankIndex == -1)
        {
            selfRank.text = "未上榜";
            selfReward.text = "无";
        } else
        {
            selfRank.text = 
            RankMatchSystem.Instance.frontRankIndex.ToString();
            MatchRewardItem item  = MatchRewardSystem.Instance.getRankRewardOfRankIndex(RankMatchSystem.Instance.frontRankIndex);
            if (item != null)
            {
                selfReward.text = item.getShowRewardMessage();
            } else
            {
                selfReward.text = "无";
            }
        }
        int  stage = RankMatchSystem.Instance.frontRankStage;
        // frontRankStage packs stage and sub-stage as stage*100+sub. For example, 1203 gives
        // stageSub 3 and stage2 12, shown as "12-3". Values of 100 or less show the no-stage text.
        if (stage > 100)
        {
            int stageSub = stage % 100;
            int stage2 = (stage - stageSub) / 100;
            selfStage.text = stage2 + "-" + stageSub;
        }
        else
        {
            selfStage.text = "无";
        }
    }

    public void Update()
    {
        // Each flag is cleared before refresh, so it fires once per inspector toggle.
        if (test_refresh)
        {
            test_refresh = false;
            refresh();
        }

        if (test_selfRank)
        {
            test_selfRank = false;
            refresh();
        }

        if (test_selfStage)
        {
            test_selfStage = false;
            refresh();
        }
    }

    public void btn_closeLogic()
    {
        closeUI();
    }
    #endregion "Method"
}
