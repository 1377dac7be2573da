/*
 * Drives the battle scene's timed steps as Unity coroutines: each public start method launches a
 * coroutine that waits a delay scaled by ViewBattleAniManager and then calls into
 * ViewBattleManager, fires a GzEventManager event, or animates the two teams. The move sequence
 * chains startMove into stopMove, which after about 3.5 scaled seconds hands control back to the
 * manager to change stance or let a role act. The win path waits, then either advances to the next
 * stage or runs battleWinAnsShowRed, which reports stage progress to the server and may open the
 * red-packet panel.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class ViewBattleCoroutine : MonoBehaviour
{
	// 初始化
	void Start()
	{
	}
	
	// 渲染
	void Update()
	{
	}
	
	//---------------------------------胜利逻辑---------------------------------------
	public void battleWinLogic()
	{
		StartCoroutine (battleWinWaitLogic ());
	}
	/// <summary>
	/// Advances through battleOverWinNextStage unless the current stage is the default stage, that
	/// stage needs the red-packet display and IOS_Examine is off; only then it calls
	/// battleWinAnsShowRed, which does not itself call battleOverWinNextStage.
	/// </summary>
	IEnumerator battleWinWaitLogic()
	{
		yield return new WaitForSeconds( ViewBattleAniManager.getTimeOfLogicOfStage(2.5f) );

        if(StageTempSystem.Instance().isDefaultStage())
        {
            if (StageTempSystem.Instance().getDefaultStage().needShowRed())
            {
                if (IOS_Examine.IsIOSExamine())
                {
                    SingletonMono<ViewBattleManager>.Instance.battleOverWinNextStage();
                }
                else
                {
                    battleWinAnsShowRed();
                }
            }
            else
            {
                SingletonMono<ViewBattleManager>.Instance.battleOverWinNextStage();
            }
        }
        else
        {
            SingletonMono<ViewBattleManager>.Instance.battleOverWinNextStage();
        }
	}
	
	//---------------------------------奇侠动画切换逻辑---------------------------------------
	public void startBattleMove(ViewBattleOfTeam viewSelfTeam,ViewBattleOfTeam viewEnemyTeam)
	{
		StartCoroutine (startMove (viewSelfTeam, viewEnemyTeam));
	}
	/// <summary>
	/// The scaled 0.2 s delay comes before the event and the move animations; stopMove is then
	/// started as a separate coroutine rather than awaited here.
	/// </summary>
	IEnumerator startMove(ViewBattleOfTeam self,ViewBattleOfTeam enemy)
	{
		yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfStage(0.2f));
		GzEventManager.Instance ().triggerEvent (40201, null);
		self.playMoveAni ();
		enemy.playMoveAni ();


		StartCoroutine (stopMove (self, enemy));
	}
	
	public IEnumerator stopMove(ViewBattleOfTeam self,ViewBattleOfTeam enemy)
	{
		// Read before any wait so the id at entry can be logged next to the id current after the
		// delays, showing whether a different battle began meanwhile.
		long debug_battle_id = SingletonMono<ViewBattleManager>.Instance.battle_only_id;
		yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfStage(2.5f));

		// The try covers only the tween call, so an error getting the first live enemy is logged
		// and the rest of the coroutine still runs.
		try
		{
			GzDoTween.tweenLocalMove( enemy.getFirstLiveRole().gameObject, Vector3.zero, ViewBattleAniManager.getTimeOfLogicOfStage(0.5f),null,Ease.Linear);
		}
		catch(Exception e)
		{
			UnityEngine.Debug.LogException(e);
			GzBaseDebug.ThrowError("出现了错误  " + debug_battle_id + ":" + SingletonMono<ViewBattleManager>.Instance.battle_only_id);
		}

		yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfStage(0.5f));
		SingletonMono<ViewBattleManager>.Instance.DebugLogBattleError(debug_battle_id);
		self.playStandAni ();
		enemy.playStandAni ();
		// Set whether or not the battle has begun.
		TestBattleAni.instance.beAutoNext = true;

		//开始了战斗
		if (SingletonMono<ViewBattleManager>.Instance.beginBattle) {
			yield return new WaitForSeconds (ViewBattleAniManager.getTimeOfLogicOfStage(0.5f));
			SingletonMono<ViewBattleManager>.Instance.DebugLogBattleError(debug_battle_id);
			if (SingletonMono<ViewBattleManager>.Instance.hasChangeSta ()) {
				SingletonMono<ViewBattleManager>.Instance.changeStaLogic ();
			} else {
				SingletonMono<ViewBattleManager>.Instance.roleAction ();
			}
		}
	}
	
	//---------------------------------弹出奖励并发奖逻辑---------------------------------------
	public void startShowReward()
	{
		StartCoroutine (showReward ());
	}
	IEnumerator showReward()
    {
        // Uses the action time scale, not the stage one used by the win and move delays.
        yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfAction(0.5f));
        RewardItem content = StageTempSystem.Instance().getCurStageMode().getRewardOfCurrency();
        GzEventManager.Instance().triggerEvent(40105, GzEventParam.GetParam(content, null));
    }

    //打完了一个关卡
    public void battleWinAnsShowRed()
    {
        //检查是否应该弹红包
        StageTempData model = StageTempSystem.Instance().getCurStageMode();
        // Stages that are not default stages send no progress and show no red packet.
        if (model.isDefaultStage())
        {
            StringBuffer stringBuffer = new StringBuffer();
            stringBuffer.append("通过一个普通关" + model.curStageID + ":" + model.curStageSubID);
            if (model.isBossSubStage())
            {
                stringBuffer.append("是BOSS关");
                StageTempSystem.Instance().getDefaultStage().stageRankLogic();
                // On a boss sub-stage progress moves to the first sub-stage of the next stage,
                // e.g. stage 3 sends (4, 1).
                SendProtocolLogic.SendProtocol_SetStageData(model.curStageID + 1, 1);
            }
            else
            {
                stringBuffer.append("不是BOSS关 : " + model.maxStageSubID);
                // Progress is sent only when the cleared sub-stage reaches the stored maximum:
                // with max 5, clearing 3 sends nothing, while clearing 5 sends (stage, 6).
                if (model.maxStageSubID > model.curStageSubID )
                {
                    stringBuffer.append("因为没有超过最大关,不发");
                }
                else
                {
                    stringBuffer.append("超过最大关 发送");
                    SendProtocolLogic.SendProtocol_SetStageData(model.curStageID, model.curStageSubID + 1);
                }
            }

            //发红包
            if (model.isRedBagStrage())
            {
                // Decided separately from the progress branch above, so a red packet can open
                // whether or not data was sent.
                UI_OpenRed.ShowOpenRed(model.curStageID, model.isBossSubStage(), model.curStageSubID);          
            }
        }

    }
	//---------------------------------延时技能动作---------------------------------------
	public void startWaitTimeOfNextRoleAction()
	{
		StartCoroutine (waitTimeOfNextRoleAction ());
	}
	IEnumerator waitTimeOfNextRoleAction()
	{
		yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfAction(0.25f));
		GzEventManager.Instance ().triggerEvent (40002, null);
	}

}
