/*
 * Holds one combatant's battle numbers: identity, level, slot, and health, attack and skill damage
 * kept as strings and worked through StringMath and StringMathTools. Stats come either from the
 * role dictionary entry plus every buff in BattleResearchVarData (initProperty) or from the
 * current stage sub-item (initPropertyOfEnemy); both finish by setting current health to max.
 * subBlood lowers health, clamps it at zero and honours the debug invincibility flags, and isLive
 * reads the result.
 */
using System;
using UnityEngine;

[Serializable]
public class BattleRole : ABS_SystemItemDataOfLong
{
    /// <summary>
    /// Shared counter for role_only_id: ids start at 10000 and rise by one for each BattleRole
    /// constructed in the process.
    /// </summary>
    public static long ROLE_ONLY_ID_COUNT = 10000;
    public long role_only_id = -1;  //唯一ID
    public int role_id;             //角色ID
    public int role_lv;
    public int role_position;

    /// <summary>
    /// Health is handled only through StringMath and StringMathTools; curBlood stays "-1" until an
    /// init method copies maxBlood into it.
    /// </summary>
    public string curBlood = "-1";
    public string maxBlood;

    public int damage_reduction;
    public int crit_rate;

    public TeamType teamID;

    public string attack_damage = "1";
    public string skill_damage = "1";


    public BattleRole(int _role_id, TeamType _teamID, int _lv)
    {
        this.role_id = _role_id;
        this.teamID = _teamID;
        this.role_lv = _lv;

        this.role_only_id = GetRoleOnlyID();
    }

    //敌人或者我方的
    public void initProperty()
    {
        BattleDictRoleItem bdi = getBattleDictRoleItem();
        // A role_id with no dictionary entry gives a role with zero health, which isLive reports
        // as dead, and no buffs are applied.
        if (bdi == null)
        {
            maxBlood = "0";
            curBlood = "0";
            return;
        }
        // Base values go in before buffs, because the percentage buffs scale whatever maxBlood and
        // attack_damage hold at that moment.
        initDataOfDefaultValue(bdi);

        initDataOfBuff();
    }

    private void initDataOfBuff()
    {
        StringBuffer message = new StringBuffer();
        message.append("战斗: BUFF ");

        BattleBuffSystem battleBuffSystem = Singleton<BattleResearchVarData>.Instance.getBattleBuffSystem();

        message.append("共有" + battleBuffSystem.size() + "个BUFF产生效果");
        BattleBuffItem bbi;
        for (int i = 0; i < battleBuffSystem.size(); i++)
        {
            bbi = battleBuffSystem.getItemOfIndex(i);
            message.append("第" + i + "个BUFF类型是" + bbi.buffType + " 值是 " + bbi.value);
            switch (bbi.getPropertyType())
            {
                case BuffType.BT_BLOOD:
                    message.append("增加攻击 原值 " + maxBlood);
                    // Current health is reset to the buffed max, so the health buff also sets the
                    // starting health.
                    maxBlood = StringMathTools.calc_Percentage(maxBlood, bbi.getValue().ToString(), true);
                    reSetCurBlood();
                    message.append("新值" + maxBlood);
                    break;

                case BuffType.BT_ATTACK:
                    message.append("增加攻击 原值 " + attack_damage);
                    attack_damage = StringMathTools.calc_Percentage(attack_damage, bbi.getValue().ToString(), true);
                    skill_damage = StringMathTools.calc_Percentage(skill_damage, bbi.getValue().ToString(), true);
                    message.append("新值" + attack_damage);
                    break;

                case BuffType.BT_DAMAGE_REDUCTION:
                    message.append("增加攻击 原值 " + damage_reduction);
                    // Damage reduction and crit are overwritten with the buff value, not added, so
                    // with several buffs of one type the last in the list wins.
                    damage_reduction = bbi.value;
                    message.append("新值" + damage_reduction);
                    break;

                case BuffType.BT_CRIT:
                    message.append("增加攻击 原值 " + crit_rate);
                    crit_rate = bbi.value;
                    message.append("新值" + crit_rate);
                    break;
                default:
                    break;
            }
        }
    }
    private void initDataOfADBuff()
    {
    }

