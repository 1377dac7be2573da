/*
 * Roulette panel over nine animals with IDs 38 to 46. On first open it writes their names into
 * anima_name_list, and every open restarts an endless blinking title animation. A start press
 * spins the select_obj highlight around the nine slots for circleNum full turns and stops it on
 * the animal returned by GameTempData. The spin then closes the panel and upgrades the target slot
 * set by setViewClickItem. The close button is ignored while a spin plays, and closeUI stops the
 * blinking.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine.UI;
using UnityEngine;

public class UI_ComboTopTurntable : ABS_UI {
    public GameObject select_obj;
    private Sequence turntableSequence;
    private Sequence titleSequence;

    private bool isFristOpen = true;
    /// <summary>
    /// Slot index 0 to 8 where the highlight sits. The next spin counts up from here.
    /// </summary>
    public int curTurntabelIndex = 4;
    public int circleNum = 4;
    //固定监控 5秒钻一圈(wow 好大方)
    public float turntableAniTime = 5;
    //转盘标题动物名称集合
    public List<Text> anima_name_list = new List<Text>();

    //标题闪烁的image们
    public List<Image> title_image_list = new List<Image>();
    //每次闪烁的时间
    public float titleAniTime = 0.2f;
    //闪烁次数
    public int titleAniTimes = 4;
    //标题每次闪烁的间隔时间
    public float titleStopTime = 0.3f;
    /// <summary>
    /// The last title image that blinked, so playTitleAni never repeats it back to back; -1 means
    /// none yet.
    /// </summary>
    public int lastTitleRandomIndex = -1;

    
    public ViewColumnPosition viewTarget;
    public ViewColumnPosition viewClick;

    public override void init() {
        
    }

    public override void openUI() {
        base.openUI();
        if (isFristOpen) {
            isFristOpen = false;
            initBaseInfo();
        }
        initInfo();
    }

    /// <summary>
    /// Every title image is set back to opaque white first, because a blink killed by closeUI can
    /// leave an image partly faded.
    /// </summary>
    public void initInfo() {
        foreach (Image image in title_image_list) {
            image.color = Color.white;
        }
        playTitleAni();
    }

    private void initBaseInfo() {
        //用于转盘动物名称赋值和特殊动物名称赋值
        for (int aniId = 38; aniId <= 46; aniId++) {
            // Slot i shows animal 38 + i, so the list needs at least nine entries.
            anima_name_list[aniId - 38].text = AnimalDictSystem.Instance().getAnimalItemOfID(aniId).ani_name;
        }
    }


    /// <summary>
    /// Presses are ignored while a spin is still playing.
    /// </summary>
    public void btn_start_ani() {
        if (turntableIsPlaying()) {
            return;
        }

        startAni(Singleton<GameTempData>.Instance.getLvUpPetID(true));
    }

    public void startAni(int anima_id) {
        // Example: with curTurntabelIndex 4, circleNum 4 and anima_id 41, the end slot is 3 and
        // total_num is 4*9+3 = 39. The tween runs 4 to 39 over turntableAniTime with InOutQuart
        // easing and lands on 39%9 = 3.
        int endTurntableIndex = anima_id - 38;
        //圆圈数(四圈) * 9(共9种) + 最终index
        int total_num = circleNum * 9 + endTurntableIndex;        

        turntableSequence = DOTween.Sequence();
        turntableSequence.Append(DOTween.To(
            () => curTurntabelIndex,
            (x) => {
                // The highlight is only reparented when the integer changes, and x%9 wraps the
                // running count onto a slot.
                if (curTurntabelIndex != x) {
                    select_obj.transform.parent = anima_name_list[x % 9].transform.parent;
                    select_obj.transform.localPosition = Vector3.zero;
                    curTurntabelIndex = x;
                }
            }, total_num, turntableAniTime).SetEase(Ease.InOutQuart)
        );
        turntableSequence.AppendCallback(() => {
            // The counter drops back to a slot index so the next spin starts from that slot, not
            // from the large total.
            curTurntabelIndex = endTurntableIndex % 9;
            // After the spin: the panel closes, the clicked slot is cleared, and the target gets
            // the combo effect and the level-up to anima_id; then event 60001 fires.
            // setViewClickItem must have been called before the spin.
            UIManager.Instance.closeUI(null, true, true);
            viewClick.clearData();
            viewTarget.prepareComboEffect();
            viewTarget.cpi.upLvLogic(true, anima_id);
            GzEventManager.Instance().triggerEvent(60001, null);
        });
    }

    public void playTitleAni() {
        // When the random pick matches the last one, it moves to the next index and wraps 4 to 0.
        int titleImageIndex = UnityEngine.Random.Range(0, 5);
        if (titleImageIndex == lastTitleRandomIndex) {
            titleImageIndex++;
            if (titleImageIndex > 4) {
                titleImageIndex = 0;
            }
        }

        lastTitleRandomIndex = titleImageIndex;
        
        titleSequence = DOTween.Sequence();
        // The image fades to alpha 0.1 and back. Four yoyo loops (out, in, out, in) end at the
        // alpha it started from.
        titleSequence.Append(title_image_list[titleImageIndex].DOFade(0.1f, titleAniTime).SetLoops(titleAniTimes, LoopType.Yoyo));
        titleSequence.AppendInterval(titleStopTime);
        // Each sequence ends by starting a new one, so the blinking runs until closeUI kills it.
        titleSequence.AppendCallback(() => { playTitleAni(); });
    }


    /// <summary>
    /// Images 1 to 3 take one color and images 0 and 4 take the other, swapped by centerIsLight.
    /// The list needs five images.
    /// </summary>
    public void setTitleImageColor(bool centerIsLight) {
        Color lightColor;
        Color darkColor;

        if (centerIsLight) {
            lightColor = Color.white;
            darkColor = new Color(1, 1, 1, 0.19607843f);
        }
        else {
            lightColor = new Color(1, 1, 1, 0.19607843f);
            darkColor = Color.white;
        }
        
        for (int i = 0; i < 5; i++) {
            if (i > 0 && i < 4) {
                title_image_list[i].color = lightColor;
            }
            else {
                title_image_list[i].color = darkColor;
            }
        }
    }

    public int getRadomIndex() {
        return UnityEngine.Random.Range(0, 5);
    }

    public void btn_close() {
        if (turntableIsPlaying())
            return;

        UIManager.Instance.closeUI(null, true, true);
    }


    /// <summary>
    /// The blinking chain is killed only while it plays, and the last pick is reset so the next
    /// open can choose any image.
    /// </summary>
    public override void closeUI() {
        base.closeUI();
        if (titleSequence != null) {
            if (titleSequence.IsPlaying()) {
                titleSequence.Kill(false);
            }
        }

        lastTitleRandomIndex = -1;
    }

    public bool turntableIsPlaying() {
        return (turntableSequence != null && turntableSequence.IsPlaying());
    }

    public void setViewClickItem(ViewColumnPosition _viewClick, ViewColumnPosition _viewTarget) {
        viewTarget = _viewTarget;
        viewClick = _viewClick;
    }

    private void setTitleCenterLight() {
        setTitleImageColor(true);
    }

    private void setTitleCenterDark() {
        setTitleImageColor(false);
    }

}
