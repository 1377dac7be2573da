/*
 * Holds debug settings and a step counter. setStep records the current step, isExitStep reports
 * when that step reaches exitStep, and clearExitStep turns the check off.
 */
using UnityEngine;
using UnityEngine.UI;

public class GzAdDebug : Singleton<GzAdDebug>
{
    public bool DEBUG_NOT_SEND_UPDATE_MATCH;
    public float WAIT_TIME = 0.5f;
    public int step = 0;
    public int exitStep = -1;
    void Start()
    {

    }

    void Update()
    {

    }

    public bool setStep(int value)
    {
        step = value;
        return false;
    }

    public bool isExitStep()
    {
        // An exitStep of -1 disables the check. With exitStep 3, steps 3 and above return true and
        // step 2 returns false.
        if (step >= exitStep && exitStep != -1)
        {
            return true;
        }
        return false;
    }
    public void clearExitStep()
    {
        exitStep = -1;
    }



}
