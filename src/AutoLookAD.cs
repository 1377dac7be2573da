/*
 * Counts up from zero each frame toward maxTime, shows defaultTxt followed by the whole seconds
 * left, and invokes eventLogic once when that count reaches zero. Both enabling and disabling the
 * object reset the count. The playOver flag stops the event from firing again until startShow
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AutoLookAD : MonoBehaviour
{
    /// <summary>
    /// 最大等待时间
    /// </summary>
    public float maxTime=10;
    /// <summary>
    /// 此时等待的时间
    /// </summary>
    public float time;
    public Text txt;
    public string defaultTxt;
    public UnityEvent eventLogic;
    public UnityAction eventAction;

    public bool playOver = false;

    // Use this for initialization
    void Start()
    {

    }

    public void OnEnable()
    {
        startShow();
    }

    public void OnDisable()
    {
        startShow();
    }


    // Update is called once per frame
    void Update()
    {
        if (time<maxTime)
        {
            time += Time.deltaTime;
            refreshUI();
        }


        // lastTime truncates, so with maxTime 10 the event fires once time passes 9, since
        // (int)(10 - 9.2) is 0.
        if (lastTime()<=0)
        {
            autLookADLogic();
        }
    }

    /// <summary>
    /// 开始等待
    /// </summary>
    public void startShow()
    {
        time = 0;
        playOver = false;
    }


    public int lastTime()
    {
        return (int)(maxTime - time);
    }

    public void refreshUI()
    {
        txt.text = defaultTxt + "(" + lastTime() + ")";
    }


    public void  autLookADLogic()
    {
        if (playOver)
            return;
        playOver = true;
        eventLogic.Invoke();
    }
}
