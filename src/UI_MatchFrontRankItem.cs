/*
 * Fills one row of the previous-match ranking with a player's name, stage and the first reward of
 * that rank. init must run first, since refresh writes through the three Text fields it finds
 * among the row's children.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MatchFrontRankItem : MonoBehaviour
{
    #region "Field"
    public Text playName;
    public Text stage;
    public Text redPacket;
    #endregion "Field"
    #region "Method"	
    public void init()
    {
        this.playName = base.transform.Find("player_name").GetComponent<Text>();
        this.stage = base.transform.Find("stage_num").GetComponent<Text>();
        this.redPacket = base.transform.Find("money_num").GetComponent<Text>();
    }

    public void refresh(ABS_RankItem item)
    {
        if (item == null)
        {
            Debug.LogError("上期比赛排行数据有问题");
            Debug.LogError(RankFrontMatchSystem.Instance.getBaseMessage());
        }
        this.playName.text = item.user_name;
        this.stage.text = item.getValueOfStageID() + "-" + item.getValueOfStageSubID();

        // The reward is looked up by the item's own rank_id, and only rewardList[0] is shown.
        this.redPacket.text = MatchRewardSystem.Instance.getRankRewardOfRankIndex(item.rank_id).rewardList[0].getCurrencyRewardOfShowString();
    }
    #endregion "Method"
}
