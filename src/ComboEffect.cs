/*
 * Shows its game object as a timed banner: startEffect activates it and starts a coroutine that
 * deactivates it after effectTime seconds, while stopEffect hides it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/**
* 动物生产横幅
*/
public class ComboEffect : MonoBehaviour {
    public float effectTime = 0.5f;

    public Animator ani;
    // Use this for initialization
    void Start () {
    }
    // Update is called once per frame
    void Update () {
    }

    public void init() {
        ani = GetComponent<Animator>();
    }
    public void startEffect() {
        gameObject.SetActive(true);
        // Each call starts its own timer.
        StartCoroutine(stopLogic());
    }

    IEnumerator stopLogic() {
        yield return new WaitForSeconds(effectTime);
        stopEffect();
    }

    public void stopEffect() {
        gameObject.SetActive(false);
    }
}
