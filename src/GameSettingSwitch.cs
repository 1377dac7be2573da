using UnityEngine;

public class GameSettingSwitch : Singleton<GameSettingSwitch>
{
    /// <summary>
    /// 当找不到广告时，不自动连续播放
    /// ture 禁用自动连续播放
    /// false 开启
    /// </summary>

    public bool FLAG_NO_GOLD_AUTO_AD = true;
}
