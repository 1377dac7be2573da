/*
 * Pages the invitation log ten rows at a time. init binds the pooled rows item0 to item9 under
 * listNode and stacks them list_spead apart. openUI resets to the first page and caches the page
 * count before calling refresh, which fills the rows, page buttons and totals from the shared log
 * system.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Invitation_Log : ABS_UI
{
	public int list_spead = -35;
	public GameObject listNode;
	public List<UI_Invitation_Item> list = new  List<UI_Invitation_Item>();
	public Text txt_curPage;
	public int curPage = 0;
	public GameObject btn_frontPage;
	public GameObject btn_endPage;
	public const int onePageCount = 10;
	public GameObject txt_noInvitation;
	private int maxPage;
	public Text txt_all_count;
	public Text txt_all_effective_count;
	public override void init()
	{
		list.Clear();
		for(int i=0;i<onePageCount;i++)
		{
			var tempItem = listNode.transform.Find("item"+i).GetComponent<UI_Invitation_Item>();
			tempItem.init();
			// Row i sits at y = list_spead * i, so with -35, row 3 lands at -105.
			tempItem.transform.localPosition = new Vector3(0,list_spead*i);
			list.Add(tempItem);
		}
	}

	public void refresh()
	{
		InvitationLogItem tempItem;
		var logSystem = Singleton<GameShareRedData>.Instance.invitationLogSystem;
		for(int i=0;i<onePageCount;i++)
		{
			// This is the absolute log index: on the third page (curPage 2), row 4 reads entry 24
			// and shows it as 25.
			int index = onePageCount * curPage + i;
			tempItem = logSystem.getItemOfIndex(index);

			list[i].refresh(index+1,tempItem);

		}
		btn_frontPage.SetActive(curPage>0);
		btn_endPage.SetActive(curPage<maxPage-1);

		// The page label is 1-based and shows a total of at least 1, so an empty log reads 1/1.
		txt_curPage.text = (curPage+1).ToString() +"/"+Mathf.Max(maxPage,1);

		if(maxPage > 0)
		{
			txt_noInvitation.SetActive(false);
		}
		else
		{
			txt_noInvitation.SetActive(true);
		}

		txt_all_count.text = logSystem.size().ToString();
		txt_all_effective_count.text = logSystem.getAllEffectiveInvitationCount().ToString();
	}

	public int getMaxPage()
	{
		return Singleton<GameShareRedData>.Instance.invitationLogSystem.getPageSize();
	}

	public void btnFrontLogic()
	{
		curPage -=1;

		if(curPage < 0)
		{
			curPage = 0;
		}

		refresh();
	}

	public void btnNextLogic()
	{
		curPage += 1;

		if(curPage >= maxPage)
		{
			curPage = maxPage-1;
		}

		refresh();
	}

	public override void openUI()
	{
		base.openUI();
		curPage = 0;
		// maxPage is cached only here, so refresh and btnNextLogic use the page count from when
		// the panel was opened.
		maxPage = getMaxPage();
		refresh();
	}

	public  void btn_close()
	{
		closeUI();
	}
}
