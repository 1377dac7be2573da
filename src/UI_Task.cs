/*
 * The daily task screen. init binds nine task rows and four activity reward slots, and listens for
 * two event keys that refresh the task rows or the activity bar. Update handles inspector test
 * flags, redraws the reset countdown about once a second, and spins the lit reward icons. Claiming
 * an activity reward goes through a slot button, then canGetActiveReward, then a choice panel. The
 * normal choice grants the base diamonds, and the double choice needs a rewarded ad whose adReward
 * callback grants twice as much. getActiveReward marks the item claimed, tells the server, fires
 * the refresh event and shows the reward popup with a banner.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UI_Task : ABS_UI, GzEventInterface ,ABS_AD_UI
{
    public bool showTask;
    public TaskSubType taskSubType;
    public bool addProgress;
    public bool clearProgress;

    public bool protocol_get;
    public bool protocol_set;
    public bool protocol_reseive;

    public bool test_printAll;

    public int value = 1;
    public int task_id = 1;
    public GameObject itemListNode;
    public GameObject itemActiveNode;

    /// <summary>
    /// Filled in init in order task_item1 to task_item9; refreshOfTask maps them by position to the
    /// ordered task list.
    /// </summary>
    public List<UI_TaskItem> ui_taskItemList = new List<UI_TaskItem>();
    public Image img_active_value;
    public Text txt_active_value;
    public Text txt_nextTime;

    public GzEventSystem eventSystem = new GzEventSystem();

    public GameObject ui_doubleGetActiveReward;

    public float time;
    public List<GameObject> img_CanGet = new List<GameObject>();
    public List<GameObject> img_GetOver = new List<GameObject>();


    public GameObject ui_reward_node;
    public Text txt_reward_value;
    public Image img_BigCurrencyIcon;
    public Image img_SmallCurrencyIcon;

    [Header("奖励提示旋转度")]
    public float canGetRotationValue = 2;
    public override void init()
    {
        ui_doubleGetActiveReward.SetActive(false);

        UI_TaskItem v_task_item;

        // The children task_item1 to task_item9 must exist under itemListNode, or Find returns
        // null and this throws.
        for (int i = 1; i <= 9; i++ )
        {
            v_task_item = itemListNode.transform.Find("task_item" + i).GetComponent<UI_TaskItem>();
            v_task_item.init();
            ui_taskItemList.Add(v_task_item);
        }

        // Registers this panel for the two keys that gzEventListener handles.
        eventSystem.addEvent(GzEventKeyConfig.gc_update_solita_task_item_two, this);
        eventSystem.addEvent(GzEventKeyConfig.gc_update_solita_task_item_three, this);

        // Clears the lists before filling them so they hold exactly the four slots found below.
        img_CanGet.Clear();
        img_GetOver.Clear();

        GameObject p_img_temp = null;

        for (int i = 1; i <= 4; i++ )
        {
            // Slot folders are named 1 to 4 but are stored at index i - 1, so folder 1 matches
            // btn_GetActiveReward0 and refreshOfActive index 0.
            p_img_temp = itemActiveNode.transform.Find(i + "/img_light").gameObject;
            img_CanGet.Add(p_img_temp);

            p_img_temp = itemActiveNode.transform.Find(i + "/get_over").gameObject;
            img_GetOver.Add(p_img_temp);
        }

        ui_reward_node.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (showTask)
        {
            showTask = false;
            showTaskLogic();
        }

        if (addProgress)
        {
            addProgress = false;
            addProgressLogic();
        }

        if(protocol_get)
        {
            protocol_get = false;
            SendProtocolLogic.SendProtocol_TaskGet();
        }

        if(protocol_reseive)
        {
            protocol_reseive = false;
            GameTaskVarManager.Instance().getTaskDaySystem().getItemOfKey(task_id).setGetOverOfTask(true);

        }

        if(test_printAll)
        {
            test_printAll = false;
            Debug.LogError(GameTaskDictManager.Instance().getMessage());
            Debug.LogError(GameTaskVarManager.Instance().getMessage());
        }
        // Adds up the frame time; after more than one second it redraws the countdown and drops
        // the remainder.
        time += Time.deltaTime;
        if (time > 1)
        {
            time = 0;
            refreshTime();
        }


        // Runs every frame and rotates by a fixed number of degrees per frame, so the spin speed
        // follows the frame rate.
        rotationLogic();
    }

    public void showTaskLogic()
    {
        Debug.LogError(GameTaskVarManager.Instance().getMessage());
    }

    public void addProgressLogic()
    {
        GameTaskVarSystem v_task_day_system = GameTaskVarManager.Instance().getTaskDaySystem();
        for (int i = 0; i < v_task_day_system.size(); i++ )
        {
            // Adds 1 to every daily task whose sub-type matches, then sends a single protocol
            // update for that sub-type.
            if(v_task_day_system.getItemOfIndex(i).getDictItem().task_sub_type == taskSubType)
            {
                v_task_day_system.getItemOfIndex(i).addProgress(1);
            }
        }

        SendProtocolLogic.SendProtocol_TaskSet(taskSubType);
    }

    public override void openUI()
    {
        base.openUI();
        UIManager.ShowSubUI();
        refresh();
    }

    public override void closeUI()
    {
        base.closeUI();
        UIManager.HideSubUI();
    }

    //刷新所有
    public void refresh()
    {
        refreshOfTask();
        refreshOfActive();
        refreshTime();
    }

    //刷新任务
    public void refreshOfTask()
    {
        List<GameTaskVarItem> v_temp = GameTaskVarManager.Instance().getTaskDaySystem().getShowTaskOfOrderBy();
        // Rows map one to one to the ordered list; rows past its count keep whatever they last
        // showed.
        for (int i = 0; i < v_temp.Count; i++)
        {
            ui_taskItemList[i].refresh(v_temp[i]);
        }
    }

    //刷新活跃度
    public void refreshOfActive()
    {
        int v_active_value = GameTaskVarManager.Instance().curDayActiveValue;
        GameTaskVarSystem v_task_active = GameTaskVarManager.Instance().getTaskActiveSystem();

        // Clamps at 120 for the bar: 60 gives a fill of 0.5, and 150 gives 120 with a fill of 1.0.
        if(v_active_value >= 120)
        {
            v_active_value = 120;
        }
        img_active_value.fillAmount = (float)v_active_value / 120.0f;
        txt_active_value.text = v_active_value.ToString();


        GameTaskVarItem v_item;
        for (int i = 0; i < v_task_active.size(); i++ )
        {
            v_item = v_task_active.getItemOfIndex(i);
            // Both images are hidden first and complete is checked before claimed, so at most one
            // of them shows per slot.
            img_CanGet[i].gameObject.SetActive(false);
            img_GetOver[i].gameObject.SetActive(false);

            if(v_item.isComplete())
            {
                img_CanGet[i].gameObject.SetActive(true);
                continue;
            }

            if(v_item.isGetOver())
            {
                img_GetOver[i].gameObject.SetActive(true);
                continue;
            }
        }
    }

    #region 事件
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        // Events that arrive while the panel is hidden are dropped; openUI calls refresh, which
        // catches the screen up.
        if (gameObject.activeSelf == false)
        {
            return;
        }
        switch (key)
        {
            //刷新每日任务
            case GzEventKeyConfig.gc_update_solita_task_item_two:
                {
                    refreshOfTask();
                    break;
                }
            //刷新活跃度
            case GzEventKeyConfig.gc_update_solita_task_item_three:
                {
                    refreshOfActive();
                    break;
                }
        }
    }
    #endregion

    #region 活跃度
    public void btn_GetActiveReward0()
    {
        getActiveRewardLogic(0);
    }

    public void btn_GetActiveReward1()
    {
        getActiveRewardLogic(1);
    }

    public void btn_GetActiveReward2()
    {
        getActiveRewardLogic(2);
    }

    public void btn_GetActiveReward3()
    {
        getActiveRewardLogic(3);
    }



    public void getActiveRewardLogic(int index)
    {
        //首先判断是能否满足
        if(canGetActiveReward(index))
        {
            showDoubleGetActiveUI();
        }
        else
        {

            UI_Tips.ShowTips("活跃度不足,完成任务获得活跃度");
        }
    }

    //活跃度是否满足
    public bool canGetActiveReward(int index)
    {
        // The index is not used: this is true whenever any activity task is complete, whichever
        // slot was clicked.
        return GameTaskVarManager.Instance().getTaskActiveSystem().getFirstComplete() != null;
    }

    //领取奖励
    public void getActiveReward(int index,int isAD = 0)
    {
        //首先找出完成的
        StringBuffer v_buffer = new StringBuffer();
        v_buffer.append("获得活跃度奖励" + index +" 是否看广告 " +  isAD);

        // The reward always goes to the first complete activity item, not to the slot the button
        // stood for.
        GameTaskVarItem v_item = GameTaskVarManager.Instance().getTaskActiveSystem().getFirstComplete();

        if (v_item == null)
        {
            v_buffer.append("没有完成的 退出");
            Debug.LogError(v_buffer.getMessage());
            return;
        }

        //算出奖励
        int v_reward = v_item.getDictItem().getRewardItem().getRewardValueOfInt();
        v_buffer.append("原奖励" + v_reward);
        //钻石活动的2倍
        if (isAD == 1)
        {
            // Example: a base reward of 20 becomes 40 when the grant comes from the ad path.
            v_reward = v_reward * 2;
            v_buffer.append("进行翻倍" + v_reward);
        }

        CurrencySystem.Instance().addValueOfIgnoreCurrencyType(CurrencyType.Diamonds, v_reward.ToString(), true);
        //修改为领取完成
        v_item.setTaskStaOfForce(2);

        // Sends the item's progressMaxValue together with the ad flag.
        SendProtocolLogic.SendProtocol_GetUserActivityReward(v_item.getDictItem().progressMaxValue,isAD);
        //发送事件
        GzEventManager.Instance().triggerEvent(GzEventKeyConfig.gc_update_solita_task_item_three, null);

        showReward(v_reward.ToString(), CurrencyType.Diamonds);

        Debug.LogError(v_buffer.getMessage());
    }

    public void refreshTime()
    {
        long v_surplusTime =  TimeTools.getSurplusTimeToNextDay();
        txt_nextTime.text = TimeTools.getFullTime(v_surplusTime);
    }

    public void showDoubleGetActiveUI()
    {
		ui_doubleGetActiveReward.SetActive (true);
    }

    public void btn_defaultGetActiveReward()
    {
        getActiveReward(0);
        ui_doubleGetActiveReward.SetActive(false);
    }

    public void btn_doubleGetActiveReward()
    {
        // If no ad is ready, nothing happens and the choice panel stays open.
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, false))
        {
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_GET_ACTIVE_REWARD, 0), false, false);
        }
    }

    public void adReward(AD_Param param)
    {
        // 双倍宝箱
        if (param.ad_show_type == AD_ShowType.AD_T_GET_ACTIVE_REWARD)
        {
            // The ad path grants with isAD 1, which doubles the reward, then closes the choice
            // panel.
            getActiveReward(0,1);
            ui_doubleGetActiveReward.SetActive(false);
        }
    }

    public void adOver()
    {

    }

    public void btn_closeDoubleGetActiveRewardUI()
    {
        ui_doubleGetActiveReward.SetActive(false);
    }

    public void rotationLogic()
    {
        for(int i=0;i<img_CanGet.Count;i++)
        {
            if(img_CanGet[i].activeSelf)
            {
                img_CanGet[i].transform.Rotate(new Vector3(0, 0, canGetRotationValue));
            }
        }

    }

    public void showReward(string value, CurrencyType ct)
    {
        img_SmallCurrencyIcon.sprite = UtilOfPrefab.GetCurrencySpriteOf(ct, UtilOfPrefab.IconSizeType.Small);
        img_BigCurrencyIcon.sprite = UtilOfPrefab.GetCurrencySpriteOf(ct, UtilOfPrefab.IconSizeType.Big);
        txt_reward_value.text = StringMath.getShowString(value);
        ui_reward_node.SetActive(true);
        // The banner shown here is closed again by btn_closeReward.
        AndroidGameManager.ShowBanner();
    }

    public void btn_closeReward()
    {
        ui_reward_node.SetActive(false);
        AndroidGameManager.closeBannerAd();
    }

    #endregion
}
