/*
 * Donation records list; getPageSize splits them into pages of ten through
 * GzUnityTools.GetPageSize.
 */
using UnityEngine;



//用户捐赠系统
public class UserDonationSystem : ABS_SystemOfVectorOfLongT<UserDonationItem> {


	public int getPageSize()
	{
		return GzUnityTools.GetPageSize ( size() , 10);
	}

}
