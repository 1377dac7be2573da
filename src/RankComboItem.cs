/*
 * Leaderboard entry that adds an animal_id to the inherited rank fields.
 */
using UnityEngine;

//最新合成动物数据
public class RankComboItem :ABS_RankItem {
	public int animal_id;
}
