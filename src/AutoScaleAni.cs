/*
 * While run is set, grows the scale by speed per second up to targetValue, then shrinks it back to
 * defaultScale, and repeats. begin resets the scale to one and picks the first direction; stop
 * freezes the scale and resets it.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 测试用 
/// </summary>
public class AutoScaleAni : MonoBehaviour
{
    public bool isBig;
    public Vector3 targetValue = new Vector3(1.05f, 1.05f, 1.05f);
    public Vector3 curValue = Vector3.one;
    public float speed = 0.2f;
    public Vector3 defaultScale = Vector3.one;
    public bool run;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (run)
        {
            scaleLogic();
        }
    }

    public void scaleLogic()
    {
        float s = speed * Time.deltaTime;
        if (isBig)
        {
            curValue.x += s;
            curValue.y += s;
            curValue.z += s;
            // Only the x component is tested, and the value snaps to the limit before reversing.
            // With speed 0.2, going from 1 to 1.05 takes about 0.25 seconds.
            if (curValue.x > targetValue.x)
            {
                curValue = targetValue;
                isBig = false;
            }
        }
        else
        {
            curValue.x -= s;
            curValue.y -= s;
            curValue.z -= s;
            if (curValue.x < defaultScale.x)
            {
                curValue = defaultScale;
                isBig = true;
            }
        }
        transform.localScale = curValue;
    }

    public void begin(bool defaultBig = true)
    {
        transform.localScale = Vector3.one;
        curValue = transform.localScale;
        isBig = defaultBig;
        run = true;
    }

    public void stop()
    {
        run = false;
        transform.localScale = Vector3.one;
    }
}
