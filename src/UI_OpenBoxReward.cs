/*
 * Lucky box wheel with nine slots. On the first open it loads slot data from LuckyBoxSystem and
 * fills in names and icons. Every open resets the title images to white, starts a looping title
 * blink and shows any pending reward. A spin asks GameBoxData for a reward, then tweens the
 * selected index through several full turns to that slot while a blocker collider is active;
 * afterwards showReward refreshes the count and the pending-reward panel. The reward is claimed
 * through a reward ad whose callback runs turnRewardOver, which adds coins and tells GameBoxData
 * the reward was taken.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UI_OpenBoxReward : ABS_UI, OpenBoxInterface, ABS_AD_UI {
    #region 表示需要拉取选择的界面
    public GameObject select_obj;
    bool isFristOpen = true;
    /// <summary>
    /// Selected slot index. During a spin it climbs past 8, and afterwards it is wrapped back to
    /// 0-8.
    /// </summary>
    public int curTurntabelIndex = 4;
    public int circleNum = 4;
    public float turntableAniTime = 5f;
    private Sequence turntableSequence;
    #endregion

    #region 标题显示ani
    public List<Text> item_name_list = new List<Text>();
    public List<Image> title_image_list = new List<Image>();
    public List<Image> itemImgList = new List<Image>();

    public float titleAniTime = 0.2f;

    public int titleAniTimes = 4;
    
    public float titleStopTime = 0.3f;

    /// <summary>
    /// Index of the last title image that blinked; -1 means none, and closeUI resets it to -1.
    /// </summary>
    public int lastTitleRandomIndex = - 1;
    private Sequence titleSequence;

    #endregion

    #region 选择其中的额一项 切换对应的按钮和标题为其中一个
    public GameObject itemsNode;
    public GameObject btn_ADGetGO;
    public GameObject btn_TurnGO;
    public GameObject btn_NoGetGO;
    public GameObject btn_RewardOK;
    public Text txt_get_value;
    public Text txt_cur_can_get_value;

    public GameObject colliderGO;
    #endregion

    #region 显示奖励部分
    public GameObject showRewardTipsNode;
    public Text getValue;
    public Image img_icon_big;//上面的显示类型
    public Image img_icon_small;//标题的显示类型
    #endregion

    public List<OpenBoxItem> dataList = new List<OpenBoxItem>();
    public float delayTime = 0;
    public string string_reward_value;

    public override void init() {
        item_name_list.Clear();
        // Expects children named "0" to "8" under itemsNode, each with "name" and "icon".
        // initBaseInfo indexes these lists by dataList position, so dataList must hold at most
        // nine items.
        for (int i = 0; i < 9; i++) {
            item_name_list.Add(itemsNode.transform.Find(i.ToString() + "/name").GetComponent<Text>());
            itemImgList.Add(itemsNode.transform.Find(i.ToString() + "/icon").GetComponent<Image>());
        }
        showRewardTipsNode.SetActive(false);
        colliderGO.SetActive(false);
    }

    public override void openUI()
    {
        base.openUI();
        // Slot data and labels are loaded only on the first open of this instance.
        if (isFristOpen) {
            isFristOpen = false;
            setDataList(LuckyBoxSystem.Instance.getOpenBoxList());
            initBaseInfo();
        }
        initInfo();
        refreshReward();
    }

    // 初始化信息
    public void initInfo() {
        // 默认把所有的都设置为白色
        for (int i = 0 ,length = title_image_list.Count; i < length; i++) {
            title_image_list[i].color = Color.white;
        }
        playTitleAni();
    }

    // 将初始化的数据传进来
    public void setDataList(List<OpenBoxItem> lst)
    {
        dataList = lst;
    }


    /// <summary>
    /// 初始化基本信息contents
    /// </summary>
    private void initBaseInfo() {
        for (int i = 0; i < dataList.Count; i++) {
            item_name_list[i].text = dataList[i].name;
            GzUguiTools.SetImg( itemImgList[i], "luck_box"+dataList[i].iconType);
        }
    }

    public void btn_start_ani()
    {
		if (Singleton<GameBoxData>.Instance.canOpenLuckyBox()) {
            if (turntableIsPlaying()) return;
            startAni();
        } else {
            UI_Tips.ShowTips(Singleton<GameWord>.Instance.TXT_CAN_NOT_OPEN_LUCKY_BOX);
        }

    }

    public void startAni() {
        // getNewValue must run first, because getFinalRewardValueIndex reads the 1-based
        // rewardIndex it sets.
        Singleton<GameBoxData>.Instance.getNewValue();//计算奖励
        int final_value_index = getFinalRewardValueIndex(); 
        int endTurntableIndex = final_value_index; 
        colliderGO.SetActive(true);
        // Example: circleNum 4 and final slot 6 give endAtc 42. The tween runs from the current
        // index to 42, shows slot x % 9 at each step and stops on 6.
        int endAtc =  circleNum * 9 + endTurntableIndex;//设置缓冲圈
        Debug.Log("开始播放动画 最终应为"+final_value_index+" : "+endAtc);
        turntableSequence = DOTween.Sequence();
        turntableSequence.Append(DOTween.To(()=>curTurntabelIndex,(x)=> {
            // The tween setter can get the same integer many times, so the selector moves only
            // when the value changes.
            if (curTurntabelIndex != x) {
				select_obj.transform.parent = item_name_list[x % 9].transform.parent;
                select_obj.transform.localPosition = Vector3.zero;
                curTurntabelIndex = x;
            }
        },endAtc,turntableAniTime).SetEase(Ease.InOutQuart));//每次 是 9个 4圈
		turntableSequence.AppendCallback(()=> {
            // Wraps back to 0-8, so the next spin starts from a single-turn index.
            curTurntabelIndex = endTurntableIndex % 9;
            colliderGO.SetActive(false);
            showReward();
        });
    }

    /// <summary>
    /// 播放标题ani
    /// </summary>
    public void playTitleAni() {
        // 随机一个播放的
        int randomIndex = UnityEngine.Random.Range(0, title_image_list.Count);
        // Prevents the same image blinking twice in a row by stepping to the next one, wrapping to
        // 0. With five images, last 4 and a roll of 4, it picks 0.
        if (randomIndex == lastTitleRandomIndex) {
            randomIndex++;
            if (randomIndex >= title_image_list.Count) {
                randomIndex = 0;
            }
        }
        lastTitleRandomIndex = randomIndex;

        titleSequence = DOTween.Sequence();
        // Fades to 0.1 alpha and back with Yoyo loops; an even titleAniTimes such as 4 ends at the
        // starting alpha.
        titleSequence.Append(title_image_list[randomIndex].DOFade(0.1f,titleAniTime).SetLoops(titleAniTimes, LoopType.Yoyo));
        titleSequence.AppendInterval(titleStopTime);
        // Each sequence starts the next one, so the blink runs until closeUI kills it.
        titleSequence.AppendCallback(()=> {
            playTitleAni();
        });
    }

    /// <summary>
    /// Images 1-3 get the light color and 0 and 4 the faded one, so title_image_list needs at least
    /// five entries.
    /// </summary>
    public void setTitleImageColor(bool centerIsLight) {
        Color temp_light;
        Color temp_fade;
        if (centerIsLight) {
            temp_light = Color.white;
            temp_fade = new Color(1.0f, 1.0f, 1.0f, 0.19607843f);
        } else {
            temp_light = new Color(1.0f, 1.0f, 1.0f, 0.19607843f);
            temp_fade = Color.white;
        }

        for (int i = 0; i < 5; i++) {
            if (i > 0 && i < 4) {
                title_image_list[i].color = temp_light;
            } else {
                title_image_list[i].color = temp_fade;
            }
        }
    }

    public int getRadomIndex() {
        return UnityEngine.Random.Range(0, 5);
    }
    public void btn_close() {
        // 判断是否正在播放
        if (turntableIsPlaying()) {
            return;
        }
        
        UIManager.Instance.closeUI();
    }

    /// <summary>
    /// 关闭后杀掉标题动画
    /// </summary>
    public override void closeUI()
    {
        base.closeUI();
        // Only a sequence that is still playing is killed; lastTitleRandomIndex is reset either
        // way.
        if (titleSequence != null && titleSequence.IsPlaying()) {
            titleSequence.Kill();
        }

        lastTitleRandomIndex = -1;
    }

    public bool turntableIsPlaying() {
        return turntableSequence != null && turntableSequence.IsPlaying();
    }

    #region 动画播放完毕后得到的逻辑
    public void refreshCount() {
        string str = "";
        // The countdown text is added only while the count is below the maximum.
        if (!Singleton<GameBoxData>.Instance.isFullCount()) {
            str = " " + Singleton<GameBoxData>.Instance.getCurTimeOfShow();
        }
        // For example, 2 of 5 left shows "当前剩余次数2/5" followed by GameBoxData's time text.
        txt_get_value.text = "当前剩余次数" + Singleton<GameBoxData>.Instance.getCanGetValue() + "/"+ Singleton<GameBoxData>.Instance.GetMaxOpenCount() + str;
    }

    public void showReward() {
        refreshCount();
        refreshReward();
    }

    // 可以领取了
    public void turnRewardOver() {
        Debug.Log("奖励逻辑");
        StringBuffer stf = new StringBuffer();
        stf.append("转得第"+Singleton<GameBoxData>.Instance.rewardIndex+"项(1-9)");
        string value = Singleton<GameBoxData>.Instance.getRewardValue();
        stf.append("总获得"+ value);
        // The coins are added before getReward is called, and only then is the pending reward
        // cleared in GameBoxData.
        CurrencySystem.Instance().addValueOfIgnoreCurrencyType(CurrencyType.Coin, value);//添加到货币中
        stf.append("添加到货币中");
        showRewardOK(StringMath.getShowString(value));
        Debug.Log(stf.getMessage());
        Singleton<GameBoxData>.Instance.getReward();
    }

    /// <summary>
    /// 得到最终结果下标 严格转为0开始的下标
    /// </summary>
    /// <returns></returns>
    public int getFinalRewardValueIndex() {
        // Turns the 1-9 rewardIndex into a 0-9-based slot index, so 1 gives slot 0.
        return Singleton<GameBoxData>.Instance.rewardIndex - 1;
    }

    /// <summary>
    /// 看广告领取奖励
    /// </summary>
    public void btn_adGet() {
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, false)) {
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_LUCKY_BOX, 0), false, false);
        }
    }

    /// <summary>
    /// 不领取 关闭界面
    /// </summary>
    public void btn_NoGet() {
        UIManager.Instance.closeUI();
    }

    public void refreshReward()
    {
        // A pending reward stays after the screen closes, so reopening shows it again with the ad
        // and no-claim buttons.
        if (Singleton<GameBoxData>.Instance.hasRewardValue()) {
            showRewardTips(Singleton<GameBoxData>.Instance.getRewardOfTitle(), Singleton<GameBoxData>.Instance.getRewardValueOfShow(),Singleton<GameBoxData>.Instance.getRewardIconType());
        } else {
            showRewardTipsNode.SetActive(false);
        }
        refreshCount();
    }
    #endregion 

    public void adReward(AD_Param param)
    {
        AD_ShowType st = param.ad_show_type;
        if (st == AD_ShowType.AD_LUCKY_BOX) {
            turnRewardOver();
        }
    }

    public void adOver()
    {
        
    }

    /// <summary>
    /// 什么时候隐藏中间UI 什么时候显示中间UI 这里一直会显示
    /// </summary>
    /// <returns></returns>
    public override bool hideBottomUI()
    {
        // Returning false here keeps the bottom UI visible while this screen is open.
        return false;
    }

    public void showRewardTips(string title, string value,int iconType) {
        string_reward_value = value;
        getValue.text = title;
        txt_cur_can_get_value.text = "当前领取可获得金币"+value;
        GzUguiTools.SetImg(img_icon_big, "luck_box" + iconType);
        // Moves the selector to the reward slot with no animation and syncs curTurntabelIndex with
        // it.
        select_obj.transform.parent = item_name_list[getFinalRewardValueIndex() % 9].transform.parent;
        Debug.Log("重新刷新为" + (getFinalRewardValueIndex() % 9) + " : "+getFinalRewardValueIndex());
        select_obj.transform.localPosition = Vector3.zero;
        curTurntabelIndex = getFinalRewardValueIndex();
        GzUguiTools.ReSizeImg(img_icon_big);
        btn_RewardOK.SetActive(false);
        btn_NoGetGO.SetActive(true);
        btn_ADGetGO.SetActive(true);
        showRewardTipsNode.SetActive(true);
    }

    public void showRewardOK(string str) {
        // After a claim, only the OK button stays visible and the amount shows in getValue.
        btn_RewardOK.SetActive(true);
        btn_ADGetGO.SetActive(false);
        btn_NoGetGO.SetActive(false);
        getValue.text = str;
        txt_cur_can_get_value.text = "";
    }

    public void btn_RewardOKLogic() {
        UIManager.Instance.closeUI();
    }

    public void Update () {
        delayTime += Time.deltaTime;
        if (delayTime > 1.0f ) {
            // Subtracting 1 instead of resetting to 0 keeps the leftover time, so the refresh
            // stays on a one-second rhythm.
            delayTime -= 1.0f;
            refreshCount();
        }
    }

    private void setTitleCenterLight() {
        setTitleImageColor(true);
    }

    private void setTitleCenterFade() {
        setTitleImageColor(false);
    }
}
