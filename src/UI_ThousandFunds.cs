/*
 * Shows the fund panel. Totals and the player's ticket count are read from the
 * GameThousandFundData singleton, and a countdown to the next day is redrawn about once a second.
 * Event 210000 redraws the numbers after new data arrives, and opening the panel asks the server
 * for fresh fund data only when checkNeedSendProtocol's clock has moved on by 60. The donation
 * pop-up is filled by initPopPanelInfo, kept in range by input_change_edit while typing, and
 * submitted by btn_sure_pop_panel.
 */
using GzFrame;
using UnityEngine;
using UnityEngine.UI;

public class UI_ThousandFunds :ABS_UI,GzEventInterface
{
	public GzEventSystem eventSystem = new GzEventSystem();
    public Text surplusTime;
    public Text page_num;
    public Text today_quota;
    public Text today_donation;
    public Text yestoday_donation;
    public Text total_danation;
    private float time;
    public UI_UserDonation userDanation;
    public UI_FriendInviteList inviteFriendList;
    public GameObject pop_panel;
    public Text pop_panel_btn_text;
    public Text pop_panel_node1;
    public Text pop_panel_node2;
    public InputField donation_num_input;
    public GameObject detail_panel;
    /// <summary>
    /// Starts at 0, so the first opening always sends the request.
    /// </summary>
    private long lastOpenPanelTime = 0;

    public override void init()
    {
		eventSystem.addEvent(210000, this);
		userDanation.init();
		inviteFriendList.init();
    }
    public override void openUI()
    {
		base.openUI();
		checkNeedSendProtocol();
		initInfo();
    }
    private void Update()
    {
		time += Time.deltaTime;
		// The accumulator is reset to 0 rather than reduced, so any overshoot past one second is
		// dropped.
		if(time > 1f)
		{
			time = 0;
			refreshTime();
		}
		if(istest)
		{
			istest = false;
			Singleton<GameThousandFundData>.Instance.thousandFundData.userNum = 9;
		}
    }

	public bool istest;

    public void refreshTime()
    {
		long surplus_time = TimeTools.getSurplusTimeToNextDay();
		surplusTime.text = "分配倒计时：" + TimeTools.getFullTime(surplus_time);
    }

    private void initInfo()
    {
		refreshTime();
		page_num.text = Singleton<GameThousandFundData>.Instance.thousandFundData.userNum + " 张";
		today_quota.text = "2000元";
		today_donation.text = Singleton<GameThousandFundData>.Instance.GetTodayDonationNum().ToString();
		yestoday_donation.text = Singleton<GameThousandFundData>.Instance.thousandFundData.yesdayNum.ToString();
		total_danation.text = Singleton<GameThousandFundData>.Instance.GetTotalDonationNum().ToString();
    }
    public void checkNeedSendProtocol()
    {
		// Client time is divided by 10,000,000 before it is compared with lastOpenPanelTime;
		// reopening within 60 of those units shows the data already held.
		long cur_time = TimeTools.getTimeOfClientTime() / 10000L / 1000L;
		if(cur_time - lastOpenPanelTime >= 60)
		{
			lastOpenPanelTime = cur_time;
			SendProtocolLogic.SendProtocol_ThousandFund();
		}
    }
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
		if (key == 210000)//更新数据
		{
			initInfo();
		}
    }

    //按钮事件
    public void btn_close()
    {
		UIManager.Instance.closeUI(null);
    }
    public void btn_my_invite()
    {
		inviteFriendList.openUI();
    }
    public void btn_invite_friend()
    {
		UIManager.Instance.openUI(UIManager.Instance.uiShareFriend);
    }
    public void btn_now_donation()
    {
		initPopPanelInfo();
		pop_panel.SetActive(true);
    }
    public void btn_close_pop_panel()
    {
		pop_panel.SetActive(false);
    }
    public void btn_my_donation()
    {
		userDanation.openUI();
    }
    public void btn_sure_pop_panel()
    {
		// Nothing is sent unless the player holds tickets and the typed amount is between 1 and
		// that count; the pop-up closes either way.
		if (Singleton<GameThousandFundData>.Instance.thousandFundData.userNum > 0)
		{
			int num = int.Parse(donation_num_input.text);
			if (num > 0 && num <= Singleton<GameThousandFundData>.Instance.thousandFundData.userNum)
			{
				// After the donation request, the fund totals and the player's donation list are
				// requested again so that both views refresh.
				SendProtocolLogic.SendProtocol_UserDonation(num);
				SendProtocolLogic.SendProtocol_ThousandFund();
				SendProtocolLogic.SendProtocol_GetUserDonation();
			}
		}
		pop_panel.SetActive(false);
    }

    public void initPopPanelInfo()
    {
		int userNum = Singleton<GameThousandFundData>.Instance.thousandFundData.userNum;
		if (userNum > 0)
		{
			pop_panel_btn_text.text = "捐赠";
			pop_panel_node2.text = "你拥有 " + userNum + " 张邀请券\r\n是否要捐赠      张";
			// The amount defaults to every ticket held.
			donation_num_input.text = userNum.ToString();
			pop_panel_node1.gameObject.SetActive(false);
			pop_panel_node2.gameObject.SetActive(true);
		}
		else
		{
			pop_panel_btn_text.text = "确认";
			pop_panel_node1.gameObject.SetActive(true);
			pop_panel_node2.gameObject.SetActive(false);
		}
    }

    /// <summary>
    /// Called as the text changes. "-", "0" and empty text become "1", and text that is not an
    /// integer or exceeds the held count becomes that count, so with 9 tickets "12" turns into "9".
    /// With no tickets held, other text is left as typed.
    /// </summary>
    public void input_change_edit()
    {
		if (donation_num_input.text.Equals("-"))
		{
			donation_num_input.text = "1";
			return;
		}
		if (donation_num_input.text.Equals("0"))
		{
			donation_num_input.text = "1";
			return;
		}
		if (donation_num_input.text.Equals(""))
		{
			donation_num_input.text = "1";
			return;
		}
		int userNum = Singleton<GameThousandFundData>.Instance.thousandFundData.userNum;
		if (userNum <= 0)
		{
			return;
		}

		int num;
		if (!int.TryParse(donation_num_input.text, out num) || num > userNum)
		{
			donation_num_input.text = userNum.ToString();
		}
    }

    public void btn_help()
    {
		detail_panel.SetActive(true);
    }

    public void btn_close_detail_panel()
    {
		detail_panel.SetActive(false);
    }


}
