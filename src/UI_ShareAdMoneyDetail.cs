/*
 * Lists share income figures from the shared shareRedInfo, each turned into text by string
 * concatenation, and hides both explanation panels on every open. Each pair of buttons only shows
 * or hides one panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ShareAdMoneyDetail : ABS_UI
{
    public Text last_day_earnings_text;
    public Text history_day_earnings_text;
    public Text last_day_every_earnings_text;
    public Text all_text;

    public Text today_text;
    public Text ready_text;

    public GameObject detail_panel1;
    public GameObject detail_panel2;

    public override void init()
    {
        
    }

    public override void openUI()
    {
        base.openUI();
        initInfo();
    }

    public void initInfo()
    {
        // A single snapshot taken at open feeds every field, while today's estimate is written as
        // a fixed 0 instead of being read from it.
        Protocol_Data_ShareRedInfo shareRedInfo = Singleton<GameShareRedData>.Instance.shareRedInfo;
        //昨日收益
        last_day_earnings_text.text = shareRedInfo.yesterdayIncome+"";
        //历史收益
        history_day_earnings_text.text = shareRedInfo.histroyIncome+"";
        //昨日友情红包收益
        last_day_every_earnings_text.text = shareRedInfo.hamsterIncome+"";
        //红包奖励
        all_text.text = shareRedInfo.bonusHamster+"";
        //今日友情红包预收益 
        today_text.text = "0";
        //友情红包待领取 
        ready_text.text = shareRedInfo.readyHamster+"";


        // Both detail panels start closed, so a panel left open last time does not reappear on the
        // next open.
        detail_panel1.SetActive(false);
        detail_panel2.SetActive(false);
    }

	public void btn_close()
    {
        UIManager.Instance.closeUI(null,true,true);
    }

    //打开友情红包收益详情
	public void btn_open_detail_panel1()
    {
        detail_panel1.SetActive(true);
    }

    //关闭友情红包收益详情
    public void btn_close_detail_panel1()
    {
        detail_panel1.SetActive(false);
    }


    //打开红包奖励
	public void btn_open_detail_panel2()
    {
        detail_panel2.SetActive(true);
    }

    //关闭红包奖励
    public void btn_close_detail_panel2()
    {
        detail_panel2.SetActive(false);
    }
}
