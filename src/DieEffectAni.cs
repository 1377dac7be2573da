/*
 * Plays a death effect on a child Animator: playDieLogic shows it, runs the aniName state for
 * playTime seconds, then switches to "null" and hides it, while playBackLogic hides it at once.
 * The two booleans let either be triggered from the Inspector; Update clears each after one use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DieEffectAni : MonoBehaviour {

    public string aniName = "animation";
    public string backName = "back";

    public float playTime = 3f;
    public bool playDie;
    public bool playBack;


    public Animator ani;

    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (playDie)
        {
            playDie = false;
            playDieLogic();
        }
        if (playBack)
        {
            playBack = false;
            playBackLogic();
        }
    }

    public void playDieLogic()
    {
        ani.gameObject.SetActive(true);
        StartCoroutine(playDieEffect());
    }
    private IEnumerator playDieEffect()
    {
        ani.Play(aniName);

        yield return new WaitForSeconds(playTime);
        ani.Play("null");

        ani.gameObject.SetActive(false);
    }

    public void playBackLogic()
    {
        ani.Play("null");
        ani.gameObject.SetActive(false);
    }
}
