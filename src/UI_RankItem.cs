/*
 * Draws one leaderboard row for UI_Rank. init caches child widgets by path. UI_Rank then sets
 * rank_index and index and calls refreshOfDefault or refreshOfMatch, which read entry rank_index-1
 * from the matching ranking system and pass it to refresh. refresh hides the row when there is no
 * entry, otherwise it sets the background, name, mode-specific details and rewards, head texture
 * and rank number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_RankItem : MonoBehaviour
{
    #region "Field"
    public CurrencyType t = CurrencyType.Diamonds;
    public Image rank_back;
    public RawImage head_icon;
    public Text playname;
    public Text playlv;
    public Text animal_name;
    public Text txt_rank_index;
    public int rank_index;
    public int index;

    public GameObject img_reward_node;
    public GameObject img_reward_reg_packet_node;
    public Text txt_reward_reg_packet_value;
    public GameObject img_reward_other_node;
    public Text txt_reward_diamonds_value;
    public Text txt_reward_Score;
    #endregion "Field"
    #region "Method"	
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void init()
    {
        this.rank_back = this.GetComponent<Image>();
        this.head_icon = transform.Find("head_icon").GetComponent<RawImage>();
        this.playname = transform.Find("player_name").GetComponent<Text>();
        this.playlv = transform.Find("player_lv").GetComponent<Text>();
        this.animal_name = transform.Find("mouse_name").GetComponent<Text>();
        this.txt_rank_index = transform.Find("rank_index").GetComponent<Text>();

        this.img_reward_node = transform.Find("rank_reward").gameObject;
        this.img_reward_reg_packet_node = img_reward_node.transform.Find("img_red_packet").gameObject;
        this.txt_reward_reg_packet_value = this.img_reward_reg_packet_node.transform.Find("reward_red_packet_value").GetComponent<Text>();
        this.img_reward_other_node = this.img_reward_node.transform.Find("img_other_reward").gameObject;
        this.txt_reward_diamonds_value = this.img_reward_other_node.transform.Find("diamond_reward/reward_value").GetComponent<Text>();
        this.txt_reward_Score = this.img_reward_other_node.transform.Find("score_reward/reward_value").GetComponent<Text>();
    }
    
    public void refreshOfDefault()
    {
        // rank_index is 1-based, while the ranking systems are indexed from 0.
        ABS_RankItem rci = RankComboSystem.Instance.getItemOfIndex(rank_index-1);
        refresh(rci, StageModeType.SMT_DEFAULT);
    }
    
    public void refreshOfMatch()
    {
        ABS_RankItem rci = RankMatchSystem.Instance.getItemOfIndex(rank_index - 1);
        refresh(rci, StageModeType.SMT_MATCH);
    }
    
    public void refresh(ABS_RankItem rci, StageModeType smt)
    {
        // Hiding the row and returning on null lets the last page show only as many rows as there
        // are entries.
        if (rci == null)
        {
            this.gameObject.SetActive(false);
            return;
        }
        this.gameObject.SetActive(true);
        // Ranks 1 to 3 get their own background and hide the number text. A row keeps its sprite
        // across pages, so rows at positions 0 to 2 showing rank 4 or lower are reset to
        // background 4. Ranks 1 to 3 only ever land in positions 0 to 2, so rows at positions 3
        // and 4 never hold a top-three sprite.
        if (rank_index <= 3)
        {
            rank_back.sprite = UtilOfPrefab.GetSprite("ui/rank/rank_list_" + rank_index + "_bg");
            txt_rank_index.gameObject.SetActive(false);
        }
        else
        {
            if (index < 3)
            {
                rank_back.sprite = UtilOfPrefab.GetSprite("ui/rank/rank_list_" + 4 + "_bg");
                txt_rank_index.gameObject.SetActive(true);
            } else {
                txt_rank_index.gameObject.SetActive(true);
            }
        }
        playname.text = rci.user_name;

        // Default mode shows the entry's animal name, or an empty string if the animal is unknown,
        // and hides the reward block.
        if (smt == StageModeType.SMT_DEFAULT)
        {
            AnimalDictItem item = AnimalDictSystem.Instance().getAnimalItemOfID(rci.getValueOfAnimalID());
            playlv.text = "";
            animal_name.text = item != null ? item.ani_name : "";
            animal_name.gameObject.SetActive(true);
            img_reward_node.SetActive(false);
        }
        else
        {
            playlv.text = "关卡 " + rci.getValueOfStageID() + "-" + rci.getValueOfStageSubID();
            this.animal_name.gameObject.SetActive(false);
            this.img_reward_node.SetActive(true);
            // Rewards come from MatchRewardSystem by rank_index. A single reward shows in the red
            // packet node; two or more show items[0] as diamonds and items[1] as score.
            List<RewardItem> items = MatchRewardSystem.Instance.getRankRewardOfRankIndex(rank_index).rewardList;
            img_reward_reg_packet_node.SetActive(items.Count == 1);
            img_reward_other_node.SetActive(items.Count > 1);
            if (items.Count == 1)
            {
                txt_reward_reg_packet_value.text = items[0].getRewardValueOfInt() + "";
            } else
            {
                txt_reward_diamonds_value.text = items[0].getRewardValueOfInt() + "";
                txt_reward_Score.text = items[1].getRewardValueOfInt() + "";
            }
            GzBaseDebug.NOT_WORKING();
        }

        // The head texture and rank number are set in both modes, after the mode-specific part.
        head_icon.texture = rci.getHeadTexture();
        txt_rank_index.text = rank_index.ToString();
    }
    #endregion "Method"
}
