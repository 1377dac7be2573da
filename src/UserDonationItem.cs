/*
 * Donation record keyed by donationNum, with income stored in hundredths.
 */
using UnityEngine;

using LitJson;

//用户捐赠
public class UserDonationItem : ABS_SystemItemDataOfLong {


	public string createDate;
	public int donationNum;   //捐赠人数
	public int income;   //结算收入

	public float getIncome(){
		// An income of 1234 becomes 12.34.
		return income * 1.0F / 100 ;
	}


	public long getKey ()
	{
		return donationNum;
	}

	public string getMessage ()
	{
		return JsonMapper.ToJson (this);
	}
}
