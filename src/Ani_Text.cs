/*
 * Counts two text fields down together with DOTween. tempValue tweens linearly from 0 to change
 * over aniTime, and each step shows first minus tempValue and change minus tempValue. With first
 * 500 and change 120, the texts end at 380 and 0. Setting testStart triggers it once from Update.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Ani_Text : MonoBehaviour {
    public int first;
    public int change;
    public Text txt_final;
    public Text txt_change;
    public bool testStart;
    public float aniTime ;
    public int tempValue;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (testStart) {
            testStart = false;
            beginAni();
        }
	}

    public void beginAni() {
        setValue();
        int endValue = change;
        tempValue = 0;
         DOTween.To(()=> tempValue,(x)=> {
            tempValue = x;
            txt_final.text = (first - tempValue).ToString();
            txt_change.text = (change - tempValue).ToString();

            Debug.LogError("当前值为"+tempValue + "  : end "+endValue+" : "+txt_final.text + " : "+txt_change.text);
            },endValue,aniTime).SetEase(Ease.Linear);
        
        
    }

    public void setValue() {
        txt_final.text = first.ToString();
        txt_change.text = change.ToString();
    }
}
