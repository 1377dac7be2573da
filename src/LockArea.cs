/*
 * Holds only a public Rect; the class has no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockArea: MonoBehaviour {
    public Rect rect;
}
