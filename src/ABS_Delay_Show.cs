/*
 * Reveals targetGO after a delay: delayShow hides it, zeroes curTime and enables this component,
 * then Update adds frame time until curMaxDelayTime is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class ABS_Delay_Show : MonoBehaviour
{
    public float curMaxDelayTime = 5;//最大延迟时间
    public const float DEFAULT_DELAY_TIME = 5;


    public float curTime;//当前延迟时间


    public GameObject targetGO;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (curTime < curMaxDelayTime)
        {
            curTime += Time.deltaTime;
            if (curTime >= curMaxDelayTime)
            {
                this.targetGO.SetActive(true);
                // Disabling stops Update, so the timer idles until delayShow runs again; with
                // curMaxDelayTime 5 the target shows about 5 seconds after delayShow.
                this.enabled = false;
            }
        }
    }
    public void delayShow()
    {
        this.enabled = true;
        this.targetGO.SetActive(false);
        this.curTime = 0;
    }


}
