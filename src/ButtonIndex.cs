/*
 * Tags a button with key and index and forwards clicks to buttonEvent, passing this object rather
 * than the clicked go. Start defaults btnObject to this object only when initEvent is true.
 */
using UnityEngine;
using DG.Tweening;

public class ButtonIndex : MonoBehaviour
{
    public bool initEvent = true;
    public int key = -1;
    public int index = -1;
    public ButtonInterface buttonEvent;
    public GameObject btnObject;

    // Use this for initialization
    void Start()
    {
        if (initEvent)
        {
            if (this.btnObject == null)
            {
                this.btnObject = this.gameObject;
            }
        }
    }

    public void btnClick(GameObject go)
    {
        if (buttonEvent != null)
        {
            buttonEvent.buttonClick(this.gameObject, this.key, this.index);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
