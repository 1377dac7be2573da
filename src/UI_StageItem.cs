/*
 * A single progress marker: toggles its connecting line and a red-packet image that wobbles in an
 * endless DOTween loop while shown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡道具
/// </summary>
public class UI_StageItem : MonoBehaviour
{
    public Image img_red;

    public Image img_line;

    public int stage_index;
    void Start()
    {

    }
    void Update()
    {

    }

    public Sequence sq;
    public void showRed()
    {
        img_red.gameObject.SetActive(true);
        playRedAni();
    }
    public void hideRed()
    {
        if (sq != null)
        {
            sq.Kill();
        }
        img_red.gameObject.SetActive(false);
    }
    public float rotate_angle = 25;
    public int rotate_num = 3;
    public float rotate_time = 0.15f;
    public float rotate_stop_time = 1f;
    public void playRedAni()
    {
        // The previous loop is killed so two sequences never rotate the same image.
        if (sq != null)
        {
            sq.Kill();
        }

        sq = DOTween.Sequence();
        float curAngle = rotate_angle;
        // Each swing goes to -rotate_angle and back to +rotate_angle, except the last, which
        // returns to 0. With rotate_num 3 the angles are -25, 25, -25, 25, -25, 0, followed by a 1
        // s pause.
        for (int i = 0; i < rotate_num; i++)
        {
            sq.Append(img_red.transform.DOLocalRotate(new Vector3(0, 0, -rotate_angle), rotate_time));
            if (i == rotate_num-1)
            {
                curAngle = 0;
            }
            sq.Append(img_red.transform.DOLocalRotate(new Vector3(0, 0, curAngle), rotate_time));
        }
        sq.AppendInterval(rotate_stop_time);
        // -1 repeats the whole sequence indefinitely.
        sq.SetLoops(-1);
    }

    public void showLine(bool yn)
    {
        img_line.enabled = yn;
    }
}
