/*
 * Singleton holding the latest thousand-fund data and the user donation list; every method reads
 * thousandFundData, so it must be assigned first.
 */
using UnityEngine;



//千人基金数据
public class GameThousandFundData : Singleton<GameThousandFundData> {



	//千人基金的数据
	public ProtocolData_ThousandFund thousandFundData;

    public UserDonationSystem userDonationSys = new UserDonationSystem();

    //获取当天的捐赠人数
    public int GetTodayDonationNum()
	{
		return thousandFundData.todayNum + thousandFundData.virNum;
	}

	//获取累计参与的人数
	public int GetTotalDonationNum()
	{
		return thousandFundData.totalNum;
	}
    public void checkRedDot()
    {
        // Red dot key 3 shows when userNum is positive.
        bool isShowRedDot = thousandFundData.userNum > 0;
        RedDotVatSystem.GetInstance().setRedDotValue(3L, isShowRedDot);
    }
}
