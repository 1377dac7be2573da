using UnityEngine.UI;

/// <summary>
/// 新手引导的遮罩 (UI_Guide 在战斗引导时关闭 raycastTarget，让点击穿过)
/// </summary>
public class GuideMask : MaskableGraphic
{
}
