/// <summary>
/// UI 对齐位置
/// </summary>
public enum UGUI_Anchor_Type
{
    T_TOP,
    T_BOTTOM,
    T_LEFT,
    T_RIGHT,
    T_MID,
}
