// Issue "Battle": the auto battle after loading or the guide, its round loop, wins, losses, bosses,
// the team from the board and the match-day expiry (jobs.md E1-E7).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static ViewBattleManager Vbm => SingletonMono<ViewBattleManager>.Instance;
    static StageTempData Stage => StageTempSystem.Instance().getCurStageMode();
    static BattleRoundData Round => Singleton<BattleRoundData>.Instance;

    /// A guest on the main board with these animal ids (= levels) put on the board as the GM panel
    /// does; the guide is then tapped through, which starts the battle. Skills are switched off (the
    /// game's test switch) so that a team of three animals of the enemy's level always wins and a
    /// weaker one always loses.
    static Game Battle(params int[] animals)
    {
        var g = Game.LoggedIn();
        GzTest.TEST_FORCE_NU_SKILL = true;
        foreach (var id in animals) ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(id);
        return g.SkipGuide();
    }

    static ViewBattleOfRole Role(TeamType team, int i) => Vbm.getViewBattleRole(team, i);
    static int[] SelfTeam => Enumerable.Range(0, 3).Select(i => Stage.battleRolePositionSystem.getItemOfIndex(i).role_id).ToArray();

    [Fact]
    public void E1_BattleStartsWhenTheGuideEndsWithTheStageEnemyAndTheBoardTeam_AndAtOnceOnTheNextStart()
    {
        string dir;
        using (var g = Game.LoggedIn())
        {
            dir = g.DataDir;
            ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(3);
            ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(2);
            // wrong input: a round-over while the guide runs is ignored (no battle yet)
            GzEventManager.Instance().triggerEvent(40002);
            g.Seconds(2);
            Assert.False(Vbm.beginBattle);
            Assert.Equal(TeamType.TT_SELF, Round.curActionTeam);
            g.SkipGuide();
            Assert.True(Vbm.beginBattle);
            var enemy = Role(TeamType.TT_ENEMY, 0);
            Assert.Equal(TeamType.TT_ENEMY, enemy.teamID);
            Assert.Equal(1, enemy.getRoleID());                       // stage 1-1: role 1, blood 40
            Assert.Equal("40", enemy.battleRoleData.maxBlood);
            Assert.Equal(new[] { 3, 2, 1 }, SelfTeam);                 // with the new player's level-1 animal
            Assert.Equal("80", Role(TeamType.TT_SELF, 0).battleRoleData.maxBlood); // role 3's blood
            Assert.Equal("1-1", Vbm.uiStage.txt_stage_value.text);
            Assert.NotNull(Vbm.uiLost); Assert.NotNull(Vbm.uiBattleWin); Assert.NotNull(Vbm.uiBattleBoss);
            g.Until(() => enemy.battleRoleData.curBlood != "40", 20);     // the first attack
        }
        using (var g2 = new Game(dir))
        {
            g2.UntilLoaded();
            Assert.True(Vbm.beginBattle);                               // loadOver started it, no guide
            Assert.Equal("40", Role(TeamType.TT_ENEMY, 0).battleRoleData.maxBlood);
        }
    }

    [Fact]
    public void E2_RolesAttackInTurnWithCritAndResearch_AndTheRoundOverEventPassesTheTurn()
    {
        using var g = Game.LoggedIn();
        Singleton<BattleResearchVarData>.Instance.upLv(BuffType.BT_BLOOD);   // research: +5 % blood
        GzTest.TEST_FORCE_CRIT = true; GzTest.TEST_FORCE_NU_SKILL = true;    // the game's switches (reset by the fixture)
        g.SkipGuide();
        var self = Role(TeamType.TT_SELF, 0);                 // empty board: a level-1 role (blood 20, attack 5)
        var enemy = Role(TeamType.TT_ENEMY, 0);               // stage 1-1: blood 40, attack 5
        Assert.Equal("21", self.battleRoleData.maxBlood);
        g.Until(() => enemy.battleRoleData.curBlood != "40", 20);
        Assert.Equal("30", enemy.battleRoleData.curBlood);    // 5 x crit 2
        g.Until(() => Round.curActionTeam == TeamType.TT_ENEMY, 10);   // 40002 reached the manager
        g.Until(() => self.battleRoleData.curBlood != "21", 10);
        Assert.Equal("11", self.battleRoleData.curBlood);
        g.Until(() => Round.curActionTeam == TeamType.TT_SELF, 10);
        g.Until(() => enemy.viewBlood.curBlood == "20", 10);  // the second attack, shown on the blood bar
        Assert.Equal("20", enemy.battleRoleData.curBlood);
    }

    [Fact]
    public void E3_WinsPayTheStageCoinAndAdvance_TheBossClearMovesToTheNextStage()
    {
        using var g = Battle(37);
        g.Until(() => Stage.curStageSubID == 2, 40);
        Assert.Equal("+100", UIManager.Instance.uiColumnFunction.add_pop_text.text);   // 1-1 reward_coin
        // wrong input: a stage reward of red packets is not paid as coin
        GzEventManager.Instance().triggerEvent(40105, GzEventParam.GetParam(RewardItem.GetRewardItem(RewardType.RT_CURRENCY, CurrencyType.RedPacket, 30)));
        Assert.False(Vbm.uiBattleWin.gameObject.activeSelf);
        g.Until(() => UIManager.Instance.uiStageReward.isShow(), 40);   // the boss 1-3 won: rank screen
        g.Until(() => (int)g.User(false)["StageLevel"] == 2, 5);               // 401
        g.Do("UI_Stage_Reward.btn_close");
        Assert.True(UIManager.Instance.uiOpenRed.isShow());
        g.Do("UI_OpenRed.btn_closeOfTipsLogic");
        g.Frames(10);
        Assert.Equal((2, 1), (Stage.curStageID, Stage.curStageSubID));
        Assert.Equal("2-1", Vbm.uiStage.txt_stage_value.text);
        Assert.Equal(1, Singleton<GameWinPhoneData>.Instance.getPhoneActivityData.turntableCount);  // 2100 after the new stage
        Assert.False(Vbm.uiBattleBoss.btn.gameObject.activeSelf);
    }

    [Fact]
    public void E4_ALostSubStageResetsToTheFirstAndRevivesTheTeam()
    {
        using var g = Battle(1, 1, 1);                       // wins 1-1, loses to role 2 at 1-2
        g.Until(() => Stage.curStageSubID == 2, 60);
        g.Until(() => Vbm.uiLost.boss_talk_text.text == "无敌是多么寂寞！", 80);   // 40300 reached UI_Lost: the enemy's talk
        g.Until(() => Stage.curStageSubID == 1, 10);
        g.Seconds(1);
        Assert.False(Stage.meetBoss);                         // not a boss: no boss button
        Assert.False(Vbm.uiBattleBoss.btn.gameObject.activeSelf);
        for (int i = 0; i < 3; i++)
        {
            var r = Role(TeamType.TT_SELF, i);
            Assert.Equal("20", r.battleRoleData.curBlood);
            Assert.True(r.roleAni.aniEvent.gameObject.activeInHierarchy);
            Assert.Equal(Vector3.one, r.roleAni.aniEvent.transform.localScale);   // entry effect played
        }
    }

    [Fact]
    public void E5_ALostBossShowsTheChallengeButton_AndTheAdSendsTheStrengthenedTeamToTheBoss()
    {
        using var g = Battle(2, 2, 2);                       // wins 1-1 and 1-2, loses to the boss 1-3
        g.Until(() => Vbm.uiBattleBoss.btn.gameObject.activeSelf, 150);   // 40101
        Assert.True(Stage.meetBoss);
        Assert.Equal(1, Stage.curStageSubID);
        // wrong input: no ad loaded (the game's test switch) - a tip, no challenge
        GzTest.TEST_AD_FLAG = true; GzTest.TEST_AD_PRAPARE_OF_OTHER = false;
        g.Do("UI_BattleBoss.btn_BattleBoss");
        GzTest.TEST_AD_FLAG = false;
        Assert.Contains(Singleton<UI_Tips>.Instance.lst, t => t.txt.text == Singleton<GameWord>.Instance.AD_NOT_PREPARE);
        g.Seconds(2);
        Assert.False(Vbm.needInBoss || Vbm.hasADBuffStringthen);
        g.Do("UI_BattleBoss.btn_BattleBoss");
        g.Until(() => Vbm.hasADBuffStringthen, 5);
        Assert.True(Vbm.uiBattleBoss.img_Buff.gameObject.activeSelf);   // 40400
        Assert.Equal(3, Stage.curStageSubID);
        g.Until(() => UIManager.Instance.uiStageReward.isShow(), 60);
        Assert.False(Vbm.uiBattleBoss.img_Buff.gameObject.activeSelf);  // 40401
    }

    [Fact]
    public void E6_TheTeamIsTheBoardsTopThreeLevels_RefreshedAtTheNextStageStart()
    {
        using var g = Battle();
        Assert.Equal(new[] { 1, -1, -1 }, SelfTeam);          // wrong input: an empty board fights with one level-1 role
        ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(5);
        ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(38);
        ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(3);
        Assert.Equal(1, Role(TeamType.TT_SELF, 0).getRoleID());
        g.Until(() => SelfTeam[0] != 1, 60);                  // the lost 1-1 restarts with the new team
        Assert.Equal(new[] { 37, 37, 5 }, SelfTeam);          // 38 counts as two 37s
        Assert.Equal(new[] { 37, 37, 5 }, Enumerable.Range(0, 3).Select(i => Role(TeamType.TT_SELF, i).getRoleID()).ToArray());
    }

    [Fact]
    public void E7_WhenTheMatchDayEndsTheBattleGoesBackToTheDefaultModeWithATip()
    {
        using var g = Battle(12);
        StageTempSystem.Instance().setChangeStageMode(StageModeType.SMT_MATCH);
        Assert.True(StageTempSystem.Instance().isMatchStage());
        Assert.DoesNotContain("column_role_node1/txt_lv: 12", g.Do("screen"));   // the match board (slot 0: the first animal)
        g.Until(() => Round.curActionTeam == TeamType.TT_ENEMY, 20);
        Assert.True(StageTempSystem.Instance().isMatchStage());                   // still a match day
        Singleton<GameMatchData>.Instance.clientMatchEndTime = DateTime.Now.Ticks; // the clock passes the match end
        g.Until(() => StageTempSystem.Instance().isDefaultStage(), 10);
        Assert.Contains(Singleton<UI_Tips>.Instance.lst, t => t.txt.text == "比赛时间结束");
        Assert.Contains("column_role_node1/txt_lv: 12", g.Do("screen"));          // 45000 swapped the board back
        g.Until(() => Stage.getProtocolProgress() == 102, 20);                    // the default team wins 1-1
        Assert.Equal(12, Role(TeamType.TT_SELF, 0).getRoleID());
    }
}
