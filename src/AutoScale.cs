using UnityEngine;
using DG.Tweening;

public class AutoScale : MonoBehaviour
{
    public bool scaleW;
    public bool scaleH;
    /// <summary>
    /// 防止个体被重复执行多次
    /// </summary>
    public bool beRun;
    public bool lockScale;

    void Awake()
    {
        autoScale();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void autoScale()
    {
        if (beRun)
        {
            return;
        }
        beRun = true;

        Vector3 v = transform.localScale;
        transform.localScale = v;
    }
}
