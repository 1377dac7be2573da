/*
 * Scales this object uniformly so that a layout built for a 720×1280 screen fits the actual aspect
 * ratio. The scale is computed once in Start, and again whenever check is called.
 */
using UnityEngine;


public class UGUI_Anchor : MonoBehaviour {
    public const int DEFAULT_SCREEN_WIDTH = 720;
    public const int DEFAULT_SCREEN_HEIGHT = 1280;
    public const float DEFAULT_SCREEN_SCALE = 1.777f;
    public int SCREEN_WIDTH;
    public int SCREEN_HEIGHT;
    public float SCREEN_SCALE;
    public float world_scale;

    void Start() {
        check();
    }

    public void check() {
        SCREEN_WIDTH = Screen.width;
        SCREEN_HEIGHT = Screen.height;
        SCREEN_SCALE = SCREEN_HEIGHT / (float)SCREEN_WIDTH;
        // Example: a 1080×2340 screen gives a ratio of 2.1667, so the scale is 1.777 / 2.1667 ≈
        // 0.82; taller screens shrink the object and wider ones enlarge it.
        world_scale = DEFAULT_SCREEN_SCALE / SCREEN_SCALE;
        transform.localScale = new Vector3(world_scale, world_scale, world_scale);
    }

    // Update is called once per frame
    void Update() {

    }
}
