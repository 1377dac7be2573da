/// <summary>
/// 相机类型 (CameraItem)
/// </summary>
public enum CameraType
{
    T_MainUI,//UI 相机
    T_Main3D,//3D 相机
}
