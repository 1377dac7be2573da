/*
 * In Start, gives this GameObject's Camera to the CameraManager singleton as its UI or 3D camera,
 * chosen by cameraType. Any other type is ignored.
 */
using UnityEngine;

public class CameraItem : MonoBehaviour
{
	public CameraType cameraType;

	public void Start()
	{
		switch (this.cameraType)
		{
		case CameraType.T_MainUI:
			Singleton<CameraManager>.Instance.mainUICamera = base.GetComponent<Camera>();
			break;
		case CameraType.T_Main3D:
			Singleton<CameraManager>.Instance.main3DCamera = base.GetComponent<Camera>();
			break;
		}
	}
}
