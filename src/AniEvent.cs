/*
 * Drives a battle role's Animator. Each play method sets curAniType, maps it through AllAniName to
 * a clip name and passes it to playAniLogic. playAniLogic starts the state and, when events are
 * wanted, one tracked coroutine that waits the clip length or a fixed time and then reports to
 * aniEventInterface. Starting any new clip stops the previous tracked coroutine, so only the
 * latest action reports completion. Attacks also start a separate damage-timing coroutine. The
 * boolean fields are inspector switches that Update turns into one-off test calls.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class Serializable_Class{}
public class AniEvent : MonoBehaviour
{
    /// <summary>
    /// Selects which AllAniName entry getAniName returns and which follow-up AnimatorPlayFinished
    /// runs; every play method overwrites it before playing.
    /// </summary>
    public AniType curAniType;
    public UnityEngine.Events.UnityAction ua;
    /// <summary>
    /// Indexed by the integer value of AniType, so its order must follow that enum. Several indices
    /// share one clip name, such as "stand" at 0, 4, 5 and 16. An index above 17 throws.
    /// </summary>
    public static string[] AllAniName = new string[] {
        "stand",
        "run",
        "atk",
        "atk2",
        "stand",
        "stand",
        "run",
        "hit",
        "hit",
        "showDamage",
        "animation",
        "run",
        "animation",
        "animation_empty",
        "stop",
        "run",
        "stand",
        "animation"
    };

    /// <summary>
    /// Searched by name in playAniLogic and getClipLen; init fills it from the controller only when
    /// no Animator was set beforehand.
    /// </summary>
    public AnimationClip[] clipList;

    public Animator ani;

    public AniEventInterface aniEventInterface;
    //TestBegin
    public bool play;
    public bool play2;
    public bool testplayAni;
    public string test_PlayAniName;
    public bool playNull;
    public bool stop1;
    public bool stop2;
    //TestEnd
    public IEnumerator curIEnumerator;
    public ViewRoleAni viewRoleAni;

    /// <summary>
    /// While set, Update runs the animator speed down one step per frame.
    /// </summary>
    public bool change_speed;
    public float speed;

    
    void Start()
    {
        // init also returns early when an Animator is present, so a component given one through
        // setAnimator keeps whatever clipList it already has.
        if (ani == null)
        {
            init();
        }
    }

    public void setAnimator(Animator _ani)
    {
        ani = _ani;
    }

    public void init()
    {
        if (ani != null)
        {
            return;
        }
        setAnimator(GetComponent<Animator>());
        clipList  = ani.runtimeAnimatorController.animationClips;


    }


    void Update()
    {
        
        if (change_speed)
        {
            // Applies speed and then lowers it by 0.01 per frame. Starting at 1 it takes about 50
            // frames to reach 0.5, after which the field resets to 1 and the ramp stops.
            ani.speed = speed;
            speed = speed - 0.01f;
            if (speed <= 0.5f)
            {
                speed = 1f;
                change_speed = false;
            }
        }

       
        //------------以下为测试使用的接口------------
        if (play)
        {
            // Each switch is cleared before its call, so ticking it in the inspector fires exactly
            // once.
            play = false;
            playAni(test_PlayAniName);
        }

        if (play2)
        {
            play2 = false;
            playStand();
        }

        if (stop1)
        {
            stop1 = false;
            ani.StopPlayback();
        }
        if (stop2)
        {
            stop2 = false;
            ani.StopRecording();
        }
        if (testplayAni)
        {
            testplayAni = false;
            // Plays the clip of the current curAniType without a completion callback.
            playAni(getAniName(), false);
        }
        if (playNull)
        {
            playNull = false;
            ani.Play("null");
        }

        
    }
    public void playInBattleEffect()
    {
        curAniType = AniType.showInBattleEffect;
        playAni(getAniName());
    }
    public void playAdd()
    {
         curAniType = AniType.stand;
        playAni(getAniName());
    }

    public void playMove(float time = 0.5f)
    {
        curAniType = AniType.move;
        // Time-based: the move lasts the given seconds regardless of clip length.
        playAniOfTime(getAniName(), time);
    }

    public void playMoveOfNextSta()
    {
        curAniType = AniType.moveToNextSta;
        playAniOfTime(getAniName(), ViewBattleAniManager.getTimeOfLogicOfStage(.5f));
    }


    public void playMoveBack()
    {
        curAniType = AniType.moveBack;
        //播放动作时间
        float plus = 0;
        //攻击次数
        int multiple = viewRoleAni.viewBattleRole.battleRoleData.getBattleDictRoleItem().multiple;
        
        //播放返回的时间需要加上 攻击伤害3以后每次加速时的时间
        if (multiple >= 3)
        {
            // With multiple 4 this adds 3 × BattleConstant.attack_multiple_time to the base 0.25
            // before getTimeOfLogicOfAction converts it; below 3 hits nothing is added.
            plus = (multiple - 1) * BattleConstant.attack_multiple_time;
        }
        playAniOfTime(getAniName(), ViewBattleAniManager.getTimeOfLogicOfAction(.25f + plus));
    }

    public void playAttack(bool isBoss = false)
    {
        curAniType = AniType.attack;

        // Boss attacks play the "atkBOSS" clip, but curAniType stays attack, so the damage timer
        // still starts and completion reports the name "atk".
        if (isBoss)
        {
            playAni("atkBOSS");
            return;
        }
        playAni(getAniName());
    }

    public void playDie()
    {
        curAniType = AniType.die;
        playAni(getAniName());
    }

    public void playHit(float speed = 1f)
    {
        ani.speed = speed;
        curAniType = AniType.hit;
        // rePlay restarts the hit clip from frame 0, so back-to-back hits each show in full.
        playAni(getAniName(),true,1,true);
    }

    public void playWaitSkill()
    {
        // 播放蓄力技能动作
        curAniType = AniType.waitSkillAni;
        playAniOfTime(getAniName(), ViewBattleAniManager.getTimeOfLogicOfAction(2f));
    }
    public void playUseSkillAni()
    {
        curAniType = AniType.useSkillAni;
        // Waits one clip length and does not restart a clip already in progress.
        playAniLogic(getAniName(), true, false,true, 1, 1f);
    }
    public void playStand()
    {
        curAniType = AniType.stand;
        // No completion event, so the stand that AnimatorPlayFinished queues after a hit ends the
        // chain.
        playAni(getAniName(), false);
    }

    public void playAni(string name, bool runEvent = true, int count = 1, bool rePlay = false)
    {

        playAniLogic(name, runEvent, rePlay, true, count);
    }

    public void playAniOfTime(string name, float time = 1)
    {
        // isCount false makes playAniLogic use time as the wait instead of the clip length.
        playAniLogic(name, true, false, false, 1, time);
    }

    public float getClipLen(AniType aniType)
    {
        // Returns 0 when no clip has the name; with duplicate names the last one's length wins.
        float len = 0;
        string str = getAniName(aniType);
        for (int i = 0; i < clipList.Length; i++)
        {
            if (clipList[i].name == str)
            {
                len = clipList[i].length;
            }
        }
        return len;
    }

    /// <summary>
    /// Finds the first clip with the given name, stops the previous completion coroutine, plays the
    /// state and, unless runEvent is false, starts a new wait. The wait is clip length × playCount
    /// when isCount is set, for example 0.8 s × 2 = 1.6 s; otherwise it is playTime.
    /// </summary>
    public void playAniLogic(string name, bool runEvent = true, bool rePlay = false, bool isCount = true, int playCount = 1, float playTime = 1)
    {
        bool has = false;
        
        float time = 1;
        for (int i = 0; i < clipList.Length; i++)
        {
            if (clipList[i].name == name)
            {
                has = true;
                // Stopping first means an interrupted action never reports finishing.
                stopCurCoroutine();
                //动作一样再接着播放的动作需要从0开始播放
                if (rePlay)
                {
                    // Normalized time 0 on the default layer (-1) forces a restart; a plain Play
                    // leaves a state that is already running where it is.
                    ani.Play(name, -1, 0f);
                }
                else
                {
                    ani.Play(name);
                }
                
                
                
                if (!runEvent)
                {
                    // No coroutine is started here, so nothing reports when this clip ends.
                    break;
                }
                time = clipList[i].length;
                if (isCount)
                {
                    time = time * playCount;
                }
                else
                {
                    time = playTime;
                }
                
                if (time == 0)
                {
                    Debug.LogError("当前动作已经结束");
                }
                curIEnumerator = AnimatorPlayFinished(time, name);
                if (!gameObject.activeSelf)
                {
                    Debug.LogError("在播放" + name + " 动物时 物体不是有效的" + GzUnityTools.GetGameObjectPath(gameObject.transform));
                }
                // Exceptions from starting the coroutines are logged and not passed up, so the
                // clip keeps playing but may have no callback.
                try
                {
                    if (!gameObject.activeSelf)
                    {

                        Debug.LogError(GzUnityTools.GetGameObjectPath(transform) + " 被隐藏了" + name);
                        GzBaseDebug.ThrowError("出错了 ");
                    }

                    StartCoroutine(curIEnumerator);
                    if (curAniType == AniType.attack && viewRoleAni != null)
                    {
                        // Not stored in curIEnumerator, so a later clip does not cancel the damage
                        // signal.
                        StartCoroutine(showDamage(viewRoleAni.viewBattleRole.battleRoleData.getBattleDictRoleItem()));
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                
                break;
            }
        }

        // A missing clip plays nothing and schedules no callback.
        if (!has)
        {
            string roleId = (viewRoleAni != null && viewRoleAni.viewBattleRole != null) ? viewRoleAni.viewBattleRole.getRoleID().ToString() : "";
            Debug.LogError("动画控制器中不存在" + name + "的动作,请检查 role" + roleId);
            UI_Tips.ShowDebugTips("动画控制器中不存在" + name + "的动作,请检查 role" + roleId);
        }
    }

    public void stopCurCoroutine()
    {
        if (curIEnumerator != null)
        {
            StopCoroutine(curIEnumerator);
        }
    }

    public void AnimalOver()
    {
    }

    /// <summary>
    /// Runs after the computed wait. A finished hit falls back to stand, which changes curAniType,
    /// so the report then names stand rather than hit.
    /// </summary>
    IEnumerator AnimatorPlayFinished(float time, string aniName)
    {
        yield return new WaitForSeconds(time);
        //动作播放完成了需要播放停止动作
        if (curAniType == AniType.hit)
        {
            playStand();
        }
        else if (curAniType == AniType.showInBattleEffect)
        {
            ani.Play(aniName);
            // The in-battle effect hides its object once it is done.
            gameObject.SetActive(false);
        }
        if (aniEventInterface != null)
        {
            aniEventInterface.actionAniOver(curAniType, getAniName(), viewRoleAni);
        }
    }

    /// <summary>
    /// Fires separately from the attack clip, after the role's damage time, with no name or role.
    /// </summary>
    IEnumerator showDamage(BattleDictRoleItem battleDictRole)
    {
        yield return new WaitForSeconds(battleDictRole.getDamageTime());
        if (aniEventInterface != null)
        {
            aniEventInterface.actionAniOver(AniType.showDamage, null, null);
        }
    }


    public void setAniEventInterface(AniEventInterface _interface)
    {
        aniEventInterface = _interface;
    }

    public string getAniName()
    {
        return AllAniName[(int)curAniType];
    }

    public string getAniName(AniType at)
    {
        return AllAniName[(int)at];
    }

}
