/*
 * Drives two looping DOTween effects on a boss icon: a rotation wobble on targetGO and a
 * scale-and-fade pulse on target2GO. Each effect keeps its own Sequence field. Starting an effect
 * kills that field's previous sequence and builds a new one from GzDoTween.GetSequence, while
 * stopAni kills both. The test* booleans work as inspector buttons, and Update consumes each one
 * once per frame.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class Ani_BattleBoss_Icon : MonoBehaviour
{
    public GameObject targetGO;

    public bool playAniLogic = false;

    public float rotateValue = 10;

    public float aniTime = 0.1f;

    public float waitTime = 1f;

    public bool testPlayAni;

    public bool testStopAni;


    /// <summary>
    /// Wobble sequence; playAni replaces it on each call and stopAni kills it, but the field is not
    /// set back to null.
    /// </summary>
    public Sequence sq;

    public Ease aniType;


    /// <summary>
    /// Uniform scale the target2GO pulse grows to. Each loop restarts the growth from Vector3.one.
    /// </summary>
    private float scale2Value = 1.5f;

    public GameObject target2GO;

    // 播放动作2

    public Sequence sq2;

    public Color startC;
    public Color endC;

    public float target2AniTime = 1f;

    public float target2WaitTime = 0.1f;

    public bool testPlayAniOfTarget2 = false;

    public bool testPlayAll;

    public bool testStopAll;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Each flag is cleared before its action runs, so one inspector toggle triggers exactly
        // one call.
        if (testPlayAni)
        {
            testPlayAni = false;
            playAni();
        }
        if (testStopAni)
        {
            testStopAni = false;
            stopAni();
        }
        if (testPlayAniOfTarget2)
        {
            testPlayAniOfTarget2 = false;
            playAniOfTarget2();
        }

        if (testPlayAll)
        {
            testPlayAll = false;
            playAllAni();
        }
        if (testStopAll)
        {
            testStopAll = false;
            stopAllAni();
        }
    }


    public void playAni()
    {
        playAniLogic = true;


        targetGO.gameObject.SetActive(true);




        // Kill(false) stops the old wobble where it is, without jumping to its end state. This
        // keeps two infinite loops from running on the same transform.
        if (sq != null)
        {
            sq.Kill(false);
        }
        sq = GzDoTween.GetSequence();
        playAni2();
    }

    public void playAni1()
    {

        Vector3 endR = new Vector3(0, 0, -rotateValue);
        Vector3 oldPos = targetGO.transform.localPosition;
        targetGO.transform.eulerAngles = new Vector3();
        // Shakes for 1 second with strength 90 and 10 vibrations. The shake is not added to sq, so
        // stopAni does not kill it.
        targetGO.transform.DOShakeRotation(1f, 90f, 10, 90f).SetEase(Ease.Linear);


    }


    public void playAni2()
    {

        // Outside the default stage the icon is hidden and sq is left empty, so nothing wobbles.
        if (StageTempSystem.Instance().isDefaultStage())
        {
            targetGO.SetActive(true);
        }
        else {

            targetGO.SetActive(false);
            return;
        }

        

        Vector3 endR = new Vector3(0, 0,-rotateValue);
        Vector3 oldPos = targetGO.transform.localPosition;

        // With rotateValue 10 and aniTime 0.1 the z steps are -10 over 0.1s, +20 over 0.2s, -20
        // over 0.2s and +10 over 0.1s. LocalAxisAdd makes each step relative, so every cycle ends
        // at the starting angle before the waitTime pause.
        sq.Append(targetGO.transform.DORotate(endR, aniTime, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));
        sq.Append(targetGO.transform.DORotate(-endR*2, aniTime*2, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));
        sq.Append(targetGO.transform.DORotate(endR*2, aniTime*2, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));
        sq.Append(targetGO.transform.DORotate(-endR, aniTime, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));
        sq.AppendInterval(waitTime);
        
        
        // -1 loops forever, so only a Kill ends the sequence.
        sq.SetLoops(-1);
    }


   

    public void stopAni()
    {
        if (sq != null)
        {
            sq.Kill(false);
        }
        // Kill(false) would leave the pulse frozen mid-growth, so the scale is reset here.
        if (sq2 != null)
        {
            sq2.Kill(false);
            target2GO.transform.localScale = Vector3.one;
        }
    }

    public void aniOver()
    {
        Debug.Log("播放完成");
        // Restarts the wobble only after playAni has set playAniLogic.
        if (playAniLogic)
        {
            playAni();
        }
    }

    public void playAniOfTarget2()
    {


        if (sq2 != null)
        {
            sq2.Kill(false);

        }
        sq2 = GzDoTween.GetSequence();
        target2GO.transform.localScale = Vector3.one;

        // A 0.01s tween snaps the colour to startC, so every loop begins from the same tint.
        sq2.Append(
        target2GO.GetComponent<Image>().DOColor(startC, 0.01f) 
        );
        sq2.Append(
            target2GO.transform.DOScale(new Vector3(scale2Value, scale2Value, scale2Value), target2AniTime)
        );
        // Join runs the fade to endC in parallel with the growth; both last target2AniTime.
        sq2.Join(
        target2GO.GetComponent<Image>().DOColor(endC, target2AniTime)
        );
        sq2.AppendInterval(target2WaitTime);

        sq2.SetLoops(-1);
    }


    public void playAllAni()
    {
        // Starts only the rotation wobble. The target2GO pulse is started separately through
        // playAniOfTarget2.
        playAni();
    }
    public void stopAllAni()
    {
        stopAni();

    }
}
