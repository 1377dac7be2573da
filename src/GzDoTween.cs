/*
 * Thin static wrappers over DOTween for moving, scaling and sequencing transforms, plus an
 * inspector test. Ticking move in the Inspector makes Update tween go to targetGO's position once
 * and log when it finishes.
 */
using DG.Tweening;
using UnityEngine;

public class GzDoTween : MonoBehaviour
{
    public GameObject go;
    public Vector3 moveP;
    public GameObject targetGO;

    public bool move;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            // The flag is cleared before the tween starts, so each tick of it starts exactly one
            // tween.
            move = false;
            GzDoTween.tweenMove(go, targetGO.transform.position, 0.5f, moveOver, Ease.Linear);
        }
    }
    public static void tweenWorldMove(GameObject go, Vector3 moveP, float time = 0.5f)
    {
        go.transform.DOMove(moveP, time, false).SetEase(Ease.Linear).OnComplete(() =>
        {

        });
    }
    public static void tweenLocalMove(GameObject go, Vector3 moveP, float time = 0.5f, DG.Tweening.TweenCallback callBack = null, Ease easeValue = Ease.Linear)
    {
        // Assigning onComplete replaces any earlier callback on that tween; a null callBack leaves
        // it with none.
        go.transform.DOLocalMove(moveP, time, false).SetEase(easeValue).onComplete = callBack;
    }
    public static void tweenMove(GameObject go, Vector3 moveP, float time = 0.5f, DG.Tweening.TweenCallback callBack = null, Ease easeValue = Ease.Linear)
    {
        go.transform.DOMove(moveP, time, false).SetEase(easeValue).onComplete = callBack;
    }
    public void moveOver()
    {
        Debug.LogError("移动完成");
    }
    public static DG.Tweening.Core.TweenerCore<Vector3, Vector3, DG.Tweening.Plugins.Options.VectorOptions> tweenLocalScale(GameObject go, Vector3 scaleValue, float time = 0.5f)
    {
        // Returns the tweener so callers can chain easing or callbacks onto it.
        return go.transform.DOScale(scaleValue, time);
    }

    public static Sequence GetSequence()
    {
        return DOTween.Sequence();
    }

    public static void Kill(Sequence sq)
    {
        // The false argument kills the sequence without first jumping it to its end, so its
        // completion callbacks do not run.
        sq.Kill(false);
    }

}
