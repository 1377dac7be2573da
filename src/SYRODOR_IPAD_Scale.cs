/*
 * On start, if the device counts as a tablet, overwrites the transform's local x and/or y scale
 * with the fixed values chosen by the flags below. The z scale is left unchanged, and nothing
 * happens after start.
 */
using UnityEngine;

public class SYRODOR_IPAD_Scale : MonoBehaviour {

    public bool scaleW = true;
    public bool scaleH = true;
    public float scaleWValue = 0.8f;
    public float scaleHValue = 0.8f;
    // Use this for initialization
    void Start () {
        if (isIpad()) {
            Vector3 sca = transform.localScale;
            if (scaleW) {
                sca.x = scaleWValue;
            }
            if (scaleH) {
                sca.y = scaleHValue;
            }
            transform.localScale = sca;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    //是否为平板
    public bool isIpad() {
        return SYRODOR_SDK.isIPAD();
    }
}
