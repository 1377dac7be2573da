/*
 * Lazily created single list of rank entries. setData clears it, then adds one entry per server
 * row with rank as key, name, value, head URL and user id, and queues each head image for
 * download. The list passed in must not be null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankComboSystem : ABS_RankSystem<ABS_RankItem> {


	private static RankComboSystem instance;

	public static RankComboSystem Instance {
		get {
			if (instance == null) {
				instance = new RankComboSystem();
			}
			return RankComboSystem.instance;
		}
	}

	public void setData(List<Protocol_Data_Rank_GetMatchRank> lst) {
		clear();
		ABS_RankItem item;
		Protocol_Data_Rank_GetMatchRank tmp;
		for (int i = 0; i < lst.Count; i++) {
			tmp = lst[i];
			item = new ABS_RankItem();
			item.rank_id = tmp.rank;
			putData(item);
			item.user_name = tmp.name;
			item.rank_value = tmp.num;
			item.user_wx_head_url = tmp.headImageUrl;
			item.user_id = tmp.userId;

			//下载头像
			WX_HeadManager.Instance.addHead(item.user_wx_head_url);
		}
	}
}
