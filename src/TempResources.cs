/*
 * Loads three shared images from Resources the first time each is requested and caches them in
 * fields. A load that yields null is attempted again on the next call, because each getter checks
 * for null before loading.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 临时资源
/// </summary>
public class TempResources : Singleton<TempResources> {
    private Texture2D spr_DefaultWXHead;
    private Sprite spr_ad_sign;
    private Sprite spr_sign_over;

    public Texture2D GetTextureOfDefaultWXHead() {
        if (spr_DefaultWXHead == null) {
            spr_DefaultWXHead = Resources.Load<Texture2D>("other/wx_default_head");
        }
        return spr_DefaultWXHead;
    }
    public Sprite GetSpriteOfADSign() {
        if (spr_ad_sign == null) {
            spr_ad_sign = Resources.Load<Sprite>("other/btn_ad_sign");
        }
        return spr_ad_sign;
    }
    public Sprite GetSpriteOfSignOver() {
        if (spr_sign_over == null) {
            spr_sign_over = Resources.Load<Sprite>("other/btn_ad_sign_over");
        }
        return spr_sign_over;
    }

}
