/*
 * Shows a tip object for a fixed time. init registers it for event 5100 on its own event system,
 * the listener reactivates it and resets the timer, and Update hides it once two seconds have
 * passed. The static ShowTips passes only the message on to UI_Tips.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class Tips : MonoBehaviour, GzEventInterface
{


    public static void ShowTips(string msg, int time = 0)
    {
        UI_Tips.ShowTips(msg);
    }

    public float showTime = 0;
    public GzEventSystem eventSystem = new GzEventSystem();
    public void init()
    {
        eventSystem.addEvent(5100, this);
    }

    public float curShowMaxTime = 2;
    public const int ShowMaxTime = 2;


    public void Update()
    {
        // Update runs only while the object is active, so the timer counts only the visible
        // period.
        showTime += Time.deltaTime;
        if (showTime >= ShowMaxTime)
        {
            closeThis();
        }
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        if (key == 5100)
        {
            showTipsLogic(eventParam);
        }
    }

    public void showTipsLogic(GzEventParam param)
    {
        showTime = 0;
        curShowMaxTime = 2;
        gameObject.SetActive(true);
    }

    public void closeThis()
    {
        gameObject.SetActive(false);
        showTime = 0;
    }
}
