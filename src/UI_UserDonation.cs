/*
 * Pages through the player's donation records ten at a time, using fixed row items item0 to item9
 * found under listNode. openUI returns to the first page and reads the page count. refresh fills
 * each row from userDonationSys by absolute record index, hides rows past the end, and updates the
 * page buttons, the label and the empty notice.
 */
using System.Collections.Generic;
using GzFrame;
using UnityEngine.UI;
using UnityEngine;

public class UI_UserDonation : ABS_UI
{
	public List<UI_UserDonationItem> list = new List<UI_UserDonationItem>();
	public int curPage = 0;
	int maxPage;
	public const int onePageCount = 10;

	public GameObject btn_frontPage;
	public GameObject btn_endPage;
	public Text txt_curPage;
	public GameObject listNode;

	public GameObject no_donation_txt;
	public GameObject title_txt;

	public override void init()
	{
		for(int i = 0;i < onePageCount;i++)
		{
			UI_UserDonationItem item = listNode.transform.Find("item" + i).GetComponent<UI_UserDonationItem>();
			item.init();
			list.Add(item);
		}
	}
	public override void openUI()
	{
		base.openUI();
		curPage = 0;
		// The page count is read only here, so records added while the panel is open do not add
		// pages until it is reopened.
		maxPage = getMaxPage();
		refresh();
	}
	public void refresh()
	{
		UserDonationSystem userDonation = Singleton<GameThousandFundData>.Instance.userDonationSys;
		for(int i = 0;i < onePageCount;i++)
		{
			// Absolute record index, so page 2, row 3 reads record 23.
			int index = onePageCount * curPage +  i;
			UserDonationItem userDonationItem = userDonation.getItemOfIndex(index);
			if (userDonationItem != null)
			{
				list[i].refresh(index, userDonationItem);
			}
			else
			{
				list[i].refresh(index, null);
			}
		}
		if (curPage <= 0)
		{
			btn_frontPage.SetActive(false);
		}
		else
		{
			btn_frontPage.SetActive(true);
		}
		// With no pages, curPage 0 is already at or past the last page, so both page buttons are
		// hidden.
		if (curPage >= maxPage - 1)
		{
			btn_endPage.SetActive(false);
		}
		else
		{
			btn_endPage.SetActive(true);
		}

		// The page label shows only when there is more than one page.
		if (maxPage > 1)
		{
			txt_curPage.text = (curPage + 1).ToString() + "/" + maxPage.ToString();
		}
		else
		{
			txt_curPage.text = "";
		}

		if (maxPage <= 0)
		{
			no_donation_txt.SetActive(true);
		}
		else
		{
			no_donation_txt.SetActive(false);
		}
		
	}

	//上一页
	public void btnFrontLogic()
	{
		curPage--;
		if (curPage < 0)
		{
			curPage = 0;
		}
		refresh();
	}
	//下一页
	public void btnNextLogic()
	{
		curPage++;
		if (curPage >= maxPage)
		{
			curPage = maxPage - 1;
		}
		refresh();
	}


	public int getMaxPage()
	{
		return Singleton<GameThousandFundData>.Instance.userDonationSys.getPageSize();
	}


	//按钮事件
	public void btn_close()
	{
		closeUI();
	}


}
