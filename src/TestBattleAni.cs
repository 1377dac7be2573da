/*
 * Drives the battle from the Inspector for testing: each public bool, when ticked, is cleared by
 * Update and runs one step, such as loading tables, building stage data, filling team 0, creating
 * views or advancing a round. autoBattleLogic chains these steps from loading constant data
 * through to the first attack with auto-play on. The three values in selfTeamRoleLv feed the self
 * lineup in the current stage mode, and later steps read it back through StageTempSystem and
 * BattleManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestBattleAni : MonoBehaviour {
    public static TestBattleAni instance;


    public bool readAll;
    public bool initStage;
    public bool initBattleData;


    public bool iniViewBattleData;


    public bool testCreateRoleStatus;

    public bool testCreateViewRole;

    public TeamType curTeamType;
    public int roleIndex;


    public bool initBattleRoundData;

    public bool beAttack;

    public bool next;

    public bool beAutoNext;

    public StageTempData std;

    public bool autoBattle;

    public bool changeNewRolePosition;

    public int role_die_position;
    public bool setRoleDie;

    public bool nextStage;

    public bool run_Move;

    public bool reStartStage;




    //设置我方英雄数值
    //0位置的数值
    public int[] selfTeamRoleLv = new int[] {
        1,2,3
    };

    //设置敌方英雄的数值
    public int enemyTeamRoleLv = 1;

    // Use this for initialization
    void Start () {
        // Static handle set in Start; it stays null until this component has started.
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		// Each flag is reset before its step runs, so one tick of the box triggers one call.
		if(readAll)
        {
            readAll = false;
            SingletonMono<ReadText>.Instance.initAll();
        }

        if(initStage)
        {
            initStage = false;
            initStageData();
        }

        if (initBattleData)
        {
            initBattleData = false;
            initBattleDataLogic();
        }


        if(iniViewBattleData)
        {
            iniViewBattleData = false;
            testInitView();
        }


        if (testCreateRoleStatus)
        {
            testCreateRoleStatus = false;
            UtilOfPrefab.GetRoleStatus();
        }

        if(testCreateViewRole)
        {
            testCreateViewRole = false;
            UtilOfPrefab.GetRoleOfViewBattleOfRole(0, null, false);
        }


        if (initBattleRoundData)
        {
            initBattleRoundData = false;
            Singleton<BattleRoundData>.Instance.reSetData();
        }

        if(beAttack)
        {
            beAttack = false;
            beAttackLogic();
        }

        if(next)
        {
            next = false;
            Singleton<BattleRoundData>.Instance.nextAction();
        }


        if(autoBattle)
        {
            autoBattle = false;
            autoBattleLogic();
        }

        if(changeNewRolePosition)
        {
            changeNewRolePosition = false;
            changeNewRolePositionLogic();
        }

        if(run_Move)
        {
            run_Move = false;
            run_MoveLogic();
        }

        if(setRoleDie)
        {
            setRoleDie = false;
            setRoleDieLogic();
        }

        if(nextStage)
        {
            nextStage = false;
            nextStageLogic();
        }

        if(reStartStage)
        {
            reStartStage = false;
            reStartStageLogic();
        }
        
    }

    public void initBattleDataLogic()
    {
        // The lineup is written into the current stage mode first, because reSetData reads it back
        // from there when rebuilding team 0.
        StageTempSystem.Instance().getCurStageMode().battleRolePositionSystem.setNewRolePositionSystem(selfTeamRoleLv);

        BattleTeam selfBattleTeam = Singleton<BattleManager>.Instance.getBattleTeamOfIndex(0);

        selfBattleTeam.reSetData();

        UnityEngine.Debug.LogError(Singleton<BattleManager>.Instance.getMessageOfBattleData());
    }

    public void initOfSelfTeam(BattleTeam bt)
    {
    }

    public void initOfEnemyTeam(BattleTeam bt)
    {
    }

    public void testInitView() {

        SingletonMono<ViewBattleManager>.Instance.initAllViewTeamRole();

    }

    public void testViewRoleOfTeam(ViewBattleOfTeam viewTeam, BattleRole br)
    {
        if (br!=null)
        {
            UtilOfPrefab.GetRoleOfViewBattleOfRole(br.role_id, null, false);
        }
    }

    public void beAttackLogic()
    {
        SingletonMono<ViewBattleManager>.Instance.roleAction();
    }


    public void autoBattleLogic()
    {
        UnityEngine.Debug.LogError("第一步 加载常量数据");

        SingletonMono<ReadText>.Instance.initAll();

        UnityEngine.Debug.LogError("第二步 加载变量战斗数据");
        // initStageData runs before initBattleDataLogic here, so both stage records are reset and
        // SMT_DEFAULT is selected before team data is built from the current stage mode.
        initStageData();

        initBattleDataLogic();

        UnityEngine.Debug.LogError("第三步 生成视图模型");

        testInitView();


        UnityEngine.Debug.LogError("第四步 设置回合数据");

        Singleton<BattleRoundData>.Instance.reSetData();

        beAutoNext = true;

        SingletonMono<ViewBattleAniManager>.Instance.AUTO_PLAY = true;

        UnityEngine.Debug.LogError("第五步 开始战斗");
        beAttackLogic();
    }

    public static void initStageData()
    {

        // Both the default and the match stage records are reset and given the test lineup; the
        // default mode is then made current.
        StageTempData tempStageMode = StageTempSystem.Instance().getDefaultStage();
        tempStageMode.reSet();
        tempStageMode.initBattleRolePositionSystemOfTest();

        StageTempData tempMatchMode = StageTempSystem.Instance().getMatchStage();
        tempMatchMode.reSet();
        tempMatchMode.initBattleRolePositionSystemOfTest();

        StageTempSystem.Instance().setStageModeType(StageModeType.SMT_DEFAULT);
    }


    public void changeNewRolePositionLogic()
    {

        // Takes the first three entries of selfTeamRoleLv; the array must hold at least three
        // values or the indexing throws.
        List<int> testRoleList = new List<int>();

        testRoleList.Add(selfTeamRoleLv[0]);
        testRoleList.Add(selfTeamRoleLv[1]);
        testRoleList.Add(selfTeamRoleLv[2]);

        StringBuffer sb = new StringBuffer();
        sb.append("战斗结束后,我方角色发生变更时");


        // The new lineup is applied to the current stage mode, and the changed entries it returns
        // are what the E_CHANGE_NEW_ROLE_LOOK event carries.
        BattleModeVarRoleSystem bnrs = BattleModeVarRoleSystem.GetBattleModeVarRoleSystem(testRoleList);

        //设置更多站位改变角色
        List<BattleModeVarRoleData> bcList = StageTempSystem.Instance().getCurStageMode().battleRolePositionSystem.setNewRolePositionSystem(bnrs);

        BattleTeam bt = Singleton<BattleManager>.Instance.getBattleTeamOfIndex(0);

        sb.append("先获得我方小队");
        // Team 0 is rebuilt before the event fires, so listeners see role data that already
        // matches the new lineup.
        bt.reSetData();

        GzEventParam param = GzEventParam.GetParam(bcList, null);

        GzEventManager.Instance().triggerEvent((int)GzEvent.E_CHANGE_NEW_ROLE_LOOK, param);
    }






    public void run_MoveLogic()
    {
        // run_Move and nextStage both call battleOverNextStageLogic, with 0 and 1 respectively.
        SingletonMono<ViewBattleManager>.Instance.battleOverNextStageLogic(0);
    }


    public void setRoleDieLogic()
    {
        // Plays the death animation of the self-team view at role_die_position only; battle data
        // is untouched, and a position with no view does nothing.
        ViewBattleOfRole self = SingletonMono<ViewBattleManager>.Instance.getViewBattleTeam(TeamType.TT_SELF).getViewBattleRoleOfPosition(role_die_position);
        if(self!=null)
        {
            self.roleAni.aniEvent.playDie();
        }
    }

    public void nextStageLogic()
    {
        SingletonMono<ViewBattleManager>.Instance.battleOverNextStageLogic(1);
    }

    public void reStartStageLogic()
    {
        SingletonMono<ViewBattleManager>.Instance.battleOverResetStageLogic();
    }


}
