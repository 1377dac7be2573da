/*
 * Plays the boss-arrival warning: two banner stripes scroll in opposite directions while their
 * glow images pulse, then everything hides after a fixed time. init subscribes the component to
 * event 40106. That event, or the beginMove switch, calls beginMoveLogic, which starts the pulse
 * tweens and sets RunLogic. Update then calls moveLogic every frame until curTime reaches
 * maxMoveTime, when hide resets the positions, kills the tweens and deactivates the parts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Battle_Boss_Warning : ABS_UI, GzEventInterface {
    public float secMoveSpeed = 150f;
    //boss出现的整体时间
    public int maxMoveTime = 3;
    /// <summary>
    /// Distance after which the scroll offset wraps back, so the stripe pattern repeats instead of
    /// drifting away.
    /// </summary>
    public int maxMoveLen = 54;
    public float curSpeed = 0;
    public float curTime = 0;
    public int topDefaultX = 0;
    public int bottomDefaultX = 0;

    public int topDefaultY = 0;
    public int bottomDefaultY = 0;


    public GameObject topGO;
    public GameObject bottomGO;

    public bool test_init = false;
    public bool beginMove = false;

    public bool RunLogic = false;

    public float allMoveLen = 0;


    public Image topEffectItem;
    public Image bottomEffectItem;

    public float EffectMaxRunTime = 0.5f;

    public float alphaValue = 0.3f;

    public Tweener topTween;
    public Tweener bottomTween;

    public float curEffectTime = 0;

    public GzEventSystem eventSystem = new GzEventSystem();
    void Start() {

    }

    void Update() {
        // Public test switches: each one runs its step once on the next frame and then clears
        // itself.
        if (test_init) {
            test_init = false;
            beginMove = false;
            initLogic();
        }
        if (beginMove) {
            beginMove = false;
            beginMoveLogic();
        }

        if (RunLogic) {
            moveLogic();
        }
    }
    public override void init() {
        eventSystem.addEvent(40106, this);
        initLogic();
    }
    /// <summary>
    /// Puts both stripes back at their start positions and clears the offset and timer; hide reuses
    /// this so the next run starts from the same place.
    /// </summary>
    public void initLogic() {
        bottomDefaultX = -323;
        topDefaultX = -486;
        topDefaultY = 211;
        bottomDefaultY = -243;
        topGO.transform.localPosition = new Vector3(topDefaultX, topDefaultY, 0);
        bottomGO.transform.localPosition = new Vector3(bottomDefaultX, bottomDefaultY, 0);
        allMoveLen = 0;
        curTime = 0;
    }
    public void moveLogic() {
        curTime += Time.deltaTime;
        float moveLen = Time.deltaTime * secMoveSpeed;

        allMoveLen += moveLen;
        // At 150 units per second a 0.02 s frame adds 3, so the offset wraps about every 0.36 s;
        // only one wrap is applied per frame.
        if (allMoveLen > maxMoveLen) {
            allMoveLen -= maxMoveLen;
        }

        curSpeed = moveLen;
        topGO.transform.localPosition = new Vector3(topDefaultX + allMoveLen, topDefaultY, 0);
        // The offset is added to the top stripe and subtracted from the bottom one, so the two
        // slide in opposite directions.
        bottomGO.transform.localPosition = new Vector3(bottomDefaultX - allMoveLen, bottomDefaultY, 0);

        if (curEffectTime > EffectMaxRunTime + 0.1f) {
            curEffectTime = 0;
        }
        curEffectTime += Time.deltaTime;
        if (curTime >= maxMoveTime) {
            RunLogic = false;
            hide();
        }
    }
    public void hide() {
        initLogic();
        topGO.gameObject.SetActive(false);
        bottomGO.gameObject.SetActive(false);

        stopEffect();
        topEffectItem.gameObject.SetActive(false);
        bottomEffectItem.gameObject.SetActive(false);

    }
    //图片一闪一闪的
    public Tweener startEffect(Image img) {
        if (!img.gameObject.activeSelf) {
            img.gameObject.SetActive(true);
        }
        // Loops forever, fading between the current alpha and alphaValue every EffectMaxRunTime
        // seconds, until the tween is killed.
        return img.DOFade(alphaValue, EffectMaxRunTime).SetLoops(-1, LoopType.Yoyo);
    }
    public void stopEffect() {
        if (topTween != null) {
            topTween.Kill();
        }
        if (bottomTween != null) {
            bottomTween.Kill();
        }
    }
    public void effectReStart() {
        if (topTween != null) {
            topTween.Restart(true);
        }
        if (bottomTween != null) {
            bottomTween.Restart(true);
        }
    }
    //显示然后开始移动
    public void beginMoveLogic() {
        gameObject.SetActive(true);
        // Old tweens are killed and alpha is reset to 1 first, so a repeated warning starts fully
        // opaque instead of stacking a second fade.
        if (topTween != null) {
            topTween.Kill();
        }
        if (bottomTween != null) {
            bottomTween.Kill();
        }
        topEffectItem.color = new Color(1, 1, 1, 1f);
        bottomEffectItem.color = new Color(1, 1, 1, 1f);
        topTween = startEffect(topEffectItem);
        bottomTween = startEffect(bottomEffectItem);
        topEffectItem.gameObject.SetActive(true);
        bottomEffectItem.gameObject.SetActive(true);
        topGO.gameObject.SetActive(true);
        bottomGO.gameObject.SetActive(true);

        RunLogic = true;
        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(106, 0f);
    }

    public void gzEventListener(int key, GzEventParam eventParam = null) {
        if (key == 40106) {
            beginMoveLogic();
        }
    }

    public override void onDestroyLogic() {
        base.onDestroyLogic();
        eventSystem.onDestroy();
    }

 
    public override bool tkOpenEvent() {
        return false;

    }
}
