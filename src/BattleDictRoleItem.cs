/// <summary>
/// One row of role configuration, stored in BattleDictRoleSystem under role_id. Combat stats are
/// kept as strings. getMessage and encode both return the whole object as LitJson text.
/// getDamageTime gives the delay before damage is shown, getDelayTime gives the audio delay, and
/// getAnimalDictItem looks up the AnimalDictSystem entry with the same role_id.
/// </summary>
public class BattleDictRoleItem : ABS_SystemItemDataOfLong
{
    public int role_id = 1;

    public AttackMoveType attack_move_type;

    public string attack_damage = "6";
    public string blood = "25";
    public string skill_damage = "11";
    public int multiple = 1;
    public int crit_value;

    public int skill_id;
    public string skill_name;
    public int use_skill_rate;

    public float delayDamageTime = 0.25f;

    public bool isFly;

    public float audio_delay_time;

    public long getKey()
    {
        return role_id;
    }

    public string getMessage()
    {
        return encode();
    }

    public string encode()
    {
        return LitJson.JsonMapper.ToJson(this);
    }


    /// <summary>
    /// 获得演出层的伤害时间
    /// </summary>
    /// <returns></returns>
    public float getDamageTime()
    {
        // While ViewAniTimeDebugging.FLAG_LOGIC is on, only the role whose id matches the
        // debugging instance gets diffTime added. For example, 0.25 with a diffTime of 0.1 gives
        // 0.35, and every other role keeps 0.25.
        if (ViewAniTimeDebugging.FLAG_LOGIC)
        {
            if (this.role_id == Singleton<ViewAniTimeDebugging>.Instance.role_id)
            {
                return delayDamageTime + Singleton<ViewAniTimeDebugging>.Instance.diffTime;
            }
            else
            {
                return delayDamageTime;
            }
        }else
        {
            return delayDamageTime;
        }
    }

    public string getTalkString()
    {
        return "无敌是多么寂寞！";
    }

    public AnimalDictItem getAnimalDictItem()
    {
        AnimalDictItem adi = AnimalDictSystem.Instance().getAnimalItemOfID(role_id);
        return adi;
    }

    public float getDelayTime()
    {
        return audio_delay_time;
    }

}