    public bool hasADBossBuff()
    {
        return Singleton<BattleManager>.Instance.isADBossBuff();
    }

    public BattleDictRoleItem getBattleDictRoleItem()
    {
        return BattleDictRoleSystem.getInstance().getItemOfKey(this.role_id);
    }
    private void initDataOfDefaultValue(BattleDictRoleItem bdi)
    {
        this.maxBlood = bdi.blood;
        reSetCurBlood();
        this.attack_damage = bdi.attack_damage;
        this.skill_damage = bdi.skill_damage;
    }

    public void reSetCurBlood()
    {
        curBlood = maxBlood;
    }
    public long getKey()
    {
        return role_position;
    }

    public string getMessage()
    {
        return "位置" + role_position + "的角色是" + role_id + " 唯一ID " + role_only_id;
    }

    //是否存在角色
    public bool hasRole()
    {
        return role_id >= 0;
    }
    //是否存活
    public bool isLive()
    {
        // Alive needs both a non-negative role_id and a health string above "0"; the "-1" default
        // and "0" both fail.
        return hasRole() && StringMath.isBigger(curBlood, "0");
    }

    public void subBlood(string value)
    {
        // Debug switches: while a side's invincibility flag is on, hits on that side change
        // nothing.
        if (Singleton<ViewAniTimeDebugging>.Instance.SELF_INVINCIBLE && teamID == TeamType.TT_SELF)
            return;
        if (Singleton<ViewAniTimeDebugging>.Instance.ENEMY_INVINCIBLE && teamID == TeamType.TT_ENEMY)
            return;

        curBlood = StringMath.Sub(curBlood, value);

        // Health never drops below "0": 30 minus 50 is stored as "0".
        if (!StringMath.isBigger(curBlood, "0"))
        {
            curBlood = "0";
        }
    }

    public string getTeamMessage()
    {
        return "小队" + teamID.ToString() + "位置" + role_position;
    }

    public string getRoleMessage()
    {
        return "角色" + role_id;
    }

    public string getShorBattleMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append(getTeamMessage() + " 站在 " + role_position + " 位置 " + "生命" + curBlood + "是否活着" + isLive());
        return sb.getMessage();
    }

    public void initPropertyOfEnemy(StageTempData stageTempData)
    {

        // Enemy stats come from the stage table, walked mode, then stage, then sub-stage, instead
        // of the role dictionary; no buffs are applied on this path.
        StageSubItem ssi = StageManager.Instance().getItemOfKey((int)stageTempData.smt).getItemOfKey(stageTempData.curStageID).getItemOfKey(stageTempData.curStageSubID);

        maxBlood = ssi.blood;

        attack_damage = ssi.attack_damage;
        skill_damage = ssi.skill_damage;

        reSetCurBlood();
    }

    public bool isMoveFace()
    {
        return getBattleDictRoleItem().attack_move_type == AttackMoveType.MOVE_TO_FACE;
    }

    public bool isDie()
    {
        return !isLive();
    }

    public int getCritRate()
    {
        // Only self-team roles use their crit rate; enemies always report 0.
        if (teamID == TeamType.TT_SELF)
        {
            return this.crit_rate;
        }
        return 0;
    }

    public int getLv()
    {
        return role_lv;
    }


    public static long GetRoleOnlyID()
    {
        // Post-increment: hands out the current counter value, then advances it.
        return ROLE_ONLY_ID_COUNT++;
    }

    public void setNewData(BattleRole newBr)
    {
        // Copies identity only; role_position, health and damage stay as they were until
        // initProperty runs again, as reSetDataOfSelfTeamNew does right after.
        this.role_id = newBr.role_id;
        this.role_only_id = newBr.role_only_id;
        this.role_lv = newBr.role_lv;
    }

    public bool isEnemy()
    {
        return teamID == TeamType.TT_ENEMY;
    }

    public bool isSelf()
    {
        return teamID == TeamType.TT_SELF;
    }

    public int getAttackSoundKey()
    {
        // The key depends on level alone: a level 3 role gives 1003.
        return (1000 + role_lv);
    }
}
