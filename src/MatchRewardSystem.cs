/*
 * Lazily created list of reward bands. getRankRewardOfRankIndex scans them in order and returns
 * the first band whose inclusive range holds the rank, so rank 10 matches a 4–10 band, or null
 * when no band does.
 */
using UnityEngine;




public class MatchRewardSystem : ABS_SystemOfVectorOfLongT<MatchRewardItem> {

	//缓存数据
	private static MatchRewardSystem instance;

	public static MatchRewardSystem Instance {
		get {
			if (instance == null) {
				instance = new MatchRewardSystem();
			}
			return MatchRewardSystem.instance;
		}
	}
	

	//返回当前比赛排名的奖励
	public MatchRewardItem getRankRewardOfRankIndex(int rankIndex) {
		MatchRewardItem item ;
		for (int i = 0; i < size() ; i++) {
			item = getItemOfIndex(i) ;
			if (rankIndex>= item.startRank && rankIndex<= item.endRank ) {
				return item;
			}
		}
		return null;
	}
}
