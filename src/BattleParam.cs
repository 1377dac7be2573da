/*
 * Holds one attack's inputs and works out its damage as decimal strings through StringMath. A
 * constructor fills in attack and skill damage, the two chances and the segment count, either from
 * the attacker's role data or from explicit values. Callers may then set hasBuffStrengthen and
 * damage_reduction_rate before calling checkLogic. That method rolls for skill and crit, picks
 * skill or plain damage, multiplies it for a crit and for the ad boost, and applies the reduction.
 * It stores the results in finalAttack and finalValue, which the two getters return.
 */
using System;
using UnityEngine;


[Serializable]
public class  BattleParam 
{
    /// <summary>
    /// 关卡信息
    /// </summary>
    public int stage_id;
    /// <summary>
    /// 小关卡信息
    /// </summary>
    public int stage_sub_id;
    /// <summary>
    /// 回合数
    /// </summary>
    public int round_id;
    /// <summary>
    /// 平A数值
    /// </summary>
    public string attack_damage;
    /// <summary>
    /// 技能伤害
    /// </summary>
    public string skill_damage;
    /// <summary>
    /// 释放技能的机率
    /// </summary>
    int useSkillRate;
    /// <summary>
    /// 是否暴击的机率
    /// </summary>
    int isCritRate;
    /// <summary>
    /// 暴击倍数
    /// </summary>
    int critMultiple = 2;
    /// <summary>
    /// 是否释放技能
    /// </summary>
    public bool useSkill;
    /// <summary>
    /// 释放暴击专用的字符串
    /// </summary>
    public const string critValue = "2";

    /// <summary>
    /// 是否暴击
    /// </summary>
    public bool isCrit;
    /// <summary>
    /// 分几段攻击
    /// </summary>
    public int sementsCount=1;
    /// <summary>
    /// 伤害减免 减免的百分比
    /// </summary>
    public int damage_reduction_rate = 0;
    /// <summary>
    /// 最终攻击是多少
    /// </summary>
    public string finalAttack;
    /// <summary>
    /// 最后的结果
    /// </summary>
    public string finalValue;
    /// <summary>
    /// 分算下来一段的量
    /// </summary>
    public string oneSegmentsValue;
    /// <summary>
    /// 加强
    /// </summary>
    public bool hasBuffStrengthen;
    /// <summary>
    /// 攻击者角色
    /// </summary>
    public BattleRole attackRole;
    /// <summary>
    /// 要攻击的角色
    /// </summary>
    public BattleRole targetRole;
    /// <summary>
    /// 发动攻击者界面
    /// </summary>
    public ViewBattleOfRole viewAttackRole;
    /// <summary>
    /// 攻击目标界面
    /// </summary>
    public ViewBattleOfRole viewTargetRole;
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="_attackRole"></param>
    /// <param name="_targetRole"></param>
    public BattleParam(ViewBattleOfRole _attackRole, ViewBattleOfRole _targetRole)
    {
        viewAttackRole = _attackRole;
        viewTargetRole = _targetRole;
        // checkLogic reads these role objects in its test branches, so both views passed in must
        // carry battleRoleData.
        attackRole = _attackRole.battleRoleData;
        targetRole = _targetRole.battleRoleData;
        // Skill chance, crit value and multiple come from the role's dictionary entry, and the
        // multiple becomes sementsCount.
        initData(attackRole.attack_damage,
            attackRole.skill_damage,
            attackRole.getBattleDictRoleItem().use_skill_rate,
            attackRole.getCritRate(),
            attackRole.getBattleDictRoleItem().crit_value,
            attackRole.getBattleDictRoleItem().multiple
            );
    }
    public void initData(
        string _attack_damage,
        string _skill_damage,
        int _useSkillRate=0,
        int _isCritRate=0,
        int critValue=2,
        int _sementsCount=1,
        BattleBuffSystem battleBuffSystem=null
            )
    {
        // Only these five fields are set here, so hasBuffStrengthen and damage_reduction_rate keep
        // their values, which are false and 0 on a new object.
        attack_damage = _attack_damage;
        skill_damage = _skill_damage;
        useSkillRate = _useSkillRate;
        isCritRate = _isCritRate;
        critMultiple = critValue;
        sementsCount = _sementsCount;
    }
    /// <summary>
    /// Builds a parameter set from plain values with no views, so attackRole and targetRole are
    /// left null.
    /// </summary>
    public BattleParam(
        string _attackValue,
        string _skillValue,
        int _useSkillRate=0,
        int _isCritRate=0,
        int critValue=2,
        int _sementsCount=1,
        BattleBuffSystem battleBuffSystem=null
            )
    {
        initData(_attackValue, _skillValue, _useSkillRate, _isCritRate, critValue, _sementsCount, battleBuffSystem);
    }

