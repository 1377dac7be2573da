/// <summary>
/// 转盘牌静态数据信息
/// ID,Platform_id,Version_id,turn_type,showIndex,prop_id,reward_num,get_probability,limit_turn_distance,desc
/// </summary>
    public class TurnDictItem : ABS_SystemItemDataOfLong
    {

    /// <summary>
    /// 转盘类型
    /// </summary>
		public int turn_type;

		/// <summary>
		/// 转盘数据系统id
		/// </summary>
		public int id;

    /// <summary>
    /// Slot on the wheel, matched by TurnDictSystem.getItemOfShowIndex.
    /// </summary>
    public int showIndex;
    public int prop_id;
    //奖励数量
    public string reward_num;
    public string desc;
    //生成图片的路径
    public string iconPath = "";

    //外部接口开始
    public int getIndex()
    {
        return id;
    }
    public int getShowIndex()
    {
        return showIndex;
    }
    public long getKey()
    {
        return id;
    }
    public string getMessage()
    {
        return "转盘ID"+id+" "+desc+":"+prop_id+":"+reward_num +" index "+showIndex+" path = "+iconPath;
    }

    /// <summary>
    /// 根据配置表的逻辑 产生对应的奖励信息
    /// </summary>
    public RewardItem getRewardItem(int buff_count =1)
    {
        StringBuffer s = new StringBuffer("转盘奖励逻辑");
        RewardItem ri = null;
        // Unknown prop_id values match no case and return null.
        switch (prop_id)
        {
            case 1://金币
                string value;
                // For coins, reward_num is a tier, not an amount: "3" reads coin_max (fallback
                // 900), "2" reads coin_normal (600), and anything else reads coin_little (300).
                if (reward_num == "3")
                {
                    value = GameConfig.GetValueOfString("coin_max","900");
                }
                else if (reward_num == "2")
                {
                    value = GameConfig.GetValueOfString("coin_normal", "600");
                }
                else
                {
                    value = GameConfig.GetValueOfString("coin_little", "300");//最小奖励的 数量
                }

                //如果是多倍状态 就乘以倍数
                if (buff_count > 1)
                {
                    // With the fallbacks, tier "2" and buff_count 3 give "1800"; RewardItem later
                    // also multiplies coin rewards by the per-second production.
                    value = StringMath.Mult(value, buff_count.ToString());
                }
                ri = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, CurrencyType.Coin, value);
                break;
            case 2://钻石
                string diamond_value;
                if (buff_count>1)
                {
                    // Diamonds and score use reward_num itself as the amount, multiplied by
                    // buff_count when it is above 1.
                    diamond_value = StringMath.Mult(reward_num, buff_count.ToString());
                }
                else
                {
                    diamond_value = reward_num.ToString(); 
                }
                ri = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, CurrencyType.Diamonds, diamond_value);
                break;
            case 3://转盘翻倍
                // Wheel multiplier rewards pass through without buff_count.
                ri = RewardItem.GetRewardItem(RewardType.RT_TURNTABLE_MULTIPLE, reward_num);
                break;
			case 4://送动物
				// The default stage's highest buyable level is passed as the value, and
				// getRewardOfAnimal then reads it as an animal id.
				ri = RewardItem.GetRewardItem(RewardType.RT_ANIMAL, Singleton<GameTempData>.Instance.getDefaultStageTempItem().getCanBuyMaxLv());
				break;
            case 5://奖励积分值
                string score_value;
                if (buff_count > 1)
                {
                    score_value = StringMath.Mult(reward_num, buff_count.ToString());
                }
                else
                {
                    score_value = reward_num.ToString();
                }
                ri = RewardItem.GetRewardItem(RewardType.RT_CURRENCY, CurrencyType.Score, score_value);
                break;
            case 101://红包的红利
                // The share-red value also passes through without buff_count.
                ri = RewardItem.GetRewardItem(RewardType.RT_SHARE_RED, reward_num);
                break;
        }
        return ri;
    }
}
