/*
 * Reward band for ranks startRank through endRank, keyed by startRank; setReward fills rewardList
 * and getShowRewardMessage joins the rewards' display strings with commas.
 */
using System.Collections.Generic;
using UnityEngine;

//比赛期数item
public class MatchRewardItem : ABS_SystemItemDataOfLong {
	public int startRank;
	public int endRank;
	//奖励数据
	string rewardStr;
	public List<RewardItem> rewardList = new List<RewardItem>();
	public long getKey() {
		return startRank;
	}
	public string getMessage() {
		
		return LitJson.JsonMapper.ToJson(this);
	}

	/// <summary>
	/// Parses "1:100,2:5" into currency rewards of type 1 amount 100 and type 2 amount 5. It
	/// appends, so a second call adds duplicates, and an entry lacking ':' throws.
	/// </summary>
	public  void setReward(string str) {
		string[] tmpArr;
		string[] strArr = str.Split(',');
		foreach (string tmpStr in strArr) {
			tmpArr = tmpStr.Split(':');
			var item = new RewardItem();
			item = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, (CurrencyType)int.Parse(tmpArr[0]), tmpArr[1]);
			this.rewardList.Add(item);
		}
	}
	
	public string getShowRewardMessage() {
		string str = "";
		for (int i = 0; i < rewardList.Count; i++) {
			if (i > 0) {
				str += ",";
			}
			str += rewardList[i].getCurrencyRewardOfShowString();
		}
		return str;
	}
}
