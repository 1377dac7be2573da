/*
 * Egg effect for a column slot. init caches the Animator, which the show and hide methods need. A
 * click opens ViewColumnSystem's ui_eggGet panel with the parent slot and the current stage's
 * highest buyable level.
 */
using UnityEngine;

/**
 * 单个动物的特效 占用了很多
 */
public class EggEffectAni:MonoBehaviour {

    public Animator ani;
    void Start () {
    }

    void Update () {
    }

    public void init() {
        ani = GetComponent<Animator>();
    }

    public void playShowEgg() {
        ani.gameObject.SetActive(true);
        ani.Play("animation");
    }

    public void playHideLogic() {
        ani.Play("null");
        ani.gameObject.SetActive(false);
    }


    public void btnClick() {
        // Needs a ViewColumnPosition on the parent transform.
        ViewColumnPosition vcp = transform.parent.GetComponent<ViewColumnPosition>();
        int clickPosition = vcp.position_index;
        Debug.LogError("点中了" + clickPosition + "栏位的位置");
        ViewColumnSystem.Instance().ui_eggGet.show(vcp, Singleton<GameTempData>.Instance.getCurStageTempItem().getCanBuyMaxLv());
    }
}