    /// <summary>
    /// 检查战斗逻辑
    /// </summary>
    public void checkLogic()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("计算一次的战斗公式");
        // Both chances are rolled again on every call, so calling checkLogic twice can give
        // different damage.
        useSkill = GzUnityTools.isRandomBool(useSkillRate);
        sb.append("使用技能的机率" + useSkillRate);
        isCrit = GzUnityTools.isRandomBool(isCritRate);
        sb.append("暴击的机率" + isCritRate);
        // The GzTest flags override the roll, and forced skill use takes priority over forced
        // no-skill.
        if (GzTest.TEST_FORCE_USE_SKILL)
        {
            Debug.Log("强制使用技能");
            useSkill = true;
        }
        else if (GzTest.TEST_FORCE_NU_SKILL)
        {
            useSkill = false;
        }

        // Skill damage replaces plain damage rather than being added to it.
        string attackValue = useSkill ? skill_damage : attack_damage;
        sb.append("是否使用技能" + useSkill + " 是否暴击" + isCrit);
        sb.append("使用攻击" + attackValue + "参与攻击");
        sb.append("共" + sementsCount + "段攻击");
        if (GzTest.TEST_FORCE_CRIT)
        {
            isCrit = true;
        }
        // The crit and the ad boost multiply in turn, so a base of 150 becomes 300 with a crit and
        // 600 with the boost as well.
        if (isCrit)
        {
            attackValue = StringMath.Multiply(attackValue, critMultiple.ToString());
        }
        if (hasBuffStrengthen)
        {
            attackValue = StringMath.Multiply(attackValue, "2");
            sb.append("广告加强 进行伤害翻倍");
        }
        // finalAttack keeps the damage before any reduction, which is what getFinalAttackValue
        // returns.
        finalAttack = attackValue;
        sb.append("最终攻击是" + finalAttack);
        // The trace labels the rate as parts per ten thousand; a zero or negative rate skips the
        // subtraction and leaves finalValue equal to finalAttack.
        if (damage_reduction_rate>0)
        {
            sb.append("有伤害减免 减免 万分之 "+damage_reduction_rate);
            finalValue = StringMathTools.sub_Percentage(finalAttack, damage_reduction_rate + "");
        }
        else
        {
            finalValue = finalAttack;
        }
        // Under these test flags the hit equals the target's current blood, for self attackers or
        // for enemy attackers, and the self flag is checked first.
        if (GzTest.TEST_SELF_ATTACK)
        {
            if (attackRole.isSelf())
            {
                finalValue =targetRole.curBlood;
            }
        }
        else if(GzTest.TEST_ENEMY_ATTACK)
        {
            if (attackRole.isEnemy())
            {
                finalValue = targetRole.curBlood;
            }
        }
    }
    /// <summary>
    /// 获取最终伤害值 经过多种计算公式的结果值
    /// </summary>
    /// <returns></returns>
    public string getFinalValue()
    {
        // Stays null until checkLogic has run at least once.
        return finalValue;
    }
    /// <summary>
    /// 获取最终攻击是多少 单次攻击
    /// </summary>
    /// <returns></returns>
    public string getFinalAttackValue()
    {
        // Also null before checkLogic; it includes the crit and boost multipliers but not the
        // reduction.
        return finalAttack;
    }
}
