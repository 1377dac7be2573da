/*
 * Shows a paged leaderboard of five rows per page, drawn from RankComboSystem in default mode and
 * RankMatchSystem otherwise, according to rank_type. openUI recomputes the page count from that
 * system's size and resets to page 1. refresh assigns each row its 1-based rank and lets the row
 * pull its own data, then the player's own line is filled. setRankType must be called before
 * openUI for the right source to be used.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Rank : ABS_UI
{
    #region "Field"
    public StageModeType rank_type;

    public GameObject itemNode;

    public List<UI_RankItem> uiList = new List<UI_RankItem>();

    public Text txt_self_rank;

    public Text txt_self_lv;

    public Text txt_self_animal;

    public GameObject btn_FrontPage;

    public GameObject btn_NextPage;

    public Text txt_curPage;

    public int curPage = 1;

    public int maxPage = 1;
    #endregion "Field"
    #region "Method"	

    public override void init()
    {
        // index records the row's position on the page. UI_RankItem uses it to decide which rows
        // may need their top-three background reset.
        for (int i = 0; i < 5; i++)
        {
            UI_RankItem item = itemNode.transform.Find("rank_list_item_" + (i + 1)).GetComponent<UI_RankItem>();
            item.init();
            this.uiList.Add(item);
            item.index = i;
        }
    }

    public void setRankType(StageModeType smt)
    {
        rank_type = smt;
    }

    public override void openUI()
    {
        base.openUI();
        checkData();
        curPage = 1;
        refresh();
        refreshSelf();
        UIManager.ShowSubUI();
    }

    public override void closeUI()
    {
        base.closeUI();
        UIManager.HideSubUI();
    }

    /// <summary>
    /// 刷新方法
    /// </summary>
    public void refresh()
    {
        // The 5 matches the five rows built in init. For example, page 2 gives startIndex 5 and
        // ranks 6 to 10.
        int startIndex = curPage * uiList.Count - 5;
        for (int i = 0; i < uiList.Count; i++)
        {
            uiList[i].rank_index = startIndex + i + 1;
            if (rank_type == StageModeType.SMT_DEFAULT)
            {
                uiList[i].refreshOfDefault();
            } else
            {
                uiList[i].refreshOfMatch();
            }
        }
        refreshPage();
    }

    public void refreshPage()
    {
        this.txt_curPage.text = curPage + "/" + maxPage;
        // With a single page, both buttons are hidden.
        this.btn_FrontPage.SetActive(!(curPage == 1));
        this.btn_NextPage.SetActive(!(curPage == maxPage));
    }

    public void frontPage()
    {
        // A request past the first or last page still redraws the current page.
        if (curPage > 1)
        {
            curPage--;
        }
        refresh();
    }

    public void nextPage()
    {
        if (curPage < maxPage)
        {
            curPage++;
        }
        refresh();
    }

    public void checkData()
    {
        int maxData;
        if (rank_type == StageModeType.SMT_DEFAULT)
        {
            maxData = RankComboSystem.Instance.size();
        }
        else
        {
            maxData = RankMatchSystem.Instance.size();
        }
        // Uses ceiling division: 12 entries give 12/5 = 2, plus 1 for the remainder, so 3 pages.
        // An empty ranking gives 0, which is raised to 1 so page 1 still exists.
        this.maxPage = maxData / uiList.Count;
        if (maxData % uiList.Count != 0)
        {
            maxPage++;
        }
        if (maxPage < 1)
        {
            maxPage = 1;
        }
    }

    public void refreshSelf()
    {
        AnimalDictItem item;
        if (rank_type == StageModeType.SMT_DEFAULT)
        {
            // Falls back to animal ID 1 when the lookup for the ranking animal returns null.
            item = AnimalDictSystem.Instance().getAnimalItemOfID(Singleton<GameTempData>.Instance.getDefaultStageTempItem().getShowRankAnimal());
            if (item == null)
            {
                item = AnimalDictSystem.Instance().getAnimalItemOfID(1);
            }
            txt_self_lv.text = "Lv." + item.lv;
            txt_self_animal.text = item.ani_name;
        } else
        {
            item = AnimalDictSystem.Instance().getAnimalItemOfID(Singleton<GameTempData>.Instance.getDefaultStageTempItem().getShowRankAnimal());
            if (item == null)
            {
                item = AnimalDictSystem.Instance().getAnimalItemOfID(1);
            }
            // Match mode shows the current stage of the current stage mode instead of a level. The
            // animal name is blanked while stageID is below 1.
            StageTempData std = StageTempSystem.Instance().getCurStageMode();
            int stageID = std.curStageID;
            int stageSubID = std.curStageSubID;
            txt_self_lv.text = "关卡 " + stageID + " - " + stageSubID;
            if (stageID < 1)
            {
                txt_self_animal.text = "";
            } else
            { 
                txt_self_animal.text = item.ani_name;
            }
        }
    }

    public void btn_share()
    {
        UIManager.Instance.openUI(UIManager.Instance.uiShareFriend);
    }
    #endregion "Method"
}
