/*
 * Runs the speed-up panel, where a reward ad, 100 diamonds or the default button each send an
 * update protocol and then call QuickVarData.addQuickLogic. The view is rebuilt by refreshAll
 * whenever the panel opens or event 42000 or 42001 arrives. Update re-renders the remaining-time
 * text and time segments about once per second. Reward paths and display both go through the
 * QuickVarData singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_Quick : ABS_UI, ABS_AD_UI, GzEventInterface
{

    #region "Field"

    public List<Image> imgTimeList = new List<Image>();

    public List<Image> imgBuffList = new List<Image>();

    public List<Image> imgNoBuffList = new List<Image>();

    public List<GameObject> barList = new List<GameObject>();

    public int curImgLv = -1;

    /// <summary>
    /// Accumulates frame time for the once-per-second text refresh in Update.
    /// </summary>
    public float delayTime = 0f;

    private GzEventSystem eventSystem = new GzEventSystem();

    public int buffIndex = 0;

    public Text txt_quickTime;

    #region "TEST"

    public int test_time = 0;

    public bool test_refresh;

    public int test_lv = 1;
    #endregion "TEST"

    public Text txt_buff_value;

    public Image img_icon;

    public BigWord txt_time;

    public List<Image> img_value;

    #endregion

    #region "Method"

    
    public override void init()
    {
        // Either key leads gzEventListener to refreshAll. test_refreshLogic raises 42000 to
        // exercise this path.
        eventSystem.addEvent(42000, this);
        eventSystem.addEvent(42001, this);
        GzDebug.Flag_NoAD();
    }
    private void Start()
    {
    }

    private void Update()
    {
        if (test_refresh)
        {
            test_refresh = false;
            test_refreshLogic();
        }
        // A frame that pushes the total past 2 seconds clamps it to 1, so a long stall produces no
        // burst of refreshes; at exactly 1 the next check fails and the refresh waits a frame.
        // Otherwise one second is subtracted and the remainder kept, giving a steady one-second
        // cadence.
        delayTime += Time.deltaTime;
        if (delayTime > 2f)
        {
            delayTime = 1f;
        }
        if (delayTime > 1)
        {
            delayTime = delayTime - 1;
            refreshQuickTxt();
        }
    }

    public void btn_diamondGet()
    {
        // Costs 100 diamonds. The server is sent code 2 (the non-ad value) before the local reward
        // is applied.
        if (CurrencySystem.Instance().hasDiamond(100))
        {
            CurrencySystem.Instance().subDiamondCurrency(100);
            //增加能量
            sendQuickLogic(false);
            rewardLogic();
        }
        else
        {
            UI_Tips.ShowTips("钻石不足");
        }
    }

    public void btn_adGetLogic()
    {
        // Nothing happens when no ad is ready. The reward is granted later in adReward, not here.
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta))
        {
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_QUICK, 0), false, false);
        }
    }

    public void sendQuickLogic(bool isAD)
    {
        // isAD true sends 1 and false sends 2 to the update protocol.
        if (isAD)
        {
            SendProtocolLogic.SendProtocol_UpdateQuickLogic(1);
        }
        else
        {
            SendProtocolLogic.SendProtocol_UpdateQuickLogic(2);
        }
    }

    public void btn_defaultGetLogic()
    {
        // Sends the same code 1 as the ad path and grants the reward at once, without showing an
        // ad.
        sendQuickLogic(true);

        rewardLogic();
    }

    public void adReward(AD_Param param)
    {
        // Ad rewards of any other show type are ignored by this panel.
        if (param.ad_show_type == AD_ShowType.AD_T_QUICK)
        {
            sendQuickLogic(true);
            rewardLogic();
        }
    }

    public void rewardLogic()
    {
        Debug.LogError("奖励事件1");
        // The TST_QUICK task is triggered only after addQuickLogic has run.
        Singleton<QuickVarData>.Instance.addQuickLogic();
        Debug.LogError("奖励事件2");
        //按下广告触发一次任务
        Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_QUICK);
        Debug.LogError("奖励事件3");
    }

    public void adOver()
    {
        
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 42000:
            case 42001:
                refreshAll();
                break;
            default:
                break;
        }
    }

    public void refreshAll()
    {
        Debug.LogError("UI_Quick.refreshAll");
        QuickVarData quickData = Singleton<QuickVarData>.Instance;
        int lv = quickData.quickLv;
        // temp_lv is the slot of the current level, capped at 3. With quickLv 2 it is 1: slot 0
        // shows neither image; slot 1 shows the buff image while isQuickSta() is true and the
        // no-buff image otherwise; slots 2 and up show no-buff; barList 0 and 1 are active.
        // imgNoBuffList and barList must be at least as long as imgBuffList.
        int temp_lv = lv - 1;
        temp_lv = temp_lv > 3 ? 3 : temp_lv;
        for (int i = 0; i < this.imgBuffList.Count; i++)
        {
            if (temp_lv > i)
            {
                this.imgBuffList[i].enabled = false;
                this.imgNoBuffList[i].enabled = false;
            }
            else if (temp_lv == i)
            {
                if (quickData.isQuickSta())
                {
                    this.imgBuffList[i].enabled = true;
                    this.imgNoBuffList[i].enabled = false;
                }
                else
                {
                    this.imgBuffList[i].enabled = false;
                    this.imgNoBuffList[i].enabled = true;
                }
            }
            else
            {
                this.imgBuffList[i].enabled = false;
                this.imgNoBuffList[i].enabled = true;
            }

            if (lv > i)
            {
                barList[i].SetActive(true);
            } else
            {
                barList[i].SetActive(false);
            }
        }
        //能量加成百分比
        int value = 150 + (lv - 1) * 50;
        // value grows 50 per level from 150, so level 1 gives 150% and level 3 gives 250%. The
        // default stage's text names coin income, and any other stage's names match-coin income.
        if (StageTempSystem.Instance().isDefaultStage())
        {
            this.txt_buff_value.text = "加速将累计能量，<color=#ff0000>可提升金币收益加成</color>(当前加速收益: <color=#ff0000>" + value + "%</color>)";
        }
        else
        {
            this.txt_buff_value.text = "加速将累计能量，<color=#ff0000>可提升比赛币收益加成</color>(当前加速收益: <color=#ff0000>" + value + "%</color>)";
        }
        refreshQuickTxt();

        // Only the image whose index equals quickLv is active. At level 1 entry 1 shows, and entry
        // 0 shows only at level 0.
        for (int i = 0; i < img_value.Count; i++)
        {
            this.img_value[i].gameObject.SetActive(i == Singleton<QuickVarData>.Instance.quickLv);
        }
        Debug.LogError("UI_Quick.refreshAll over");
    }

    public void refreshQuickTxt()
    {
        // The cast applies to surplusQuickTime before multiplying, so the 10,000,000 scaling is
        // done in long arithmetic and cannot overflow int before TimeTools.getFullTime formats it.
        string str = TimeTools.getFullTime((long)Singleton<QuickVarData>.Instance.surplusQuickTime * 1000 * 10000);

        this.txt_time.setText(str);

        refreshTimeOfImage();
    }

    public void refreshTimeOfImage()
    {
        long t = (long)Singleton<QuickVarData>.Instance.surplusQuickTime;
        int count = 0;
        // One segment per started 3600 units, up to 4. For example, t = 5000 gives count 2 and
        // shows the first two imgTimeList images; zero or a negative value shows none.
        if (t > 3600 * 3)
        {
            count = 4;
        }
        else if (t > 3600 * 2)
        {
            count = 3;
        }
        else if (t > 3600 * 1)
        {
            count = 2;
        }
        else if (t > 0)
        {
            count = 1;
        }
        else
        {
            count = 0;
        }
        for (int i = 0; i < this.imgTimeList.Count; i++)
        {
            if (count > i)
            {
                this.imgTimeList[i].gameObject.SetActive(true);
            }
            else
            {
                this.imgTimeList[i].gameObject.SetActive(false);
            }
        }
    }

    public void test_refreshLogic()
    {
        // Writes the inspector values into QuickVarData and raises event 42000, so the normal
        // event path redraws the panel.
        Singleton<QuickVarData>.Instance.surplusQuickTime = test_time;
        Singleton<QuickVarData>.Instance.quickLv = test_lv;
        GzEventManager.Instance().triggerEvent(42000);
    }

    public override void openUI()
    {
        // refreshAll runs on each open so the panel reflects the current QuickVarData. ShowSubUI
        // here is paired with HideSubUI in closeUI.
        base.openUI();
        refreshAll();
        UIManager.ShowSubUI();
    }

    public override void closeUI()
    {
        base.closeUI();
        UIManager.HideSubUI();
    }
    #endregion
}
