/*
 * Holds one static table row for an animal: its id, level, combo type, image and coin values, with
 * numeric amounts kept as strings for StringMath. Production figures exist twice: the base values
 * from the table, and temp_ copies scaled by the current BT_PRODUCE research percentage.
 * buff_produce_lv records which research level the temp_ copies were built for. The production
 * getters call checkBuffProduceLv, so the copies are rebuilt lazily whenever that level changes.
 * setProduceCoinSec replaces the base values and marks the cache stale.
 */
using UnityEngine;
[System.Serializable]
public class AnimalDictItem : ABS_SystemItemDataOfLong
{
    /// <summary>
    /// 动物id
    /// </summary>
    public int ani_id;
    public string ani_name;
    public int lv;
    public ComboType combo_type;
    public string animal_img;
    public string buy_animal_coin_value = "0";
    public int buy_animal_diamond_value;
    public string sell;
    public string produce_coin_sec = "10";
    public string produce_coin_count = "50";
    public string produce_match_coin_sec = "10";
    public string buy_coin_formula;
    public string max_ad_get_coin = "10";

    //为了计算预估方便，设置当前等级动物的临时产金值为产金值
    public string  temp_produce_coin_count ="50";
    //为计算预估方便，设置当前等级动物产金时间(s)的临时产金时间s为 产金时间s
    public string temp_produce_coin_sec = "10";

    //已经存储的对应科技等级，用于优化 如果这个参数和当前参数不匹配了，就说明需要重建的数据等级
    public int buff_produce_lv = -1;


    /// <summary>
    /// 设置产生金币的时间(s)
    /// </summary>
    /// <param name="value"></param>
    public void setProduceCoinSec(string value)
    {

        // The passed value becomes the base coin count, and produce_coin_sec is derived from it
        // with StringMath.Dev against ViewColumnSystem.PRODUCE_MAX_INTERVALTIME.
        produce_coin_count = value;
       produce_coin_sec = StringMath.Dev(value, ViewColumnSystem.PRODUCE_MAX_INTERVALTIME.ToString());


        temp_produce_coin_count = produce_coin_count;
        temp_produce_coin_sec = produce_coin_sec;
        // Setting -1 marks the cache stale, so the next getter rebuilds the temp values from the
        // new base, unless the research level itself reads -1.
        buff_produce_lv = -1;
    }

    

    /// <summary>
    /// 检测产生金币等级
    /// </summary>
    public void checkBuffProduceLv()
    {
        // Recomputes only when the stored level differs from the current BT_PRODUCE level, so
        // repeated getter calls reuse the cached strings.
        if( isSameBuffProduceLv() == false)
        {
            int curProduceLv = Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_PRODUCE);

            // This percentage scales both base values below. The base fields are never modified
            // here, so every rebuild starts from unbuffed numbers.
            int curProduceLvValue = Singleton<BattleResearchVarData>.Instance.getCurLvPropertyValue(BuffType.BT_PRODUCE);

            StringBuffer sb = new StringBuffer("新的等级是" + curProduceLv + " 百分比值为" + curProduceLvValue);
            //计算产金值与产金时间
            temp_produce_coin_count = StringMathTools.calc_Percentage(produce_coin_count, curProduceLvValue.ToString(), true);
            temp_produce_coin_sec = StringMathTools.calc_Percentage(produce_coin_sec, curProduceLvValue.ToString(), true);
            // The level is recorded only after both values are rebuilt; that is what lets
            // isSameBuffProduceLv report the cache as current.
            buff_produce_lv = curProduceLv;
        }

    

    }


    /// <summary>
    /// 检测当前等级是否一致
    /// </summary>
    /// <returns></returns>
    
    public bool isSameBuffProduceLv()
    {
        if (buff_produce_lv == Singleton<BattleResearchVarData>.Instance.getLv(BuffType.BT_PRODUCE))
        {
            return true;
        }
        return false;
    }
    #region 接口实现逻辑
    /// <summary>
    /// The id is this row's key in AnimalDictSystem, so id lookups and AnimalVarItem.animal_id use
    /// ani_id.
    /// </summary>
    public long getKey()
    {
        return ani_id;
    }

    public string getMessage()
    {
        return ani_id + ":" + ani_name; ;
    }

    public string getSpriteName()
    {
        return animal_img;
    }

    public Texture2D getTexture2D()
    {
        return UtilOfPrefab.GetRoleHeadT2d(animal_img);
    }

    public Sprite getSprite()
    {
        return UtilOfPrefab.GetSprite("role_img/"+animal_img, false);
    }

    #endregion

    public bool isDefaultAnimal()
    {
        // COMBO_0 and Combo_37 count as default animals, and
        // AnimalVarSystem.getAllShowDataOfStageMode keeps only those.
        if(combo_type == ComboType.COMBO_0 || combo_type == ComboType.Combo_37)
        {
            return true;
        }
        return false;
    }

    public string getCurStageSellValue()
    {
        return sell;
    }

    public string getCurStageProduceValue()
    {
        // The cache is refreshed first, so the returned count reflects the current production
        // research level.
        checkBuffProduceLv();
        return temp_produce_coin_count;
    }

   

    public Sprite getHelfSprite()
    {
        return getSprite();
    }

    //动物产金时间
    public string getProduceCoinSec()
    {
        checkBuffProduceLv();
        return temp_produce_coin_sec;
    }

   
}
