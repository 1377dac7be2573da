/*
 * Lazily created match leaderboard plus the player's own reward state. setData rebuilds the rows
 * and queues head downloads the same way RankComboSystem does, and expects a non-null list.
 * selfStatus drives the RT_MATCH_MODEL red dot, which is lit only while the reward can be claimed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankMatchSystem : ABS_RankSystem<ABS_RankItem>
{

	public int selfRankIndex = -1;

	public int selfStatus = 0;//0不可用，1可以获取，2已获取

	public int frontRankIndex = 0;

	public int frontRankStage = 0;

	//缓存数据
	private static RankMatchSystem instance;

	public static RankMatchSystem Instance {
		get {
			if (instance == null) {
				instance = new RankMatchSystem();
			}
			return RankMatchSystem.instance;
		}
	}


	public void setData(List<Protocol_Data_Rank_GetMatchRank> lst) {
		clear();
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


			//下载头像
			WX_HeadManager.Instance.addHead(item.user_wx_head_url);
		}
	}

	public bool isGetOver() {
		return selfStatus == 2;
	}
	public bool isCanGet() {
		return selfStatus == 1;
	}
	public bool isCanNotGet() {
		return selfStatus==0;
	}
	/// <summary>
	/// Marks the reward as claimed but leaves the red dot as it was; call checkRedDot afterwards to
	/// clear it.
	/// </summary>
	public void setGetOver() {
		this.selfStatus = 2;
	}
	//检测前10闪不闪烁
	public void checkRedDot() {
		RedDotVatSystem.GetInstance().setRedDotValue(RedDotConstant.RT_MATCH_MODEL, this.isCanGet());
	}
}
