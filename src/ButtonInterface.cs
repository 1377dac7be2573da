using UnityEngine;

/// <summary>
/// 按钮点击回调 (ButtonIndex / UI_PickUpCashItem)
/// </summary>
public interface ButtonInterface
{
    void buttonClick(GameObject go, int key, int index);
}
