/*
 * One leaderboard entry keyed by rank_id, holding the player's name, head image URL and a packed
 * rank_value; a null URL gets the default head texture.
 */
using UnityEngine;

/*
 * 排行item
 * */
public class ABS_RankItem : ABS_SystemItemDataOfLong {
	public string user_id;
	public string user_name;
	public string user_wx_head_url;
	//排名的索引
	public int rank_id = -1;

	public int rank_value;
	public long getKey() {
		return this.rank_id;
	}
	public  string getMessage() {
		return "排名 "+rank_id+" 姓名 "+user_name;
	}

	//返回头像 缓存 id，纹理
	public Texture2D getHeadTexture() {
		if (this.user_wx_head_url == null) {
			return Singleton<TempResources>.Instance.GetTextureOfDefaultWXHead();
		} else {
			return WX_HeadManager.Instance.getTexture(user_wx_head_url);
		}
	}
	public int getValueOfAnimalID() {
		return rank_value;
	}
	/// <summary>
	/// A rank_value of 1203 reads as stage 12, sub-stage 3.
	/// </summary>
	public int getValueOfStageID() {
		return rank_value/100;
	}
	public int getValueOfStageSubID() {
		return rank_value%100;
	}
}
