/*
 * Drives the on-screen view of one battle team through a list of slot objects. init must run
 * first: it prepares the entry effects, appends three slots and registers for an event. A team is
 * built through initViewRoleOfTeamData, then clearView, then initViewRoleOfBattleRole for each
 * role, which creates a role view under the matching rolePosition transform and stores it in its
 * slot. Enemy views start at enemyMoveStartPosition, while own views play the entry effect.
 * Revive, walk, idle, property reset and animation speed all loop over the same slots, so
 * rolePosition and rolePositionList must stay index-aligned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ViewBattleOfTeam : MonoBehaviour, GzEventInterface
{
    /// <summary>
    /// Decides enemy or self handling throughout; initViewRoleOfTeamData overwrites it from the
    /// team data.
    /// </summary>
    public TeamType teamID;
    /// <summary>
    /// Filled by init; slot i holds position i, the same value as a role's role_position.
    /// </summary>
    public List<ViewBattleRolePosition> rolePositionList = new List<ViewBattleRolePosition>();
    // 对应ViewBattleRolePositions
    public List<Transform> rolePosition = new List<Transform>();
    public List<ViewBattleAttackPosition> attackPosition = new List<ViewBattleAttackPosition>();

    /// <summary>
    /// Team-level entry effects indexed by slot; playInBattleEffect plays one only when the list
    /// reaches that slot.
    /// </summary>
    public List<AniEvent> inBattleEffect = new List<AniEvent>();
    public int inBattleEffectIndex = 0;
    /// <summary>
    /// Inspector toggle: Update plays the effect at inBattleEffectIndex and clears the flag.
    /// </summary>
    public bool test_playInBattleEffect = false;

    public List<DieEffectAni> dieEffectList = new List<DieEffectAni>();

    /// <summary>
    /// Its local position becomes the starting position of every enemy role view.
    /// </summary>
    public GameObject enemyMoveStartPosition;

    GzEventSystem eventSystem = new GzEventSystem();
    /// <summary>
    /// Appends three slots on every call and replaces eventSystem before registering event 40103 on
    /// the new instance.
    /// </summary>
    public void init()
    {

        for (int i = 0; i < inBattleEffect.Count; i++)
        {
            inBattleEffect[i].init();
        }

        for (int i = 0; i < 3; i++)
        {
            var vbr = new ViewBattleRolePosition(i, teamID);
            rolePositionList.Add(vbr);
        }

        eventSystem = new GzEventSystem();
        eventSystem.addEvent(40103, this);
    }
    private void Update()
    {
        // Clearing the flag first makes one toggle produce exactly one playback.
        if (test_playInBattleEffect)
        {
            test_playInBattleEffect = false;
            playInBattleEffect(inBattleEffectIndex);
        }
    }
    /// <summary>
    /// 清理小队下所有信息
    /// </summary>
    public void destroyAll()
    {
        // Destroys each slot's view and marks the slot empty; unlike clearView it does not skip
        // null entries.
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            rolePositionList[i].destroyView();
        }
    }
    /// <summary>
    /// 根据角色数据初始化角色展示
    /// </summary>
    public void initViewRoleOfBattleRole(BattleRole br)
    {
        ViewBattleOfRole vbr;
        // role_position must be 0..2, because it indexes both rolePosition and rolePositionList.
        var index = br.role_position;

        if (br.hasRole())
        {
            // Logs index, transform count and team so a mismatch between data and scene can be
            // traced.
            if (rolePosition.Count <= index)
            {
                Debug.LogError("出问题" + index + ":" + rolePosition.Count + ":" + teamID.ToString());
            }

            // Before each enemy role is placed, the shared die effect node is reset to unit scale,
            // zero rotation and a local offset of 0.4 on Y.
            if (teamID == TeamType.TT_ENEMY)
            {
                var de = getDieEffectNode();
                de.transform.localScale = Vector3.one;
                de.transform.localPosition = new Vector3(0, 0.4f, 0);
                de.transform.localEulerAngles = Vector3.zero;
            }

            // Creates the role prefab under the slot's transform; the last argument is true for
            // the enemy team.
            vbr = UtilOfPrefab.GetRoleOfViewBattleOfRole(br.role_id, rolePosition[index].transform, teamID == TeamType.TT_ENEMY);

            if (vbr == null)
            {
                Debug.LogError("vbr == null");
                Debug.LogError("br.roleid = " + br.role_id);
                return;
            }
            vbr.teamID = br.teamID;
            vbr.index = index;
            // battleRoleData must be set here, because setViewRole reads role_id from it.
            vbr.battleRoleData = br;
        }
        else
        {
            // An empty role still goes through setViewRole, so the slot's role_id becomes -1.
            vbr = null;
        }
        rolePositionList[index].setViewRole(vbr);
        if (vbr != null)
        {
            vbr.inBattle();
            // For example, role 7 in slot 2 is named "role7:2".
            vbr.gameObject.name = "role" + br.role_id + ":" + index;

            // Enemies are moved to the shared start position; own roles stay on their slot and
            // play their entry effect instead.
            if (vbr.isEnemyTeam())
            {
                vbr.transform.localPosition = enemyMoveStartPosition.transform.localPosition;
            }
            else
            {
                playInBattleEffect(index);
            }
        }
    }
    /// <summary>
    /// 根据小队数据初始化小队角色展示
    /// </summary>
    /// <param name="bt">当bt为空时 读取系统中的小队数据</param>
    public void initViewRoleOfTeamData(BattleTeam bt = null)
    {
        if (bt == null)
        {
            // Without an argument the team is fetched from BattleManager, using teamID cast to an
            // int index.
            bt = Singleton<BattleManager>.Instance.getBattleTeamOfIndex((int)teamID);
        }
        // Old views are destroyed before new ones are created, so a slot never holds two views.
        clearView();

        // From here on teamID follows the team data, which decides enemy or self handling inside
        // initViewRoleOfBattleRole.
        teamID = bt.teamID;
        for (int i = 0; i < bt.size(); i++)
        {
            var br = bt.getItemOfIndex(i);
            initViewRoleOfBattleRole(br);
        }
    }
    public void clearView()
    {
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            if (rolePositionList[i] != null)
            {
                rolePositionList[i].destroyView();
            }
        }
    }
    /// <summary>
    /// 获得小队中第一个活着的角色的robot
    /// </summary>
    public ViewBattleOfRole getFirstLiveRole()
    {
        // Slots are scanned from 0 upward, so the living role in the lowest position wins; null
        // when none are alive.
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            if (rolePositionList[i].isLive())
            {
                return rolePositionList[i].getViewBattleRole();
            }
        }
        return null;
    }
    /// <summary>
    /// 播放初始化的动作
    /// </summary>
    public void playInBattleEffect(int index)
    {
        // index must lie within rolePositionList; a slot without a role plays nothing.
        if (rolePositionList[index].hasRole())
        {
            rolePositionList[index].getViewBattleRole().playInBattleEffect(0.3f);

            if (inBattleEffect.Count > index)
            {
                // The effect object is activated before playing, so a hidden effect becomes
                // visible.
                inBattleEffect[index].gameObject.SetActive(true);
                inBattleEffect[index].playInBattleEffect();
            }
        }
    }
    /// <summary>
    /// 事件处理
    /// </summary>
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
    }

    public bool isSelfTeam()
    {
        return teamID == TeamType.TT_SELF;
    }

    /// <summary>
    /// 校正阵型
    /// </summary>
    public void changeViewBattleRole(GzEventParam eventParam)
    {
        // Formation changes apply only to the player's team; enemy teams return at once.
        if (!isSelfTeam())
            return;
        StringBuffer sb = new StringBuffer();
        sb.append("产生阵型变更");

        // objParam must hold a List<BattleModeVarRoleData>; each entry names the slot it replaces
        // through position_index.
        List<BattleModeVarRoleData> bmvrdList = eventParam.objParam as List<BattleModeVarRoleData>;

        sb.append("有" + bmvrdList.Count + "个位置的角色发生变更");

        for (int i = 0; i < bmvrdList.Count; i++)
        {
            var bmvrdi = bmvrdList[i];

            sb.append("第" + i + "个的顺序是" + bmvrdi.getMessage());
            var vbr = rolePositionList[bmvrdi.position_index];

            //销毁原来的robot
            var oldViewBattleRole = vbr.getViewBattleRole();
            // The old view is destroyed and the slot emptied before rebuilding, so the old object
            // is gone before a new prefab goes under the same transform.
            if (oldViewBattleRole == null)
            {
                sb.append("原位置无角色");
            }
            else
            {
                oldViewBattleRole.destroyView();
                sb.append("原位置有角色 " + oldViewBattleRole.getRoleID() + "先消除原角色");
                vbr.setViewRole(null);
            }

            // Both branches rebuild from the new data; initViewRoleOfBattleRole leaves the slot
            // empty when that data has no role.
            if (bmvrdi.isHasRole())
            {
                sb.append("该位置有角色" + bmvrdi.getBattleRoleData().role_id);
                initViewRoleOfBattleRole(bmvrdi.getBattleRoleData());
            }
            else
            {
                initViewRoleOfBattleRole(bmvrdi.getBattleRoleData());
                sb.append("该位置新数据无角色");
            }
        }
    }
    public ViewBattleOfRole getViewBattleRoleOfPosition(int position)
    {
        // Returns null for an empty slot; position must be 0..2.
        return rolePositionList[position].getViewBattleRole();
    }
    /// <summary>
    /// 复活死亡队员
    /// </summary>
    public void reLive()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("小队复活死亡队员");
        bool isPlaySound = false;
        // Every occupied slot gets its blood reset; dead roles also return to the stand animation.
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            sb.append("第" + i + "个位置");
            if (rolePositionList[i].hasRole())
            {
                sb.append("有角色 ");
                ViewBattleOfRole vbr = rolePositionList[i].getViewBattleRole();
                if (vbr.isDie())
                {
                    sb.append("该角色已经死亡");
                    vbr.roleAni.aniEvent.playStand();
                    vbr.reSetBlood();
                    isPlaySound = true;

                }
                else
                {
                    sb.append("有角色,准备回血");
                    vbr.reSetBlood();
                }
            }
            else
            {
                sb.append("没角色");
            }
        }
        // The revive sound plays once after the loop, and only if at least one dead role was
        // revived, however many there were.
        if (isPlaySound)
        {
            Singleton<GzSoundResManager>.Instance.playAudioOfDefault(105, 0f);
        }
    }
    /// <summary>
    /// 活着的走路
    /// </summary>
    public void playMoveAni()
    {
        // Acts only on slots whose role is alive.
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            if (rolePositionList[i].isLive())
            {
                rolePositionList[i].getViewBattleRole().roleAni.aniEvent.playMoveOfNextSta();
            }
        }
    }
    /// <summary>
    /// 所有活着的待机
    /// </summary>
    public void playStandAni()
    {
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            if (rolePositionList[i].isLive())
            {
                rolePositionList[i].getViewBattleRole().roleAni.aniEvent.playStand();
            }
        }
    }
    /// <summary>
    /// 是否含活着的队员
    /// </summary>
    public bool hasLiveRole()
    {
        // Stops at the first living slot; a team with no slots, or with none alive, returns false.
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            if (rolePositionList[i].isLive())
            {
                return true;
            }
        }
        return false;
    }
    public string getMessage()
    {
        StringBuffer sbuffer = new StringBuffer();
        sbuffer.append("显示小队" + teamID.ToString() + "共有" + rolePositionList.Count + " 个成员");

        for (int i = 0; i < rolePositionList.Count; i++)
        {
            var vbr = rolePositionList[i];
            sbuffer.append("第" + i + "个信息是" + vbr.getMessage());
        }
        return sbuffer.getMessage();
    }
    /// <summary>
    /// The middle transform serves as the die effect node for the whole team.
    /// </summary>
    public GameObject getDieEffectNode()
    {
        return rolePosition[1].gameObject;
    }
    /// <summary>
    /// Needs slot 0 to hold a role view, since it reads that view's blood node.
    /// </summary>
    public GameObject getEnemyUiRoot()
    {
        return rolePositionList[0].viewBattleRole.viewBlood.bloodNode;
    }
    public GameObject getEnemyHideUiRoot()
    {
        return rolePosition[2].gameObject;
    }

    public void reProperty()
    {
        // Only the player's team is refreshed; dead roles replay the entry effect before their
        // properties are re-initialised.
        if (teamID == TeamType.TT_SELF)
        {
            for (int i = 0; i < rolePositionList.Count; i++)
            {
                if (rolePositionList[i].hasRole())
                {
                    var viewBattleRole = rolePositionList[i].viewBattleRole;

                    if (viewBattleRole.isDie())
                    {
                        playInBattleEffect(i);
                    }
                    viewBattleRole.battleRoleData.initProperty();
                }
            }
            // The change flag is cleared once, after every role has been updated.
            Singleton<BattleResearchVarData>.Instance.clearNeedChange();
        }
    }
    public void reOrder()
    {
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            if (rolePositionList[i].viewBattleRole != null)
            {
                rolePositionList[i].viewBattleRole.reOrder();
            }
        }
    }
    public void checkAniSpeed(float speed = 1f)
    {
        for (int i = 0; i < rolePositionList.Count; i++)
        {
            var robot = getViewBattleRoleOfPosition(i);
            if (robot != null)
            {
                if (robot.roleAni != null)
                {
                    // Animator speed is the reciprocal: speed 2 gives 0.5, so higher values slow
                    // playback; 0 gives float infinity.
                    robot.roleAni.aniEvent.ani.speed = 1 / speed;
                }
            }
        }
    }
}
