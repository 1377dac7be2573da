/*
 * Inspector test harness for AniEvent. Each switch is cleared and acted on once in Update: it adds
 * an AniEvent to target, plays stand or the chosen playAni type through playAni, or restarts the
 * hit state directly on the Animator.
 */
using UnityEngine;

public class FightAni : MonoBehaviour
{
    public GameObject target;

    public AniEvent ani;

    public AniType playAni;

    public bool addAni;

    public int playCount = 0;

    public bool playCurAni;

    public bool playLoop;

    public float speed = 1;
    public bool runSpeed;

    public bool backStand;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (addAni)
        {
            // Replaces the reference with a newly added component, which finds its own Animator in
            // its Start.
            ani = target.AddComponent<AniEvent>();
            addAni = false;
        }

        if (backStand)
        {
            backStand = false;
            backStandLogic();
        }
        if (playCurAni)
        {
            playCurAni = false;
            playCurAniLogic();
        }
        if (playLoop)
        {
            playLoop = false;
            playLoopLogic();
        }
    }

    public void backStandLogic()
    {
        ani.playAni(ani.getAniName(AniType.stand));
    }

    public void playCurAniLogic()
    {
        ani.playAni(ani.getAniName(playAni));
    }

    public void playLoopLogic()
    {
        // Goes around AniEvent, so no completion callback is scheduled; layer -1 and time 0
        // restart the clip on every press.
        ani.ani.Play(ani.getAniName(AniType.hit),-1,0);
    }
}
