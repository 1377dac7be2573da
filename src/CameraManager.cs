/*
 * Singleton that holds the UI and 3D cameras, which CameraItem components assign in their Start.
 */
using UnityEngine;

public class CameraManager : Singleton<CameraManager>
{
	public const int CT_MAIN_UI = 0;

	public const int CT_MAIN_3D = 1;

	public Camera mainUICamera;

	public Camera main3DCamera;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
