/*
 * Every frame copies copyTargetPosition's local position onto this object, so world positions
 * match only when both have equivalent parents; a null target leaves it in place.
 */
using UnityEngine;

public class CopyPosition : MonoBehaviour
{
    public GameObject copyTargetPosition;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (copyTargetPosition != null)
        {
            this.transform.localPosition = copyTargetPosition.transform.localPosition;
        }
    }

    public void setCopyTarget(GameObject go)
    {
        this.copyTargetPosition = go;
    }
}
