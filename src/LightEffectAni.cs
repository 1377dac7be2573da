/*
 * Plays a one-shot light animation that hides itself after hideTime seconds; init must run first
 * to cache the Animator. The test flags act as inspector triggers, and Update consumes each one
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
 * 单个动物的特效 占用了很多
 */
public class LightEffectAni:MonoBehaviour {

    public Animator ani;

    public float hideTime = 0.5f;

    private Coroutine hideCoroutine;

    public bool test_play = false;
    public bool test_stop = false;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if (test_play) {
            test_play = false;
            playAni();
        }
        if (test_stop) {
            test_stop = false;
            playHideLogic();
        }
    }

    public void init() {
        ani = GetComponent<Animator>();
    }

    public void playAni() {
        if (GzTest.TEST_ANI) {
            return;
        }


        ani.gameObject.SetActive(true);
        ani.Play("animation");
        // Cancelling the pending hide lets a replay run for the full hideTime instead of being cut
        // short by an earlier timer.
        if (hideCoroutine != null) {
            StopCoroutine(hideCoroutine);
        }
        hideCoroutine = StartCoroutine(hideAni());
    }


    IEnumerator hideAni() {
        yield return new WaitForSeconds(hideTime);
        playHideLogic();
    }

    public void playHideLogic() {
        ani.Play("null");
        ani.gameObject.SetActive(false);
    }
}
