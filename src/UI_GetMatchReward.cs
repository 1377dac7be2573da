/*
 * Reward popup for the previous match ranking. show picks the action buttons that fit the claim
 * state reported by RankMatchSystem and lays out one or two reward icons from the reward list for
 * frontRankIndex. Claiming only happens through a rewarded ad. When adReward receives
 * AD_T_MATCH_RANK_REWARD, matchRankReward grants the rewards, marks them taken, sends the
 * GetMatchReward protocol and refreshes the match panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_GetMatchReward : MonoBehaviour , ABS_AD_UI {
    public GzAdEventSta adEventSta;
    
    public GameObject img_reward_score;
    public GameObject img_reward_diamond;

    public Text txt_reward_score_value;
    public Text txt_reward_diamond_value;
    
    public GameObject go_adGet;
    public GameObject go_close;
    //无激励视频
    public GameObject go_noGet;
    public GameObject go_can_not_get;

    public UI_Match uiMainMatch;

    public GameObject img_diamond_light;
    public GameObject img_score_light;

    void Start() {
        
    }
	
    void Update() {
		
    }


    /// <summary>
    /// Only starts the ad when one is prepared; the reward arrives later through adReward.
    /// </summary>
    public void btn_ADGet() {
        if (AD_CSJ.Instance().isPrepareRewardAD(adEventSta, true, false)) {
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_MATCH_RANK_REWARD, 0), false, false);
        }   
    }

    public void btn_Close() {
        gameObject.SetActive(false);
    }
    
    public void show() {
        // A fresh adEventSta is created on every show.
        adEventSta = new GzAdEventSta(this.GetType().Name);
        
        // All four action groups are hidden first, so only the branch chosen below becomes
        // visible.
        go_close.SetActive(false);
        go_adGet.SetActive(false);
        go_noGet.SetActive(false);
        go_can_not_get.SetActive(false);
        
        
        // Three states. If it can be claimed, the ad button and go_noGet show. If isCanNotGet is
        // true, only go_can_not_get shows. Otherwise only the close button shows.
        if (RankMatchSystem.Instance.isCanGet()) {
            go_adGet.SetActive(true);
            go_noGet.SetActive(true);
        } else if(RankMatchSystem.Instance.isCanNotGet()){
            go_can_not_get.SetActive(true);
        }
        else {
            go_close.SetActive(true);
        }

        List<RewardItem> rewardList  = getScoreReward();
        // A single item is drawn as the score icon centred at x 0, with its light at (0,157). With
        // two items, the score moves to x -168 and the diamond to x 168; item 0 feeds the diamond
        // text and item 1 feeds the score text.
        if (rewardList.Count == 1) {
            img_reward_diamond.gameObject.SetActive(false);
            img_reward_score.gameObject.transform.localPosition = new Vector3(0,img_reward_score.gameObject.transform.localPosition.y,0);
            txt_reward_score_value.text = rewardList[0].getRewardValueOfInt().ToString();
            img_diamond_light.SetActive(false);
            img_score_light.SetActive(true);
            img_score_light.transform.localPosition = new Vector3(0,157,0);
        }
        else {
            img_reward_diamond.gameObject.SetActive(true);
            img_reward_score.gameObject.transform.localPosition = new Vector3(-168,img_reward_score.gameObject.transform.localPosition.y,0);
            img_reward_diamond.gameObject.transform.localPosition = new Vector3(168,img_reward_score.gameObject.transform.localPosition.y,0);
            txt_reward_score_value.text = rewardList[1].getRewardValueOfInt().ToString();
            txt_reward_diamond_value.text = rewardList[0].getRewardValueOfInt().ToString();
            img_diamond_light.SetActive(true);
            img_score_light.SetActive(true);
            img_diamond_light.transform.localPosition = new Vector3(168,157,0);
            img_score_light.transform.localPosition = new Vector3(-168,157,0);
        }
        
        gameObject.SetActive(true);
    }


    /// <summary>
    /// When the front rank has no reward entry, the last reward item is used instead.
    /// </summary>
    public List<RewardItem> getScoreReward() {
        MatchRewardItem matchRewardItem = MatchRewardSystem.Instance.getRankRewardOfRankIndex(RankMatchSystem.Instance.frontRankIndex);
        if (matchRewardItem == null) {
            matchRewardItem = MatchRewardSystem.Instance.getLastItem();
        }

        return matchRewardItem.rewardList;
    }

    /// <summary>
    /// Ad types other than AD_T_MATCH_RANK_REWARD are ignored.
    /// </summary>
    public void adReward(AD_Param param) {
        AD_ShowType adShowType = param.ad_show_type;
        switch (adShowType) {
                case AD_ShowType.AD_T_MATCH_RANK_REWARD:
                    matchRankReward();
                    break;
                default:
                    break;
        }
    }

    public void adOver() {
    }
    

    /// <summary>
    /// The rank is marked as claimed before uiMainMatch.refresh, so the refreshed panel sees the
    /// claimed state.
    /// </summary>
    public void matchRankReward() {
        gameObject.SetActive(false);
        GameLogic.GetReward(getScoreReward());
        RankMatchSystem.Instance.setGetOver();
        SendProtocolLogic.SendProtocol_GetMatchReward();
        uiMainMatch.refresh();
    }
}
