/// <summary>
/// Prepares battle state in a fixed order: role positions first, then the own team is reset, then
/// all role views are rebuilt. checkBattleData takes positions for the current stage mode from the
/// column manager's battle roles. initBattleDataOfTest sets both the default and match stages to
/// stage 1, sub-stage 1, selects default mode, and applies the test level list to the match stage's
/// positions.
/// </summary>
public class BattleGameLogic
{
    public static void checkBattleData()
    {
		StringBuffer stringBuffer = new StringBuffer();
		stringBuffer.append("初始化战斗数据");
		stringBuffer.append("设置当前关卡的站位数据");
		StageTempSystem.Instance().getCurStageMode().battleRolePositionSystem.setNewRolePositionSystem(ColumnManager.Instance().getCurStageBattleRole());
		Singleton<BattleManager>.Instance.getBattleTeamOfIndex(TeamType.TT_SELF).reSetData();
		SingletonMono<ViewBattleManager>.Instance.initAllViewTeamRole();
    }

    public static void initBattleDataOfTest()
    {
		StringBuffer stringBuffer = new StringBuffer();
		stringBuffer.append("加载功能 ");
        stringBuffer.append("设置假的关卡数据");
        StageTempData defaultStage = StageTempSystem.Instance().getDefaultStage();
        defaultStage.curStageID = 1;
		defaultStage.curStageSubID = 1;
        defaultStage.initBattleRolePositionSystemOfTest();

		StageTempData matchStage = StageTempSystem.Instance().getMatchStage();
		matchStage.curStageID = 1;
		matchStage.curStageSubID = 1;
		matchStage.initBattleRolePositionSystemOfTest();

		StageTempSystem.Instance().setStageModeType(StageModeType.SMT_DEFAULT);

		stringBuffer.append("初始化战斗数据");
		StageTempSystem.Instance().getCurStageMode();
		matchStage.battleRolePositionSystem.setNewRolePositionSystem(TestBattleAni.instance.selfTeamRoleLv);
		Singleton<BattleManager>.Instance.getBattleTeamOfIndex(0).reSetData();
		SingletonMono<ViewBattleManager>.Instance.initAllViewTeamRole();
    }
}
