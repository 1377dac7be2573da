/*
 * Drives the battle view as a scene singleton. Start runs init, which numbers the teams and
 * subscribes to the action-finished and enemy-died events, and then initOther, which loads the
 * battle prefab and rebinds the teams and UI panels. Each finished action reaches roundRoleOver,
 * which either switches stage mode through changeStaLogic or advances BattleRoundData and runs
 * roleAction. roleAction picks a live target, applies damage in playAttackAni and hands the
 * BattleParam to ViewBattleAniManager; when no actor or target remains, checkBattleOver branches
 * to win or loss. Stage changes go through battleOverNextStageLogic into playStageStart, and the
 * AD buff flag, needInBoss and the speed fields are shared by these paths.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class ViewBattleManager : SingletonMono<ViewBattleManager>, GzEventInterface, ABS_AD_UI
{
    /*当前战斗预制体*/
    public ViewBattleCoroutine battle;

    /*开始战斗   */
    public bool beginBattle = false;
    /// <summary>
    /// Battle instance counter: initOther increments it on every prefab reload, so the first load
    /// makes it 2. DebugLogBattleError compares a caller's value against it.
    /// </summary>
    public long battle_only_id = 1;
    /// <summary>
    /// 战斗攻击速度
    /// </summary>
    public float curBattleActionSpeed = 1f;
    /// <summary>
    /// Set by checkStageSpeed with the same rule, 0.5 in quick mode and 1 otherwise, but it is
    /// never pushed to the animations here.
    /// </summary>
    public float curBattleStageSpeed = 1f;
    /*有AD无限暴击等BUFF*/
    public bool hasADBuffStringthen = false;


    /*需要刷Boss*/
    public bool needInBoss = false;

    /*小队数据*/
    public ViewBattleOfTeam[] view_team = new ViewBattleOfTeam[2];

    private void Start()
    {
        // init works on the teams assigned in the scene. initOther then replaces view_team with
        // the teams found inside the freshly loaded prefab, so this order matters.
        init();
        initOther();
    }

    /// <summary>
    /// Local event bus. init registers this manager on it for BattleRoleOverAction and
    /// BattleEnemyDie, and gzEventListener receives those two keys. Every other event in this class
    /// is raised on the global GzEventManager instead.
    /// </summary>
    public GzEventSystem eventSystem = new GzEventSystem();
    public void init()
    {
        /*将索引 树  赋值给小队根据名称 ，不要搞错了 */
        for (int i = 0;i< view_team.Length; i++)
        {
            // getViewBattleTeam casts a TeamType straight to an array index, so slot order here
            // must match the enum values used for the self and enemy teams.
            view_team[i].teamID = (TeamType)i;
        }

        /*表示攻击结束了*/
        eventSystem.addEvent((int)GzEventType_Battle.BattleRoleOverAction, this);

        /*敌人死亡*/
        eventSystem.addEvent((int)GzEventType.BattleEnemyDie, this);
    }

    /// <summary>
    /// Holds the panels collected by initOther, so destroyBattlePrefab can call onDestroyLogic on
    /// each one before a new prefab replaces them.
    /// </summary>
    List<ABS_UI> uiLst = new List<ABS_UI>();

    /// <summary>
    /// These panel references, like the team array, are reassigned from the new prefab on every
    /// initOther.
    /// </summary>
    public UI_Map uiMap;
    public UI_Stage uiStage;
    public UI_Lost uiLost;
    public UI_BattleWin uiBattleWin;

    public UI_UseSkill uiUseSkill;
    public Battle_Boss_Warning ui_bossWarning;
    public UI_BattleBoss uiBattleBoss;
    // Update is called once per frame
    void Update()
    {
        // Runs QuickVarData's per-frame logic; its quick state is what checkActionSpeed and
        // checkStageSpeed read.
        Singleton<QuickVarData>.Instance.updateLogic();
    }

    public void initViewRole()
    {
    }
    /// <summary>
    /// 清除数据
    /// </summary>
    public void destroyAll ()
    {
        for (int i = 0; i < view_team.Length; i++)
        {
            view_team[i].destroyAll();
        }
    }
    /// <summary>
    /// 获取一个小队
    /// </summary>
    /// <param name="team"></param>
    /// <returns></returns>
    public ViewBattleOfTeam getViewBattleTeam (TeamType team)
    {
        // The team value is used as a raw index, so any value outside 0..view_team.Length-1 throws
        // IndexOutOfRangeException.
        return view_team[(int)team];
    }

    public ViewBattleOfRole getViewBattleRole(TeamType team,int rolePositionIndex)
    {
        // Returns whatever the team holds at that position; roleAction treats a null result as an
        // error and ends the battle.
        return getViewBattleTeam(team).getViewBattleRoleOfPosition(rolePositionIndex);
    }
    /// <summary>
    /// 获得攻击目标
    /// </summary>
    /// <returns></returns>
    public ViewBattleOfRole GetAttackTarget(ViewBattleOfRole vr)
    {
        StringBuffer sb = new StringBuffer("获得" + vr.getTeamMessage() + "的攻击 目标");
        ViewBattleOfRole viewRole = null;
        // The defending team is whichever team BattleConstant.GetNextTeam returns for the
        // attacker's team.
        TeamType nextTeam = BattleConstant.GetNextTeam(vr.teamID);
        sb.append("目标小队" + nextTeam.ToString());
        // Returns the first live role of that team, or null when none is left; roleAction treats
        // null as the end of the battle.
        viewRole = getViewBattleTeam(nextTeam).getFirstLiveRole();
        if (viewRole == null)
        {
            sb.append("已经没有目标");
        }
        else
        {
            sb.append("目标是" + viewRole.getShorBattleMessage());
        }
        return viewRole;
    }

    /// <summary>
    /// 角色发动攻击
    /// </summary>
    public void playAttackAni (ViewBattleOfRole attackRole,ViewBattleOfRole targetRole)
    {
        //计算将要播放动画的数据
        StringBuffer sb = new StringBuffer();
        // The param is built with the AD buff already applied when the attacker is on the self
        // team.
        BattleParam battleParam = getBattleParam(attackRole, targetRole);
        sb.append("行动开始 准备计算伤害");

        // Only self-team targets get their own damage_reduction; enemy targets keep whatever rate
        // BattleParam starts with.
        if (targetRole.isSelfTeam())
        {
            battleParam.damage_reduction_rate = targetRole.battleRoleData.damage_reduction;
        }
        sb.append("目标信息" + targetRole.getShorBattleMessage());
        // checkLogic runs before the final attack and damage values are read from the param.
        battleParam.checkLogic();
        sb.append("最终攻击力为"+ battleParam.getFinalAttackValue());
        string hurmValue = battleParam.getFinalValue();
        sb.append("最终伤害为" + hurmValue);

        sb.append("目标原生命" + targetRole.battleRoleData.curBlood + "遭受" + battleParam.sementsCount + " 段攻击 ");
        // The damage string is read once and subtracted sementsCount times, so every segment deals
        // the same amount. For example, a final value of "30" with 3 segments removes 90 from
        // curBlood.
        for (int i = 0;i < battleParam.sementsCount;i++)
        {
            targetRole.battleRoleData.subBlood(hurmValue);
        }
        sb.append("目标最终生命为" + targetRole.battleRoleData.curBlood );
        if (targetRole.isLive())
        {
            sb.append("目标还活着");
        }
        else
        {
            sb.append("目标已经死亡");
        }
        // HP has already been deducted in the data model before the animation manager receives the
        // param, and this method does not touch the view's blood bar.
        SingletonMono<ViewBattleAniManager>.Instance.setAttackAniData(battleParam);
    }

    /// <summary>
    /// 获取攻击参数
    /// </summary>
    /// <param name="attackRole"></param>
    /// <param name="targetRole"></param>
    /// <returns></returns>
    public BattleParam getBattleParam(ViewBattleOfRole attackRole, ViewBattleOfRole targetRole)
    {
        /*检测是否有特殊效果*/
        BattleParam battleParam = new BattleParam(attackRole,targetRole);
        // Only attackers on the self team get the buff check, so enemies never receive
        // hasBuffStrengthen here.
        if (attackRole.teamID == TeamType.TT_SELF)
        {
            checkBattleParamOfBuff(battleParam);
        }
        return battleParam;
    }
    
    /// <summary>
    /// 检查BUFF
    /// </summary>
    /// <param name="battleParam"></param>
    public void checkBattleParamOfBuff(BattleParam battleParam)
    {
        // Copies the flag only when it is true; otherwise the param keeps its own default.
        if (hasADBuffStringthen)
        {
            battleParam.hasBuffStrengthen = hasADBuffStringthen;
        }
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        // eventParam is ignored, and keys other than these two do nothing.
        switch (key)
        {
            case (int)GzEventType_Battle.BattleRoleOverAction: roundRoleOver();break;
            case (int)GzEventType.BattleEnemyDie: battleEnemyDie();break;
        }
    }

    /// <summary>
    /// 角色回合结束
    /// </summary>
    public void roundRoleOver()
    {
        //开始战斗之前不要再进行行动轮转
        if (!beginBattle)
        {
            // Action-finished events that arrive before startBattle sets beginBattle are dropped,
            // so turns do not rotate during setup.
            return;
        }
        // A pending boss entry or stage-mode change takes precedence over the next turn.
        // changeStaLogic restarts the battle without advancing BattleRoundData.
        if (hasChangeSta())
        {
            changeStaLogic();
            return;
        }
        // The round data must advance before roleAction reads curActionTeam and curActionIndex.
        Singleton<BattleRoundData>.Instance.nextAction();
        roleAction();
    }

    public ViewBattleOfRole getAttackTarget(ViewBattleOfRole vr)
    {
        return SingletonMono<ViewBattleManager>.Instance.GetAttackTarget(vr);
    }

    public void roleAction()
    {
        // Speed is checked again on every action, so turning quick mode on or off takes effect
        // from the next attack.
        checkActionSpeed();
        StringBuffer sb = new StringBuffer();
        sb.append("角色行动开始 ");
        sb.append("小队" + Singleton<BattleRoundData>.Instance.curActionTeam.ToString() + " 第 "+ Singleton<BattleRoundData>.Instance.curActionIndex+ "位置的人进行攻击 ");

        // An index of -1 means no role can act, and the battle is settled through checkBattleOver.
        if (Singleton<BattleRoundData>.Instance.curActionIndex == -1)
        {
            sb.append("没有可移动的角色 停止攻击");
            checkBattleOver();
            return;
        }
        ViewBattleOfRole viewBattleRole = SingletonMono<ViewBattleManager>.Instance.getViewBattleRole(Singleton<BattleRoundData>.Instance.curActionTeam, Singleton<BattleRoundData>.Instance.curActionIndex);
        // A valid index pointing to an empty slot is logged as an error and also ends the battle.
        if (viewBattleRole == null)
        {
            Debug.LogError(Singleton<BattleRoundData>.Instance.curActionTeam + ":" + Singleton<BattleRoundData>.Instance.curActionIndex);
            sb.append("角色为空" + Singleton<BattleRoundData>.Instance.getMessage());
            Debug.LogError(sb.getMessage());
            checkBattleOver();
            return;
        }
        // Raises the actor's mesh order to 5 so it draws above its team; reOrder in
        // ViewBattleOfRole puts it back to its index.
        viewBattleRole.setTopOrder();
        sb.append(viewBattleRole.getShorBattleMessage() + "进行开始行动");
        ViewBattleOfRole target = getAttackTarget(viewBattleRole);
        // The target must be non-null and still alive; otherwise no attack happens and the battle
        // is checked for its end.
        if (target != null && target.isLive())
        {
            sb.append("目标是" + target.getShorBattleMessage());
            playAttackAni(viewBattleRole, target);
        } else
        {
            /*没有目标*/
            sb.append("没有目标 或是 目标已经死了");
            checkBattleOver();
        }
    }
    /// <summary>
    /// 检查 战斗是否结束
    /// </summary>
    public void checkBattleOver()
    {
        // The AD buff lasts a single battle: it is cleared, and BattleADSpeedOver is raised, at
        // every battle end, whether won or lost.
        if (hasADBuffStringthen)
        {
            hasADBuffStringthen = false;
            GzEventManager.Instance().triggerEvent(GzEventType.BattleADSpeedOver);
        }
        /*检测小队中  是否还有 活着的成员*/
        if(getViewBattleTeam(TeamType.TT_SELF).hasLiveRole())
        {
            /*胜利逻辑*/
            if (battle != null)
            {
                // Victory is decided only by the self team still having a live role, whatever
                // reason led to checkBattleOver.
                battle.battleWinLogic();
            }
            /*任务数据变更*/
            Singleton<GameLogic>.Instance.triggerTaskLogic(TaskSubType.TST_KILL_ANIMAL);
            Singleton<GzSoundResManager>.Instance.playAudioOfDefault(GzSoundKey.S_VICTORY_1, 1f);
        } else
        {
            //输了
            /*失败逻辑*/
            battleLostLogic();
        }
    }
    /// <summary>
    /// 失败的逻辑
    /// </summary>
    public void battleLostLogic()
    {
        // The loss message uses the talk string of the enemy in position 0, so that slot must hold
        // a role with dictionary data.
        GzEventParam param = GzEventParam.GetParam(getViewEnemyRole().battleRoleData.getBattleDictRoleItem().getTalkString(),null);
        GzEventManager.Instance().triggerEvent(GzEventType.BattleLost,param);
        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(GzSoundKey.S_FINISH_1, 1f);
    }

    public ViewBattleOfRole getViewEnemyRole()
    {
        return view_team[(int)TeamType.TT_ENEMY].getViewBattleRoleOfPosition(0);
    }
    /// <summary>
    /// 输了  复位
    /// </summary>
    public void battleOverResetStageLogic()
    {
        // A failed boss stage sets meetBoss and raises BattleReSetStage. In every case the sub
        // stage is then reset, enemy data is cleared and the stage is replayed.
        if (StageTempSystem.Instance().getCurStageMode().getCurStageSubItem().isBoss)
        {
            Debug.LogError("当前挑战BOSS失败");
            StageTempSystem.Instance().getCurStageMode().meetBoss = true;
            GzEventManager.Instance().triggerEvent(GzEventType.BattleReSetStage);
        }
        StageTempSystem.Instance().getCurStageMode().reStageSub();
        Singleton<BattleManager>.Instance.getBattleTeamOfEnemy().reSetData();
        playStageStart();
    }
    /// <summary>
    /// 表示关卡开始
    /// </summary>
    public void startBattle ()
    {
        /*战斗  进入模式*/
        SingletonMono<ViewBattleManager>.Instance.beginBattle = true;
        /*初始化战斗数据*/
        battleOverNextStageLogic(0);
    }
    /// <summary>
    /// 电池作战胜利逻辑
    /// </summary>
    public void battleOverWinNextStage()
    {
        // Passing 1 makes battleOverNextStageLogic advance to the next sub stage.
        battleOverNextStageLogic(1);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="nextStage"> 是下一关,1表示是下关 其他表示是BOSS</param>
    public void battleOverNextStageLogic(int nextStage)
    {
        // The test flag overrides nextStage entirely and forces the configured stage and sub-stage
        // ids.
        if (GzTest.TEST_FORCE_STAGE)
        {
            StageTempSystem.Instance().getCurStageMode().setStageID(GzTest.test_force_stage_id, GzTest.test_force_stage_sub_id, true) ;
        } else if (nextStage == 1)
        {
            // After a normal advance, the boss state node is shown only if the new sub stage is a
            // boss stage.
            StageTempSystem.Instance().getCurStageMode().nextStageSubLogic();
            if (StageTempSystem.Instance().getCurStageMode().isBossSubStage())
            {
                GzEventManager.Instance().triggerEvent(GzEventType.ShowBattleBossStateNode);
            }
        } else if (nextStage == 2)
        {
            // Value 2 jumps straight to the boss; adOverOfBoss uses this path. Any other value,
            // such as the 0 from startBattle, leaves the stage position unchanged and only resets
            // and replays.
            StageTempSystem.Instance().getCurStageMode().setToBoss();
            if (StageTempSystem.Instance().getCurStageMode().isBossSubStage())
            {
                GzEventManager.Instance().triggerEvent(GzEventType.ShowBattleBossStateNode);
            }
        }
        // Enemy data is reset after the stage position is settled, so the new enemies match the
        // chosen sub stage.
        Singleton<BattleManager>.Instance.getBattleTeamOfEnemy().reSetData();
        playStageStart();
    }
    /// <summary>
    /// 播放出场动画
    /// </summary>
    public void playStageStart()
    {
        // Clears TestBattleAni's auto-next flag before the round and teams are rebuilt.
        TestBattleAni.instance.beAutoNext = false;
        // Round data is reset before the teams, so the first action of the new stage starts from a
        // clean turn order.
        Singleton<BattleRoundData>.Instance.reSetData();

        ViewBattleOfTeam viewBattleTeamOfEnemy = getViewBattleTeam(TeamType.TT_ENEMY);
        // The enemy view is rebuilt from scratch on each stage start, while self roles are kept
        // and only refreshed.
        viewBattleTeamOfEnemy.destroyAll();
        viewBattleTeamOfEnemy.initViewRoleOfTeamData();

        // Roster changes are applied before reProperty, reLive and reOrder, so those calls run on
        // the final set of self roles.
        checkSelfTeamBattleRole();

        ViewBattleOfTeam viewBattleTeamOfSelf = getViewBattleTeam(TeamType.TT_SELF);
        viewBattleTeamOfSelf.reProperty();
        viewBattleTeamOfSelf.reLive();
        viewBattleTeamOfSelf.reOrder();
        checkActionSpeed();
        // Movement into battle, which starts the fight, runs only when GzDebug.FLAG_RUN_BATTLE is
        // set.
        if (GzDebug.FLAG_RUN_BATTLE)
        {
            battle.startBattleMove(viewBattleTeamOfSelf, viewBattleTeamOfEnemy);
        }
    }

    public void initAllViewTeamRole()
    {
        for (int i = 0; i < view_team.Length; i++)
        {
            view_team[i].initViewRoleOfTeamData();
        }
    }
    /// <summary>
    /// 检查是否需要
    /// 
    /// </summary>
    public void checkSelfTeamBattleRole()
    {
        BattleModeVarRoleSystem roleSystem = ColumnManager.Instance().getCurStageBattleRole();
        StringBuffer sb = new StringBuffer();
        sb.append("战斗结束后,我方角色发生变更时");
        // Returns the self-team entries whose position changed; an empty list means the view is
        // left as it is.
        List<BattleModeVarRoleData> changeList = StageTempSystem.Instance().getCurStageMode().battleRolePositionSystem.setNewRolePositionSystem(roleSystem);
        sb.append("共有" + changeList.Count + "个角色发生变更");

        if (changeList.Count > 0)
        {
            BattleTeam battleTeamOfSelf = Singleton<BattleManager>.Instance.getBattleTeamOfIndex(0);
            sb.append("先获得我方小队");
            // The data team is reset before the view swaps roles, and the swapped views are then
            // compared slot by slot against this data.
            battleTeamOfSelf.reSetData();
            ViewBattleOfTeam viewBattleTeamOfSelf = getViewBattleTeam(TeamType.TT_SELF);
            viewBattleTeamOfSelf.changeViewBattleRole(GzEventParam.GetParam(changeList));
            // With errorStop at its default of true, any mismatch throws inside this check.
            checkViewRoleDataLegal();
            sb.append("检测数据一致性");
            // Compares each slot's BattleRole by reference with the one held by the view. The
            // result is only recorded in the trace text.
            for (int i = 0; i < BattleConstant.BATTLE_ROLE_COUNT; i++)
            {
                if (viewBattleTeamOfSelf.rolePositionList[i].hasRole())
                {
                    if (battleTeamOfSelf.getItemOfIndex(i) == viewBattleTeamOfSelf.rolePositionList[i].viewBattleRole.battleRoleData)
                    {
                        sb.append("数据一致");
                    } else
                    {
                        sb.append("数据不一致");
                    }
                }
                else
                {
                    sb.append("视图没角色" + battleTeamOfSelf.getItemOfIndex(i).role_id);
                }

            }
        } else
        {
            sb.append("没有变更,不需要执行任何逻辑");
        }

        // The consistency check runs on every call, whether or not any role changed.
        if (checkViewRoleDataLegal())
        {
            GzBaseDebug.ThrowError("出现异常");
        }
    }

    /// <summary>
    /// 敌人死亡
    /// </summary>
    public void battleEnemyDie ()
    {
        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(GzSoundKey.S_MONSTER_DIE_1, 0f);
        ViewBattleOfTeam vbt = getViewBattleTeam(TeamType.TT_ENEMY);
        GameObject outNode = vbt.getDieEffectNode();
        GameObject dieHideEffectNode = vbt.getEnemyHideUiRoot();
        Sequence seq = DOTween.Sequence();
        // The enemy UI root is hidden at once, before the death tween starts.
        vbt.getEnemyUiRoot().SetActive(false);

        // All three durations pass through ViewBattleAniManager.getTimeOfLogicOfAction. Before
        // that, the 0.2 spin looped 10 times adds up to 2, matching the 2 used for the scale and
        // move it is joined with.
        float timePaySequenceChange = ViewBattleAniManager.getTimeOfLogicOfAction(0.2f);//序列长短变化时间
        float timePaySizeChange = ViewBattleAniManager.getTimeOfLogicOfAction(2f);//波纹大小时间    
        //UI阴影旋转时间
        float timeHideScale = ViewBattleAniManager.getTimeOfLogicOfAction(0.6f);
        //自转
        seq.Append(outNode.transform.DOLocalRotate(new Vector3(0, 0, 360), timePaySequenceChange, RotateMode.LocalAxisAdd).SetLoops(10));
        //伸展
        seq.Join(outNode.transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), timePaySizeChange));
        //上移
        seq.Join(outNode.transform.DOLocalMoveY(1.4f, timePaySizeChange).SetEase(Ease.InOutCubic));

        //显示阴影
        seq.AppendCallback(() =>
        {
            dieHideEffectNode.SetActive(true);
            // Hides the model of the enemy in position 0 once the shadow appears, because the
            // death effect covers only that slot.
            vbt.getViewBattleRoleOfPosition(0).roleAni.gameObject.SetActive(false);
        });
        //阴影旋转
        seq.Append(dieHideEffectNode.transform.DOLocalRotate(new Vector3(0, 0, -15), timeHideScale, RotateMode.Fast));
        // Resets the shadow's rotation before hiding it, so the next death starts from zero
        // angles.
        seq.AppendCallback(() =>
        {
            dieHideEffectNode.transform.localEulerAngles = Vector3.zero;
            dieHideEffectNode.SetActive(false);
        });

        // The reward display starts as soon as the sequence is built and runs alongside the tween,
        // not after it.
        battle.startShowReward();
    }


    public void prepareInBattleBoss()
    {
        // Takes effect at the next finished action, where hasChangeSta returns true and
        // changeStaLogic enters the boss path.
        needInBoss = true;
    }
    public void adOverOfBoss()
    {
        // Clears the pending flag so hasChangeSta does not fire again, then turns on the buff and
        // jumps to the boss with value 2.
        needInBoss = false;
        SingletonMono<ViewBattleManager>.Instance.hasADBuffStringthen = true;
        GzEventManager.Instance().triggerEvent(GzEventType.BattleADBossStart);
        battleOverNextStageLogic(2);
    }

    /// <summary>
    /// 检查角色是否合理
    /// </summary>
    /// <param name="errorStop"></param>
    /// <returns></returns>
    public bool checkViewRoleDataLegal(bool errorStop = true)
    {
        StringBuffer sb = new StringBuffer();
        sb.append("DEBUG ");
        bool hasError = false;
        BattleTeam battleTeamOfSelf = Singleton<BattleManager>.Instance.getBattleTeamOfSelf();
        ViewBattleOfTeam viewBattleTeamOfSelf = SingletonMono<ViewBattleManager>.Instance.getViewBattleTeam(TeamType.TT_SELF);
        // Slots are walked by the data team's size and the view list is indexed the same way, so
        // the view list must be at least that long.
        for (int i = 0; i < battleTeamOfSelf.size(); i++)
        {
            BattleRole battleRole = battleTeamOfSelf.getItemOfIndex(i);
            ViewBattleRolePosition viewBattleRolePosition = viewBattleTeamOfSelf.rolePositionList[i];
            ViewBattleOfRole viewBattleRole = viewBattleRolePosition.viewBattleRole;
            sb.append("第" + i + "个战斗角色ID" + battleRole.role_id);
            // When both sides hold a role, the unique ids must match. A difference in live state
            // is only recorded, not treated as an error.
            if (battleRole.hasRole() && viewBattleRolePosition.hasRole())
            {
                sb.append("都有角色");

                sb.append("变量角色 唯一ID " + battleRole.role_only_id + "等级 " + battleRole.role_lv + " 视图角色唯一ID " + viewBattleRole.battleRoleData.role_only_id + "等级 " + viewBattleRole.battleRoleData.role_lv);
                if (battleRole.role_only_id == viewBattleRole.battleRoleData.role_only_id)
                {
                    sb.append(" 俩角色 唯一ID一至");
                    if (battleRole.isLive() == viewBattleRole.isLive())
                    {
                        sb.append("俩角色存活状态一致");
                    } else
                    {
                        sb.append("俩角色存活状态不一致");
                    }
                } else
                {
                    sb.append(" 俩角色唯一ID不一至");
                    hasError = true;
                }
            } else if (battleRole.hasRole() == viewBattleRolePosition.hasRole() && !battleRole.hasRole())
            {
                sb.append("都没有角色 变量数据 " + battleRole.role_id + " 视图角色ID " + viewBattleRolePosition.role_id);
                //都没有角色
            } else
            {
                // Exactly one side has a role, which counts as an error.
                sb.append("不都有角色" + battleRole.hasRole().ToString() + " : " + viewBattleRolePosition.hasRole().ToString());
                hasError = true;
            }
        }
        if (hasError)
        {
            // Errors are always logged through GzDebug_StepSystem; the throw happens only when
            // errorStop is true.
            Debug.LogError(GzDebug_StepSystem.Add(LOG_TYPE.T_POSITION, sb.getMessage(), LOG_LEVEL.L5));
            if (errorStop)
            {
                GzBaseDebug.ThrowError("出现异常");
            }
        }
        return hasError;
    }
    
    /// <summary>
    /// 战斗数据变更 无广告
    /// </summary>
    public void adReward(AD_Param param)
    {
    }

    public void adOver()
    {
    }

    /// <summary>
    /// 升级检查整个战斗关卡的攻击速度
    /// 最终更改的是  整个战斗  各方的 速度
    /// </summary>
    public void checkStageSpeed()
    {
        // Quick mode halves the stage speed: 0.5 instead of 1.
        if (Singleton<QuickVarData>.Instance.isQuickSta())
        {
            curBattleStageSpeed = 0.5f;
        } else
        {
            curBattleStageSpeed = 1f;
        }
    }
    /// <summary>
    /// 升级检查整个战斗关卡的战斗过程的速度
    /// 最终更改的是  存活棋子攻击之间的动画速度
    /// </summary>
    public void checkActionSpeed()
    {
        float speed;
        if (Singleton<QuickVarData>.Instance.isQuickSta())
        {
            speed = 0.5f;
        } else
        {
            speed = 1f;
        }
        checkStageSpeed();

        // Animations are updated only on a change. Turning quick mode on moves the value from 1 to
        // 0.5 and calls checkAllAniSpeed once; later calls in the same mode do nothing.
        if (curBattleActionSpeed != speed)
        {
            curBattleActionSpeed = speed;
            checkAllAniSpeed();
        }

    }

    private void checkAllAniSpeed()
    {
        getViewBattleTeam(TeamType.TT_SELF).checkAniSpeed(curBattleActionSpeed);
        getViewBattleTeam(TeamType.TT_ENEMY).checkAniSpeed(curBattleActionSpeed);
    }

    public void testDestroyAll()
    {
    }
    public bool hasChangeSta()
    {
        bool isFlag = false;
        /*需要打BOSS  或是  场景切换了*/
        isFlag = needInBoss || !(StageTempSystem.Instance().getChangeStageModeType() == StageModeType.SMT_NULL);
        if (StageTempSystem.Instance().isMatchStage())
        {
            /*比赛场已经结束  强行切换*/
            isFlag |= !Singleton<GameMatchData>.Instance.isCurDayMatch();
        }
        return isFlag;
    }

    public void changeStaLogic()
    {
        try
        {
            if (StageTempSystem.Instance().isMatchStage())
            {
                if (!Singleton<GameMatchData>.Instance.isCurDayMatch())
                {
                    // An expired match forces a pending switch to SMT_DEFAULT and shows the
                    // match-over tip, so the check below takes the normal-switch path.
                    StageTempSystem.Instance().setChangeStageMode(StageModeType.SMT_DEFAULT, false);
                    UI_Tips.ShowTips(Singleton<GameWord>.Instance.TXT_MATCH_OVER);
                }
            }
            // A pending mode change gets a normal switch. When reached from roundRoleOver with no
            // pending change, the remaining cause is needInBoss, which gets the boss path.
            if (StageTempSystem.Instance().getChangeStageModeType() != StageModeType.SMT_NULL)
            {
                battleInNewStageMode(false);
            } else
            {
                battleInNewStageMode(true);
            }
            /*刷新卡牌*/
            GzEventManager.Instance().triggerEvent(GzEventType.RefreshCardMenu);
        } catch (System.Exception e)
        {
            // Exceptions are logged and their stack is passed to ABS_SYRODOR_TK.TKE_ErrorStack,
            // but not rethrown, so roundRoleOver returns normally.
            Debug.LogException(e);
            ABS_SYRODOR_TK.TKE_ErrorStack(e.StackTrace);
        }

    }

    /// <summary>
    /// 从一个播放模式切换到另一个播放模式
    /// 先清除原来的数据
    /// 再把新的数据  赋值
    /// 之后开始战斗
    /// 
    /// 清楚一切作战数据
    /// 广告未完成 自动进入BOSS时 才开启清除操作
    /// 
    /// </summary>
    public void battleInNewStageMode(bool isNeedInBossChange)
    {
        testDestroyAll();
        // initOther reloads the whole battle prefab before any new stage data is set.
        initOther();
        /*初始化数据*/
        GzEventManager.Instance().triggerEvent(GzEventType.BattleInNewStageBegin);
        // needInBoss is cleared on both paths, so hasChangeSta will not trigger again for the same
        // request.
        needInBoss = false;
        if (isNeedInBossChange) /*需要进入BOSS逻辑*/
        {
            //只有广告没有完成的数据下  直接需要下一次第一关 进入BOSS的作战  
            //比如  切换 副本模式、比赛模式   结果比赛模式广告失败 自动进入BOSS时 才执行当前代码
            //启动广告强化，只有广告强化结束之后  才执行进入BOSS战斗关卡
            SingletonMono<ViewBattleManager>.Instance.hasADBuffStringthen = true;
            GzEventManager.Instance().triggerEvent(GzEventType.BattleADBossStart);
            
            // The boss path keeps the current stage mode and moves it straight to its boss sub
            // stage, with the AD buff turned on.
            StageTempSystem.Instance().getCurStageMode().setToBoss();
            if (StageTempSystem.Instance().getCurStageMode().isBossSubStage())
            {
                GzEventManager.Instance().triggerEvent(GzEventType.ShowBattleBossStateNode);
            }
        } else  /*正常的切换战斗场景逻辑*/
        {
            // The normal path adopts the requested mode, clears the request so hasChangeSta stops
            // firing, and starts at sub stage 1.
            StageTempSystem.Instance().setStageModeType(StageTempSystem.Instance().getChangeStageModeType());  //重新设置当前播放的模式 
            StageTempSystem.Instance().clearChangeStageMode();
            /*设置关卡ID*/
            StageTempSystem.Instance().getCurStageMode().setStageSubID(1);
        }

        // Data is refreshed before startBattle, whose value 0 does not advance the stage, so the
        // sub stage chosen above is kept.
        BattleGameLogic.checkBattleData();   /*获得设置 下一次战斗最新的数据*/
        Singleton<GameTempData>.Instance.bestShopBuyData.createDataOfCurStageAni();
        startBattle(); /*因为清除数据了  所以重新设置战斗 */
        GzEventManager.Instance().triggerEvent(GzEventType.BattleInNewStageMode);
        if (StageTempSystem.Instance().isMatchStage())
        {
            Debug.LogError("进入比赛模式");
            // The offline timer is sent only on a normal switch into a match, not on the boss
            // path.
            if (!isNeedInBossChange)
            {
                /*断网后计时开始*/
                SendProtocolLogic.SendProtocol_MatchOffLineTime();
            }
        }

    }

    public void destroyBattlePrefab ()
    {
        if (battle != null)
        {
            // Destroy takes effect at the end of the frame, so the old object still exists next to
            // the new one loaded by initOther; the rename sets it apart by name until then.
            battle.name = "oldBattle";
            Destroy(battle.gameObject);
        }
        for (int i = 0; i < uiLst.Count; i++)
        {
            // Every panel from the old prefab gets onDestroyLogic before the list is cleared.
            uiLst[i].onDestroyLogic();
        }
        uiLst.Clear();
    }

    /// <summary>
    /// 另外的初始化
    /// </summary>
    public void initOther()
    {
        // Tears down the previous prefab and its panels first, so initOther can run again on every
        // stage-mode switch.
        destroyBattlePrefab();

        battle = UtilOfPrefab.LoadPrefab ("battle_prefab/battle",transform).GetComponent<ViewBattleCoroutine>();
        GameObject anchor = battle.transform.Find("UGUI_Anchor").gameObject;

        battle_only_id++;
        // A fresh array replaces the old teams: slot 0 is self_position and slot 1 is enemy.
        this.view_team = new ViewBattleOfTeam[2];
        view_team[0] = anchor.transform.Find("self_position").GetComponent<ViewBattleOfTeam>();
        view_team[0].init();
        view_team[1] = anchor.transform.Find("enemy").GetComponent<ViewBattleOfTeam>();
        view_team[1].init();
        // The battle map canvas, the battle canvas and topbattle are all bound to Camera.main.
        anchor.transform.Find("battle_map_canvas").GetComponent<Canvas>().worldCamera  = Camera.main;
        Canvas canvas = battle.transform.Find("battle_canvas").GetComponent<Canvas>();
        canvas.worldCamera  = Camera.main;
        anchor.transform.Find("topbattle").GetComponent<Canvas>().worldCamera = Camera.main;

        uiMap = anchor.transform.Find("battle_map_canvas/battle_map").GetComponent<UI_Map>();
        uiLost = canvas.transform.Find("battle_UI/battle_lost").GetComponent<UI_Lost>();
        uiStage = canvas.transform.Find("battle_UI/battle_stage").GetComponent<UI_Stage>();
        uiBattleWin = canvas.transform.Find("battle_UI/battle_win").GetComponent<UI_BattleWin>();
        uiUseSkill = canvas.transform.Find("battle_UI/useSkillEffect").GetComponent<UI_UseSkill>();
        ui_bossWarning = canvas.transform.Find("battle_UI/battle_meet_boss").GetComponent<Battle_Boss_Warning>();
        uiBattleBoss = canvas.transform.Find("battle_UI/battle_boss").GetComponent<UI_BattleBoss>();

        // Each panel is initialised, and those that report isNeedInitHide are closed straight
        // away.
        uiLst.Clear();
        uiLst.Add(uiMap);
        uiLst.Add(uiLost);
        uiLst.Add(uiStage);
        uiLst.Add(uiBattleWin);
        uiLst.Add(uiUseSkill);
        uiLst.Add(ui_bossWarning);
        uiLst.Add(uiBattleBoss);
        for (int i = 0;i < uiLst.Count; i++)
        {
            uiLst[i].init();
            if (uiLst[i].isNeedInitHide())
            {
                uiLst[i].closeUI();  /*初始化为非显示*/
            }
        }
        // The animation manager is initialised again after the new teams and panels are in place.
        SingletonMono<ViewBattleAniManager>.Instance.initOther();
        Debug.LogError("再次初始化完成");
    }

    public void DebugLogBattleError (long param)
    {
        // Any value other than the current id throws. For example, a value of 2 captured before a
        // reload that moved the id to 3 raises an error.
        if (param != battle_only_id)
        {
            Debug.LogError("参数战斗ID" + param + " 当前是 "+ battle_only_id);
            GzBaseDebug.ThrowError("战斗ID不一样");
        }
    }

    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        // Exceptions are caught and their message is appended, so a string is always returned.
        try
        {
            StageTempData mode = StageTempSystem.Instance().getCurStageMode();
            sb.append("当前是" + StageTempSystem.Instance().getCurStageMode().getStageName());
            sb.append("关卡为" + mode.curStageID + " - " + mode.curStageSubID);
            sb.append("我方人员为");
            ViewBattleOfTeam viewBattleTeamOfSelf = getViewBattleTeam(TeamType.TT_SELF);
            sb.append(viewBattleTeamOfSelf.getMessage());


            sb.append("当前行动的小队是" + Singleton<BattleRoundData>.Instance.curActionTeam.ToString());
            sb.append("行动回合是" + Singleton<BattleRoundData>.Instance.curRound);
            sb.append("行动角色是" + Singleton<BattleRoundData>.Instance.curActionIndex.ToString());
            sb.append("当前停留的状态是" + SingletonMono<ViewBattleAniManager>.Instance.sta);
        } catch (System.Exception e)
        {
            sb.append(e.Message);
            Debug.LogException(e);
        }

        return sb.getMessage();
    }
    
}
