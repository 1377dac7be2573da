/*
 * Sequences one attack's animation as a chain of callbacks: setAttackAniData queues a BattleParam
 * and starts the move, and each finished clip reports back through actionAniOver, which picks the
 * next step: optional skill intro, attack, move back, damage display. The head of
 * curBattleParamList is the attack in progress; it is removed once the attacker is back in place,
 * and the next role's action is then scheduled. Damage numbers pop in staggered waves from a pool
 * of five ViewBattleJumpBlood objects that initOther finds under the battle object. Move durations
 * are scaled by ViewBattleManager's speed factors.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ViewBattleAniManager : SingletonMono<ViewBattleAniManager>, AniEventInterface
{
    public bool AUTO_PLAY;

    /// <summary>
    /// Queue of attacks; only index 0 is animated, and it stays until moveBackLogic removes it.
    /// </summary>
    public List<BattleParam> curBattleParamList = new List<BattleParam>();

    //优化的时间
    public const float MOVE_TIME = 0.5f;

    /// <summary>
    /// 弹字变量
    /// </summary>
    public List<ViewBattleJumpBlood> pop_damage_effect_list = new List<ViewBattleJumpBlood>();

    public float posOffsetY = 20;

    public float popTextTime = 0.8f;
    public float startScale = 0.3f;
    public float iStartPosY = 130;
    public float eStartPosY = 185;
    public float startPosX = 40;

    //状态
    public const int S_NULL = 0;
    public const int S_MOVE = 1;
    public const int S_SHOW_SKILL = 2;
    public const int S_ATTACK = 3;
    public const int S_BACK = 4;
    public const int S_DIE = 5;
    public const int S_OVER = 6;

    /// <summary>
    /// Step of the attack at the head of the queue; setSta ignores a repeat of the current value.
    /// </summary>
    public int sta = 0;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        aniLogic();
    }

    public void setAttackAniData(BattleParam bp)
    {
        // sta is forced to S_NULL first, otherwise a new attack arriving while sta is still S_MOVE
        // would be dropped by setSta's same-value check.
        sta = S_NULL;

        curBattleParamList.Add(bp);

        setSta(S_MOVE);
    }

    public void setSta(int value)
    {
        BattleParam bp = getCurBattleParam();

        // Returns quietly when no attack is queued.
        if (bp == null)
            return;

        if (sta == value)
            return;

        // The listener is set again on every state change, so actionAniOver receives the current
        // attacker's clip endings.
        sta = value;

        //优化 又要重新设置 对象类
        bp.viewAttackRole.roleAni.aniEvent.setAniEventInterface(this);

        switch (sta)
        {
            case S_MOVE:
                moveLogic(bp);
                break;
            case S_ATTACK:
                attackLogic(bp);
                break;
            default:
                break;
        }
    }

    // --- 行为逻辑 ---

    public void attackLogic(BattleParam bp)
    {

        bool isBack = bp.attackRole.isEnemy();

        bool atkPos = false;
        if(!bp.attackRole.isMoveFace() && isBack)
        {
            atkPos = true;
        }
        //敌人 且 不近身 进攻时 会反转朝向 
        getCurBattleParam().viewAttackRole.roleAni.aniEvent.playAttack(atkPos);

        // The sound uses the level-based key from getAttackSoundKey and the delay from the
        // attacker's dictionary entry.
        Singleton<GzSoundResManager>.Instance.playAudioOfAttack(bp.attackRole.getAttackSoundKey(), bp.attackRole.getBattleDictRoleItem().getDelayTime());
    }
    // --- 动画逻辑 ---
    public void aniLogic()
    {
    }

    public BattleParam getCurBattleParam()
    {
        if (curBattleParamList.Count > 0)
        {
            return curBattleParamList[0];
        }
        return null;
    }

    public void moveLogic(BattleParam bp)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("向目标移动");

        sb.append(bp.attackRole.getMessage());
        sb.append("先获得攻击位置");


        //目标移动
        attackPosition = getMoveToPosition(bp.viewAttackRole, bp.viewTargetRole);


        Vector3 pos;
        // Move-to-face attackers go to attackPosition1, all others to attackPosition0 of the slot
        // chosen by getMoveToPosition.
        if (bp.viewAttackRole.isMoveFace())
        {
            sb.append("使用技能  向 技能 "+ attackPosition.attackPosition1.ToString()+"位置移动");
            pos = attackPosition.attackPosition1.position;

        }
        else
        {
            sb.append("普通攻击  向 普通攻击 " + attackPosition.attackPosition0.ToString() + "位置移动");
            pos = attackPosition.attackPosition0.position;
        }


        // Tween and move clip share one scaled duration, e.g. 0.5 s at speed 2 gives 1 s.
        GzDoTween.tweenWorldMove(bp.viewAttackRole.gameObject, pos, getTimeOfLogicOfAction(MOVE_TIME));

        bp.viewAttackRole.roleAni.aniEvent.playMove(getTimeOfLogicOfAction(MOVE_TIME));
    }


    ViewBattleAttackPosition attackPosition;


    public const float BACK_MOVE_TIME = 0.25f;

    /// <summary>
    /// 获得攻击目标的攻击站位
    /// </summary>
    /// <param name="vbr"></param>
    /// <param name="targetVr"></param>
    /// <returns></returns>
    public ViewBattleAttackPosition getMoveToPosition(ViewBattleOfRole vbr, ViewBattleOfRole targetVr)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("获得攻击位置");

        ViewBattleOfTeam team = vbr.getViewTeam();

        sb.append("当前是" + vbr.teamID.ToString() + "向" + targetVr.index + "位置攻击");

        ViewBattleAttackPosition curBattleAni=null;
        // Both cases use slots on the attacker's own view team: a self-team attacker uses the slot
        // at its own index, an enemy attacker the slot at the target's index.
        if (vbr.isSelfTeam())
        {
            curBattleAni = team.attackPosition[vbr.index];
        }
        else
        {
            curBattleAni = team.attackPosition[targetVr.index];
        }
        return curBattleAni;
    }

    //动画结束后
    public void actionAniOver(AniType aniType, string aniName, ViewRoleAni viewRoleAni)
    {
        switch (aniType)
        {
            case AniType.move:
                // With useSkill the skill intro runs and its waitSkillAni end leads to the attack;
                // without it the attack starts straight after the move.
                if (getCurBattleParam().useSkill)
                {
                    showSkillLogic();
                }
                else
                {
                    //优化瞬间位移
                    setSta(S_ATTACK);
                }
                
                break;
            case AniType.waitSkillAni:
                waitSkillAniLogic();
                break;
            case AniType.attack:
                attackOverLogic();
                break;
            case AniType.moveBack:
                moveBackLogic();
                break;
            case AniType.showDamage:
                showDamage();
                break;
            default:
                break;
        }
    }


    //展现技能
    public void showSkillLogic()
    {

        GzEventManager.Instance().triggerEvent((int)GzEvent.OPEN_SKILL_INTRODUCTION, GzEventParam.GetParam(getCurBattleParam().viewAttackRole, null));

        getCurBattleParam().viewAttackRole.roleAni.aniEvent.playWaitSkill();

        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(9, 0f);
    }

    public void waitSkillAniLogic()
    {
        GzEventManager.Instance().triggerEvent((int)GzEvent.CLOSE_SKILL_INTRODUCTION, null);
        //优化展现技能快一点开始打
        setSta(S_ATTACK);

    }

    public void attackOverLogic()
    {
        StringBuffer sb = new StringBuffer();
        ViewBattleOfRole bor = getCurBattleParam().viewAttackRole;

        float time = 0;
        int temMul = bor.battleRoleData.getBattleDictRoleItem().multiple;
        // Multi-hit roles take longer to return: with multiple 3 or more, (multiple - 1) ×
        // attack_multiple_time is added, so multiple 4 adds three steps to the 0.25 s base; below
        // 3 nothing is added.
        if(temMul>=3)
        {
            time = (temMul - 1) * BattleConstant.attack_multiple_time;
        }


        
        
        // Returns to local zero, the origin of the role's own slot.
        GzDoTween.tweenLocalMove(bor.gameObject, Vector3.zero, getTimeOfLogicOfAction(BACK_MOVE_TIME+time), null, DG.Tweening.Ease.Linear);
        bor.roleAni.aniEvent.playMoveBack();

    }

    public void moveBackLogic()
    {
        getCurBattleParam().viewAttackRole.roleAni.aniEvent.playStand();

        if (getCurBattleParam().viewAttackRole != null)
        {
            getCurBattleParam().viewAttackRole.reOrder();
        }


        // The finished attack leaves the queue only after the stand pose and reOrder, which still
        // read it as the head.
        curBattleParamList.RemoveAt(0);

        //优化 回去的时候就准备抽取下一个角色
        SingletonMono<ViewBattleManager>.Instance.battle.startWaitTimeOfNextRoleAction();
    }



    public void showDamage()
    {
        //播放弹字动画
        bool runHit = false;

        // A dead self-team target gets a delayed death; a dead enemy instead fires
        // W_E_GAME_PASS_BATTLE at once. Only a living target plays hit reactions.
        if (getCurBattleParam().viewTargetRole.battleRoleData.isDie())
        {
            if (getCurBattleParam().viewTargetRole.isSelfTeam())
            {
                StartCoroutine(playDie(getWaitDieShowTime()));
            }
            else
            {
                GzEventManager.Instance().triggerEvent((int)GzEvent.W_E_GAME_PASS_BATTLE, null);
            }
            

        }
        else
        {
            runHit = true;
        }

        BattleParam bp = getCurBattleParam();
        string damage = bp.getFinalValue();
        // Crit and skill hits share the emphasized text style; sementsCount sets how many numbers
        // pop.
        popDamageText(damage, getCurBattleParam().viewTargetRole, bp.isCrit || bp.useSkill, runHit, bp.sementsCount);
    }

    public void popDamageText(string damage, ViewBattleOfRole targetRole, bool isCrit, bool runHit,int sementsCount=1)
    {
        List<string> damageList = new List<string>();

        // Repeats the same value sementsCount times; with 0 nothing pops.
        for (int i= 0;i<sementsCount; i++)
        {
            damageList.Add(damage);
        }

        popDamageText(damageList, targetRole, isCrit, runHit);
    }

    public void popDamageText(List<string> damageList, ViewBattleOfRole targetRole, bool isCrit, bool runHit)
    {
        for (int i = 0; i < damageList.Count; i++)
        {
            // Entry i uses pool object i and is delayed by i × attack_multiple_time; only the last
            // entry is flagged isLast.
            StartCoroutine(playDamageEffect(pop_damage_effect_list[i],damageList[i], targetRole, isCrit, i, runHit, i==damageList.Count-1));
        }
    }
    
    IEnumerator playDamageEffect(ViewBattleJumpBlood effect, string damage, ViewBattleOfRole targetRole, bool isCrit, int index, bool runHit, bool isLast)
    {
        yield return new WaitForSeconds(BattleConstant.attack_multiple_time * index);
        effect.popDamageText(damage,targetRole,isCrit, 0);
        
        // Earlier pops step the bar down by their value; the last one refreshes it from the role's
        // data.
        if (isLast)
        {
            targetRole.refreshBlood();
        }else
        {
            targetRole.subBloodAni(damage);
        }


        if (runHit)
        {
            if(isLast)
            {
                targetRole.roleAni.aniEvent.playHit(1);
            }
            else
            {
                targetRole.roleAni.aniEvent.playHit(BattleConstant.TIME_QUICK_HIT);
            }
            
        }
    }

    public float getWaitDieShowTime()
    {
        int count = getCurBattleParam().sementsCount;
        // Death waits one step past the last pop plus DIE_EFECT_TIME: 3 segments give
        // DIE_EFECT_TIME + 3 × attack_multiple_time.
        return BattleConstant.DIE_EFECT_TIME + count * BattleConstant.attack_multiple_time;
    }

    public IEnumerator playDie(float waitTime)
    {
        // The target is captured before the wait, since by then the queue head may already be
        // another attack.
        ViewBattleOfRole vr = getCurBattleParam().viewTargetRole;
        yield return new WaitForSeconds(waitTime);

        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(103, 0f);

        vr.roleAni.aniEvent.playDie();

        // The role's animation object is hidden right after the die clip starts; for the self
        // team, the die effect at the same index in dieEffectList plays instead.
        vr.roleAni.aniEvent.gameObject.SetActive(false);

        //只有我方小队有死亡光效
        if (vr.isSelfTeam())
        {
            SingletonMono<ViewBattleManager>.Instance.getViewBattleTeam(TeamType.TT_SELF).dieEffectList[vr.index].playDieLogic();
        }
    }

    public static float getTimeOfLogicOfAction(float time)
    {
        // A multiplier on duration, so a factor above 1 slows things down: 0.5 s at 2 becomes 1 s.
        return time * SingletonMono<ViewBattleManager>.Instance.curBattleActionSpeed;
    }
    public static float getTimeOfLogicOfStage(float time)
    {
        return time * SingletonMono<ViewBattleManager>.Instance.curBattleStageSpeed;
    }

    public void initOther()
    {
        // Clears queued attacks and state, so a new battle starts from S_NULL.
        curBattleParamList.Clear();
        sta = S_NULL;

        GameObject battle_go = SingletonMono<ViewBattleManager>.Instance.battle.gameObject;

        //弹字
        pop_damage_effect_list = new List<ViewBattleJumpBlood>();

        ViewBattleJumpBlood jumpBlood;

        Transform tempTr;
        // Fetches exactly five damage_root children by path; if one is missing, Find returns null
        // and reading its gameObject throws.
        for (int i = 0; i < 5; i++)
        {
            tempTr = battle_go.transform.Find("UGUI_Anchor/battle_pop_damage_root/damage_root" + i);

            jumpBlood = tempTr.gameObject.GetComponent<ViewBattleJumpBlood>();
            jumpBlood.init();

            pop_damage_effect_list.Add(jumpBlood);
        }

    }
}
