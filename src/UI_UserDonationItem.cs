/*
 * Shows one donation row: init binds its four Text children by name, and refresh fills them from a
 * record or hides the row when the record is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_UserDonationItem : MonoBehaviour
{
	public Text txt_time;
	public Text page_num;
	public Text cur_money;
	public Text every_money;

	public void init()
	{
		txt_time = gameObject.transform.Find("txt_time").GetComponent<Text>();
		page_num = gameObject.transform.Find("txt_page_num").GetComponent<Text>();
		cur_money = gameObject.transform.Find("txt_total_money").GetComponent<Text>();
		every_money = gameObject.transform.Find("txt_every_money").GetComponent<Text>();
	}
	public void refresh(int index,UserDonationItem item)
	{
		if (item == null)
		{
			gameObject.SetActive(false);
			return;
		}
		txt_time.text = item.createDate;
		page_num.text = item.donationNum.ToString() + "张";
		cur_money.text = item.getIncome().ToString("0.00") + "元";
		// Per-ticket income is the record's income divided by donationNum, shown to two decimals
		// like the total.
		every_money.text = "（约" + (item.getIncome() / item.donationNum).ToString("0.00") + "元/张）";
		gameObject.SetActive(true);
	}
}
