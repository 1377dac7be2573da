/*
 * Plays the battle-lost sequence on event 40300. The string parameter is typed into a speech
 * bubble, the bubble closes, two background layers slide left in two steps, and then the stage is
 * reset through ViewBattleManager. Every duration passes through
 * ViewBattleAniManager.getTimeOfLogicOfAction. The Update flag fires the event from the Inspector.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class UI_Lost : ABS_UI, GzEventInterface
{
    public GzEventSystem eventSystem = new GzEventSystem();
    public GameObject lostNode;
    public GameObject movePosition;

    public bool test_showLost;

    public float bossTalkTime = 2;
    public float moveTime = 1;
    public float moveStopTime = 0.3f;

    public override void init()
    {
        eventSystem.addEvent(40300, this);
    }
    private void Update()
    {
        if (test_showLost)
        {
            test_showLost = false;
            GzEventManager.Instance().triggerEvent(40300);
        }
    }

    public Text boss_talk_text;

    public GameObject moveNode;

    public GameObject moveBg1;
    public GameObject moveBg2;


    public Ease front1;
    public Ease back1;
    public Ease front2;
    public Ease back2;


    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            case 40300:
                // A null parameter types an empty string.
                showBattleAniOfNew(eventParam != null ? eventParam.getParamOfString() : "");
                break;


        }
    }
    public void showBattleLost()
    {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Coroutine variant: slides lostNode from the origin to movePosition over 0.5 s. After 1.5 s
    /// from the start it hides the node and resets the stage.
    /// </summary>
    public IEnumerator showBattleAni()
    {
        lostNode.gameObject.transform.localPosition = Vector3.zero;
        lostNode.gameObject.SetActive(true);
        GzDoTween.tweenLocalMove(lostNode, movePosition.transform.localPosition, 0.5f, null, Ease.Linear);

        yield return new WaitForSeconds(1.5f);
        lostNode.gameObject.SetActive(false);

        ViewBattleManager.Instance.battleOverResetStageLogic();

    }
    public void showBattleAniOfNew(string talkText)
    {
        gameObject.SetActive(true);
        // Clearing the text first makes DOText type the whole string from empty on each call.
        boss_talk_text.text = "";
        boss_talk_text.transform.parent.gameObject.SetActive(true);
        Sequence sq = DOTween.Sequence();
        lostNode.gameObject.SetActive(true);
        // Both layers restart at x = 0 on every call because each run leaves them at -1100.
        moveBg1.transform.localPosition = Vector3.zero;
        moveBg2.transform.localPosition = Vector3.zero;

        sq.Append(boss_talk_text.DOText(talkText, ViewBattleAniManager.getTimeOfLogicOfAction(bossTalkTime)));
        sq.AppendCallback(() =>
        {
            boss_talk_text.transform.parent.gameObject.SetActive(false);
        }
        );
        // Both layers travel the same distance in the same time and differ only in ease, so they
        // drift apart mid-move and meet again at -550.
        sq.Append(moveBg1.transform.DOLocalMoveX(-550, ViewBattleAniManager.getTimeOfLogicOfAction(moveTime)).SetEase(front1));
        sq.Join(moveBg2.transform.DOLocalMoveX(-550, ViewBattleAniManager.getTimeOfLogicOfAction(moveTime)).SetEase(back1));
        // Pause between the two slides; both then continue another 550 units to -1100.
        sq.AppendInterval(ViewBattleAniManager.getTimeOfLogicOfAction(moveStopTime));
        sq.Append(moveBg1.transform.DOLocalMoveX(-1100, ViewBattleAniManager.getTimeOfLogicOfAction(moveTime)).SetEase(front2));
        sq.Join(moveBg2.transform.DOLocalMoveX(-1100, ViewBattleAniManager.getTimeOfLogicOfAction(moveTime)).SetEase(back2));
        sq.AppendCallback(() =>
        {
            // The stage reset runs only after the second slide has finished.
            ViewBattleManager.Instance.battleOverResetStageLogic();
        }
       );



    }
    public override void onDestroyLogic()
    {
        base.onDestroyLogic();
        eventSystem.onDestroy();
    }


}
