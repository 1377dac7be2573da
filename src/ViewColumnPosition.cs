/*
 * View for one column slot, bound to a ColumnPositionItem through setData and draggable through
 * UGUI_Drag. init must run before refresh and the effects, because it finds the info node, egg
 * effect and combo banner among the children. refresh picks the display from the item: animal icon
 * and level, hidden content for an egg, a swinging box for a box, or nothing. An outside caller
 * drives production through updateLogicOfDeltaTime, and a merge plays the combo slide followed by
 * the banner.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// 视图类 栏位 对应数据  ColumnPositionItem
public class ViewColumnPosition : UGUI_Drag {

    public GameObject mainAniNode;

    /// <summary>
    /// Matched against the refresh event's integer to pick the slot that plays the combo effect,
    /// and passed into the box ad parameters.
    /// </summary>
    public int position_index;
    public GameObject rectNode;

    public RawImage icon;

    public Text txt_lv;

    public RawImage combo_effect0;
    public RawImage combo_effect1;

    public float effectTime = 0.25f;

    public Ease testEase = Ease.InBack ;

    /// <summary>
    /// Only x is used: the two combo halves start at +x and -x.
    /// </summary>
    public Vector3 testV = new Vector3(3,0,0);


    public ColumnPositionItem cpi;

    public Text txt_AddCurrency;
    public bool testComboEffect = false;
    public bool testReback = false;

    /// <summary>
    /// The currency text first rises to addCurrencyPosition over addCurrencyTime, then a second
    /// tween to the same point holds it for addCurrencyStopTime before hiding. With the defaults it
    /// rises 50 units in 0.1 s and stays 0.5 s.
    /// </summary>
    public float addCurrencyTime = 0.1f;
    public float addCurrencyStopTime = 0.5f;
    public bool testAddCurrencyEffect = false;
    public Vector3 addCurrencyPosition = new Vector3(0,50,0);
    public EggEffectAni eggEffectAni;

    // Update is called once per frame
    void Update () {
        // Inspector test triggers; each flag resets itself so its action runs once.
        if (testComboEffect) {
            testComboEffect = false;
            playComboEffect();
        }
        if (testReback) {
            testReback = false;
            combo_effect0.transform.localPosition = Vector3.zero ;
        }
        if (testAddCurrencyEffect) {
            testAddCurrencyEffect = false;
            playAddCurrencyEffect();
        }
    }

    public void setData(ColumnPositionItem _cpi) {
        this.cpi = _cpi;
    }

    public void init() {
        // 动物信息节点
        this.mainAniNode = this.transform.Find("info_node").gameObject;
        checkShowLogic();
        eggEffectAni = this.transform.Find("effect_egg").GetComponent<EggEffectAni>();
        eggEffectAni.init();
        eggEffectAni.playHideLogic();

        comboEffect = this.transform.Find("combo_effect").GetComponent<ComboEffect>();
        comboEffect.stopEffect();
    }

    public void playComboEffect() {
        icon.gameObject.SetActive(false);
        combo_effect0.gameObject.SetActive(true);
        combo_effect1.gameObject.SetActive(true);
        // With testV.x of 3, the halves start at x 3 and -3 and meet at 0 after effectTime. Only
        // the second half's completion calls playComboEffectOver.
        combo_effect0.gameObject.transform.localPosition = new Vector3(testV.x,0,0);
        combo_effect0.gameObject.transform.DOLocalMove(Vector3.zero,effectTime).SetEase(testEase).SetLoops(1, LoopType.Yoyo);
        combo_effect1.gameObject.transform.localPosition = -new Vector3(testV.x,0,0);
        combo_effect1.gameObject.transform.DOLocalMove(Vector3.zero,effectTime).SetEase(testEase).SetLoops(1, LoopType.Yoyo).onComplete = playComboEffectOver;
    }
    public void playComboEffectOver() {
        //设置为动物的图标
        icon.texture = UtilOfPrefab.GetRoleHeadT2d(cpi.getAnimalName()) ;
        icon.gameObject.SetActive(true);
        combo_effect0.gameObject.SetActive(false);
        combo_effect1.gameObject.SetActive(false);

        comboEffect.startEffect();
    }

    public void checkShowLogic() {
        combo_effect0.gameObject.SetActive(false);
        combo_effect1.gameObject.SetActive(false);
        txt_AddCurrency.gameObject.SetActive(false);
    }

    public override long getDragKey() {
        return cpi.getAnimalItem().lv;
    }
    public override bool canDrag() {
        // Only a slot holding an animal and neither an egg nor a box can be dragged.
        return cpi.hasAnimal() && !cpi.hasEgg() && !cpi.hasBox();
    }
    public int getAnimalID() {
        return cpi.animal_id;
    }

    public void refreshDragOfID(int id) {
        //刷新drag
        icon.texture = UtilOfPrefab.GetRoleHeadT2d(AnimalDictSystem.Instance().getAnimalItemOfID(id).animal_img);
        icon.gameObject.SetActive(true);
    }
    public void hideDrag() {
        icon.gameObject.SetActive(false);
    }

    public void hideContent() {
        this.mainAniNode.SetActive(false);
        txt_lv.gameObject.SetActive(false);
        icon.gameObject.SetActive(false);
        txt_AddCurrency.gameObject.SetActive(false);
    }
    public void showContent() {
        txt_lv.gameObject.SetActive(true);
        icon.gameObject.SetActive(true);
        this.mainAniNode.SetActive(true);
    }
    public void refresh(GzEventParam param = null) {
        // A null item hides the content but leaves the box node as it was.
        if (cpi == null) {
            hideContent();
        } else {
            showContent();
            // Branch order gives an animal priority over the egg or box flags; an egg hides the
            // content without touching the box node.
            AnimalDictItem aniDictItem = cpi.getAnimalItem();
            if (aniDictItem != null) {
                icon.texture = aniDictItem.getTexture2D();
                txt_lv.text = aniDictItem.lv.ToString();
                hideBoxNode();
            } else if (cpi.hasEgg()) {
                hideContent();
            } else if (cpi.hasBox()) {
                hideContent();
                showBoxNode();
            } else {
                hideBoxNode();
                hideContent();
            }
        }

        // A non-null param whose integer equals position_index marks this slot as the merge
        // target, so the combo plays after the new icon and level are set.
        if (param != null) {
            //每次合成后,会自动触发刷新,
            if (param.getParamOfInt() == this.position_index) {
                //点中了
                playComboEffect();
            }
        }
    }


    public void prepareComboEffect() {
        //获得图标
        combo_effect0.texture = icon.texture;
        combo_effect1.texture = icon.texture;
    }

    public void clearData() {
        cpi.clearData();
        refresh(null);
    }

    //播放添加货币特效
    public void playAddCurrencyEffect() {
        txt_AddCurrency.gameObject.transform.localPosition = Vector3.zero;
        txt_AddCurrency.gameObject.SetActive(true);
        //让文字向上移动 然后消失
        GzDoTween.tweenLocalMove(txt_AddCurrency.gameObject,addCurrencyPosition,addCurrencyTime,addCurrencyEffectFinish,Ease.Linear);
        playAddCurrencyEffectOfAnimalImg();
    }
    public void addCurrencyEffectFinish() {
        //让文字向上移动 然后消失
        GzDoTween.tweenLocalMove(txt_AddCurrency.gameObject,addCurrencyPosition,addCurrencyStopTime,hideAddCurrency,Ease.Linear);
    }
    //设置文字消失
    public void hideAddCurrency() {
        txt_AddCurrency.gameObject.SetActive(false);
    }

    public float cur_intervaltime = 0;

    public ComboEffect comboEffect;

    //视图层逻辑 动物生产,增加货币循环
    public void updateLogicOfDeltaTime(float deltaTime) {
        // Subtracting the interval keeps the remainder: with an interval of 1 s, 1.3 s accumulated
        // leaves 0.3. At most one production happens per call.
        cur_intervaltime += deltaTime;
        if (cur_intervaltime >= ViewColumnSystem.PRODUCE_MAX_INTERVALTIME) {
            cur_intervaltime = cur_intervaltime - ViewColumnSystem.PRODUCE_MAX_INTERVALTIME;
            if (cpi.hasAnimal()) {
                addAnimalProduce();
            }
        }
    }
    public void addAnimalProduce() {
        string str_produce = cpi.getAnimalItem().getCurStageProduceValue();
        // Amounts are numeric strings. In quick state the amount passes through calc_Percentage
        // with the quick multiple before it is added to the current stage's currency and shown.
        if (hasQuick()) {
            str_produce = StringMathTools.calc_Percentage(str_produce, getPuickMultiple(), false);
        }
        CurrencySystem.Instance().addCurStageCurrency(str_produce, false, true, false);
        txt_AddCurrency.text = "+"+StringMath.getShowString(str_produce) ;
        playAddCurrencyEffect();
        Singleton<GzSoundResManager>.Instance.playAudioOfDefault(7, 0f);
    }

    public bool hasQuick() {
        return Singleton<QuickVarData>.Instance.isQuickSta();
    }

    public string getPuickMultiple() {
        return Singleton<QuickVarData>.Instance.getQuickMultiple();
    }

    //动物图标放大后还原
    public void playAddCurrencyEffectOfAnimalImg() {
        DG.Tweening.Sequence imgSq = DOTween.Sequence();
        // Scales the icon to 1.2 and back, 0.15 s each way, 0.3 s in total.
        imgSq.Append(GzDoTween.tweenLocalScale(icon.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.15f));
        imgSq.Append(GzDoTween.tweenLocalScale(icon.gameObject, Vector3.one, 0.15f));
    }

    public void setAlpha() {
        icon.color = new Color(1, 1, 1, 0.5f);
    }

    public void unAlpha() {
        icon.color = new Color(1, 1, 1, 1);
    }

    public GameObject boxNode;

    /// <summary>
    /// Null means no swing is running: playBoxEffect builds one only then, and stopBoxEffect kills
    /// and clears it.
    /// </summary>
    public DG.Tweening.Sequence boxSq;

    //点击逻辑
    public void clickBoxLogic() {
        //点击了宝箱
        //播放广告
        GzAdEventSta myES = new GzAdEventSta(AD_ShowType.AD_T_BOX.ToString());
        // The ad shows only if isPrepareRewardAD reports it ready; the parameters carry this
        // slot's position_index.
        if (AD_CSJ.Instance().isPrepareRewardAD(myES, true, false)) {
            GameAD.ShowRewardAD(AD_Param.GetADParam(AD_ShowType.AD_T_BOX,position_index), false, false);
        }
    }

    public void showBoxNode() {
        boxNode.SetActive(true);
        playBoxEffect();
    }

    public void hideBoxNode() {
        // Killing the sequence here lets the next showBoxNode build a fresh one from zero
        // rotation.
        stopBoxEffect();
        boxNode.SetActive(false);
    }
    public void stopBoxEffect() {
        if(boxSq != null){
            GzDoTween.Kill(boxSq);
            boxSq = null;
        }

    }

    public void playBoxEffect() {
        //检查是否完成了,如果是 那么就重设置一个
        if (boxSq == null) {
            boxSq = DOTween.Sequence();
            boxNode.transform.localRotation = new Quaternion();
            float toAngle = 10;
            // Two passes rotate to -10 then +10, then to -10 then 0, taking 0.15 s per step,
            // followed by a 2 s pause; this 2.6 s cycle loops forever.
            for (int i = 0; i < 2; i++) {
                //逆时针走10度
                boxSq.Append(boxNode.transform.DOLocalRotate(new Vector3(0, 0, -10),0.15f));
                if (i == 1) {
                    toAngle = 0;
                }

                boxSq.Append(boxNode.transform.DOLocalRotate(new Vector3(0, 0, toAngle),0.15f));
            }

            boxSq.AppendInterval(2);
            boxSq.SetLoops(-1);
        }

    }
}
