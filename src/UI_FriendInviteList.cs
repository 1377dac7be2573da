/*
 * A paged list of invitation log entries. init collects ten fixed rows, and openUI goes back to
 * the first page and caches the page count. refresh fills each row from the shared invitation log
 * by absolute index, then sets the arrows, the page label and the empty-state text. The arrow
 * handlers step curPage, clamp it and call refresh again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class UI_FriendInviteList : ABS_UI
{
    public int curPage = 0;

    /// <summary>
    /// Set only in openUI, so a page count that changes while the panel is open is not picked up
    /// until it opens again.
    /// </summary>
    private int maxPage = 0;

    public const int onePageCount = 10;

    public GameObject btn_frontPage;
    public GameObject btn_endPage;

    public Text txt_curPage;

    public List<UI_FriendInviteListItem> list = new List<UI_FriendInviteListItem>();

    public GameObject listNode;

    public GameObject no_invite_txt;//没有任何数据时显示的文字
    public GameObject title_txt;//标题

    public override void init()
    {
        UI_FriendInviteListItem v_item;
        for(int i=0;i<onePageCount;i++)
        {
            // Rows must be named item0 to item9 under listNode, and a missing child throws here.
            v_item = listNode.transform.Find("item" + i).GetComponent<UI_FriendInviteListItem>();
            v_item.init();
            list.Add(v_item);
        }
    }

    public override void openUI()
    {
        base.openUI();
        curPage = 0;
        maxPage = getMaxPage();
        refresh();
    }

    public void refresh()
    {
        InvitationLogSystem v_system = Singleton<GameShareRedData>.Instance.invitationLogSystem;
        int v_index;
        InvitationLogItem v_logItem;

        for(int i=0;i<onePageCount;i++)
        {
            // Absolute log index: page 2, row 3 gives 2 * 10 + 3 = 23. A row whose lookup returns
            // null hides itself.
            v_index = curPage * onePageCount + i;
            v_logItem = v_system.getItemOfIndex(v_index);
            list[i].refresh(v_index, v_logItem);
        }

        //处理箭头按钮
        btn_frontPage.SetActive(curPage > 0);
        // With three pages, the next arrow shows on pages 0 and 1 only. With zero pages both
        // arrows are hidden.
        btn_endPage.SetActive(curPage < maxPage-1);

        if(maxPage > 1)
        {
            // The label shows only when there is more than one page, e.g. "2/3" on the second of
            // three.
            txt_curPage.text = ((curPage + 1).ToString() + "/" + maxPage.ToString());
        }
        else
        {
            txt_curPage.text = "";
        }

        // A page count of zero counts as no invitations and swaps the title for the empty-state
        // text.
        if(maxPage>0)
        {
            no_invite_txt.SetActive(false);
            title_txt.SetActive(true);
        }
        else
        {
            no_invite_txt.SetActive(true);
            title_txt.SetActive(false);
        }
    }

    public void btnFrontLogic()
    {
        curPage--;

        if(curPage < 0)
        {
            curPage = 0;
        }

        refresh();
    }

    public void btnNextLogic()
    {
        curPage++;

        if(curPage >= maxPage)
        {
            curPage = maxPage - 1;
        }

        refresh();
    }

    public int getMaxPage()
    {
        return Singleton<GameShareRedData>.Instance.invitationLogSystem.getPageSize();
    }

    public void btn_close()
    {
        closeUI();
    }
}
