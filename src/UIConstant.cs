/*
 * Holds sprite names and resource paths, mostly under the public folder, for currency icons in
 * small, mid, big and super sizes, reward icons and the 5- and 10-box rewards. They are plain
 * string constants, so a renamed or moved asset must be changed here as well or the load path will
 * not match.
 */
using UnityEngine;

public class UIConstant {
	public const string SPRITE_NAME_NOT_ANI = "weizhi";
	public const string UI_SHOP_ANIMAL_LOCK = "ani_lock";
	public const string UI_SHOP_CURRENCY_COIN = "public/icon_currency_coin_small";
	public const string UI_SHOP_CURRENCY_DIAMOND = "public/icon_currency_diamond_small";
	public const string UI_SHOP_CURRENCY_MATCH = "public/icon_currency_match_small";
	public const string UI_SHOP_CURRENCY_RED = "public/icon_currency_red_small";
	public const string UI_SHOP_CURRENCY_SCORE = "public/icon_currency_score_small";
	public const string UI_SHOP_CURRENCY_INVITATION = "public/icon_currency_invitation_small";

	public const string UI_SHOP_CURRENCY_COIN_MID = "public/icon_currency_coin_mid";
	public const string UI_SHOP_CURRENCY_MATCH_MID = "public/icon_currency_match_mid";
	/// <summary>
	/// Has the same path as UI_REWARD_LITTLE_COIN, so both constants show one sprite, and changing
	/// one string leaves the other unchanged.
	/// </summary>
	public const string UI_SHOP_CURRENCY_COIN_BIG = "public/reward_little_coin";
	public const string UI_SHOP_CURRENCY_MATCH_BIG = "public/icon_match";
	public const string UI_CURRENCY_COIN_SUPER = "public/icon_currency_coin_super";
	public const string UI_CURRENCY_BIG_SCORE = "public/icon_currency_score_big";
	public const string UI_CURRENCY_BIG_COIN = "public/reward_large_coin";
	public const string UI_CURRENCY_BIG_DIAMOND = "public/icon_currency_diamond_big";


	public const string UI_REWARD_MID_COIN = "public/reward_mid_coin";
	public const string UI_REWARD_LITTLE_DIAMOND = "public/reward_little_diamond";
	public const string UI_REWARD_LITTLE_COIN = "public/reward_little_coin";

	public const string UI_REWARD_5BOX = "public/reward_5";
	public const string UI_REWARD_10BOX = "public/reward_10";
}
