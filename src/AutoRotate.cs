/*
 * Rotates its GameObject by r each time the accumulated frame time reaches updateTime; with
 * updateTime at its default of 0, that is every frame.
 */
using UnityEngine;
using DG.Tweening;

public class AutoRotate : MonoBehaviour
{

    /// <summary>
    /// 三项 匀速旋转
    /// </summary>
    public Vector3 r = new Vector3(0, 0, -180);
    /// <summary>
    /// 为true时表示 和帧率有关
    /// </summary>
    public bool isFrame = true;
    private float curTime;
    public float updateTime;
    private bool runLogic;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        curTime += Time.deltaTime;
        if (curTime >= updateTime)
        {
            runLogic = true;
            curTime = 0;
        }

        if (runLogic)
        {

            if (isFrame)
            {
                // Scaling by deltaTime makes r degrees per second only when rotating every frame.
                // With updateTime 0.5 at 60 fps, the z turn is about 3 degrees per half second.
                gameObject.transform.Rotate(r * Time.deltaTime);
            }
            else
            {
                gameObject.transform.Rotate(r);
            }
            runLogic = false;
        }
    }
}
