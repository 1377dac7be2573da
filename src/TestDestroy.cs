/*
 * Runs one-shot Unity experiments picked by inspector flags: a timed coroutine, a chained tween on
 * targetGO, and destroying this object or targetGO. Each flag is cleared before its action.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class TestDestroy : MonoBehaviour
{
    public bool testRunIEnumerator;
    
    public bool testDOTween;

    public bool testDestroy;

    public bool testDestroyTarget;

    public GameObject targetGO;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (testRunIEnumerator)
        {
            testRunIEnumerator = false;
            testStartIEnumerator();
        }

        if (testDestroy)
        {
            testDestroy = false;
            // Destroy is deferred to the end of the frame, so the flags checked below still run in
            // this Update.
            GameObject.Destroy(this.gameObject);
        }

        if (testDOTween)
        {
            testDOTween = false;
            testDOTweenLogic();
        }

        if (testDestroyTarget)
        {
            testDestroyTarget = false;
            GameObject.Destroy(targetGO);
        }
    }

    public void testStartIEnumerator() {
        StartCoroutine(testIEnumerator());
    }

    private IEnumerator  testIEnumerator() {
        Debug.LogError("testIEnumerator0");
        // The coroutine belongs to this component, so destroying this object stops it and later
        // logs never appear.
        yield return new WaitForSeconds(5);
        Debug.LogError("testIEnumerator1");
        yield return new WaitForSeconds(5);
        Debug.LogError("testIEnumerator2");
    }
    public void testDOTweenLogic()
    {
        // Appended tweens play one after another at one second each, so the callback fires four
        // seconds after start.
        Sequence mSequence = GzDoTween.GetSequence();
        mSequence.Append(targetGO.transform.DOLocalMoveX(100f, 1f));
        mSequence.Append(targetGO.transform.DOLocalMoveX(-100, 1f));
        mSequence.Append(targetGO.transform.DOLocalMoveX(100f, 1f));
        mSequence.Append(targetGO.transform.DOLocalMoveX(-100, 1f));
        mSequence.AppendCallback(doTweenCallBack);
    }
    public void doTweenCallBack() {
        Debug.LogError("dotween over");
    }
    
}
