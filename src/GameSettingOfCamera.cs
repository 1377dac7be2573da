/*
 * Applies the current camera settings to two objects: Refresh sets curCamera's local z from
 * FT_CAMERA_FAR, midP's local y from FT_CAMERA_HEIGHT and midP's x tilt in degrees from
 * FT_CAMERA_ROTATE, e.g. -31, -12 and 52 with the defaults. Awake stores the component in the
 * static instance, which Refresh needs along with GameSettingManager.Instance() having run.
 */
using UnityEngine;

public class GameSettingOfCamera : MonoBehaviour
{

    private static GameSettingOfCamera _instance;
    public static GameSettingOfCamera Instance
    {
        get
        {
            return _instance;
        }
    }

    public GameObject midP;
    public GameObject curCamera;
    /**
	 * 当前testCamera;
	 */
    public void Awake()
    {
        _instance = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /**
	 * 刷新这个testCameara
	 */
    public static void Refresh()
    {
        Vector3 v3_far = new Vector3(0, 0, GameSettingManager.getFloatOfCurValue(GameSettingConstant.FT_CAMERA_FAR));
        Instance.curCamera.transform.localPosition = v3_far;
        Vector3 v3_height = new Vector3(0, GameSettingManager.getFloatOfCurValue(GameSettingConstant.FT_CAMERA_HEIGHT), 0);
        Instance.midP.transform.localPosition = v3_height;

        Vector3 v3_rotate = new Vector3(GameSettingManager.getIntOfCurValue(GameSettingConstant.FT_CAMERA_ROTATE), 0, 0);
        Instance.midP.transform.localEulerAngles = v3_rotate;

    }
}
