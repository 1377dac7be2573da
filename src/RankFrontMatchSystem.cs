/*
 * Lazily created single list of rank entries. setData clears it, then stays empty on a null list
 * or adds one entry per server row with rank, name, value, head URL and user id. Unlike the other
 * rank lists, it queues no head downloads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankFrontMatchSystem : ABS_RankSystem<ABS_RankItem> {


	//缓存数据
	private static RankFrontMatchSystem instance;

	public static RankFrontMatchSystem Instance {
		get {
			if (instance == null) {
				instance = new RankFrontMatchSystem();
			}
			return RankFrontMatchSystem.instance;
		}
	}

	public void setData(List<Protocol_Data_Rank_GetMatchRank> lst) {
		clear();
		if (lst == null) {
			return;
		}
		ABS_RankItem item;
		Protocol_Data_Rank_GetMatchRank tmp;
		for (int i = 0; i < lst.Count; i++) {
			item = getItemOfIndex(i);
			tmp = lst[i];
			item = new ABS_RankItem();
			item.rank_id = tmp.rank;
			putData(item);
			item.user_name = tmp.name;
			item.rank_value = tmp.num;
			item.user_wx_head_url = tmp.headImageUrl;
			item.user_id = tmp.userId;
		}
	}
}
