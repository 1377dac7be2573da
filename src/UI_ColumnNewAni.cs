/*
 * Plays the new-animal reveal popup. show sets the guide and banner state, stores the animal id
 * and calls refresh, which fills in the name, level and sprite and then starts playAni. playAni
 * runs a coroutine that waits an extra second after an ad and plays the light effect. After
 * whiteTime it starts the portrait's scale-and-brighten sequence and startLvAni's count toward
 * level 38. Inspector test flags, checked in Update, trigger each stage by hand.
 */
using CAF;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UI_ColumnNewAni : MonoBehaviour {

	/// <summary>
	/// 图片
	/// </summary>
	public Image img_ani;
	public Text txt_lv;//等级
	public Text txt_aniName;//动物的文字提示
	public int animalID;

    //进度条
    public Image img_progress;


	//--下部
    //距离升级的等级差
    public Text txt_needLv;


	//距离升级需要等级的标题文字
	public Text txt_needLv_title;

	//当前升级的百分比
	public Text txt_cur_progress;
	public Text txt_front_day_get_red;//昨日转发可得红包

	public float aniTime = 0.2f;
	public float valueAniDelayTime = 0.4f; //value值变化的延时间

	public int test_animalID;
	public bool test_show;

	//动画开始属性
	public Vector3 aniScaleValue = new Vector3(3f,3f,3f);
	public Vector3 aniScaleEndValue = new Vector3(1.5f,1.5f,1.5f);
	public float aniTimeOfLv = 0.4f; //升级动画时间
	public float whiteTime = 0.5f; //白屏的动画效果
	public float scaleTime = 0.1f; //超级放大




	//底部的素材
	public GameObject bottom_node;
	public GameObject guideOK;
	public GameObject noGuideNode;

	public bool testAni;
	public bool testAniValue;


	//数值变化
	public int aniValue;

	//发光动画
	public LightEffectAni lightAni;

	//是否刚播放过广告
	public bool isAD_Show;

	public GameObject mainNode;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Each test flag is cleared before it acts, so one toggle in the inspector fires exactly
		// once.
		if (test_show) {
			test_show = false;
			test_showLogic();
		}

		if (testAni) {
			testAni = false;
			playAni();
		}

		if (testAniValue) {
			testAniValue = false;
			startLvAni();
		}
	}

    public void show(int aniID, bool isNew = true) {

		// During the guide the bottom area is suppressed by forcing isNew false, and the guide
		// confirm node replaces the normal node; otherwise a banner ad is shown.
		if (GuideLogic.IsGuide()) {
			isNew = false;
			guideOK.SetActive(true);
			noGuideNode.SetActive(false);
		} else {
			if (guideOK != null) {
				guideOK.SetActive(false);
			}

			if (noGuideNode != null) {
				noGuideNode.SetActive(true);
			}

			AndroidGameManager.ShowBanner();
		}


        animalID = aniID;
        bottom_node.SetActive(isNew);
        this.gameObject.SetActive(true);

        refresh();

		// Examine mode hides the bottom area after refresh, whatever isNew was.
		if (IOS_Examine.IsIOSExamine()) {
			bottom_node.SetActive(false);
		}
    }
         

   

    public void btnClose() {

        this.gameObject.SetActive(false);

		//将引导变为下一步
		if (GuideLogic.IsGuide()) {
			// The guide only advances while it is active; the banner is closed either way.
			GuideLogic.NextGuide();
		}

		AndroidGameManager.closeBannerAd();
    }


	public void btn_Share() {
		this.gameObject.SetActive(false);
		UIManager.Instance.openUI(UIManager.Instance.uiShareFriend, true, true);
		AndroidGameManager.closeBannerAd();
	}



	//小节专用方法
	public void refresh() {

        AnimalDictItem aniItem = AnimalDictSystem.Instance().getAnimalItemOfID(animalID);
        img_ani.sprite = aniItem.getSprite();
		// The portrait stays hidden until playHeadAni re-enables it after the light effect.
		img_ani.gameObject.SetActive(false);
        txt_lv.text = aniItem.lv.ToString();
        txt_aniName.text = aniItem.ani_name;

		// playAni sits inside the same try, so an exception while reading the share income is
		// logged and also skips the animation.
		try {
			//昨日转发红包可得
			txt_front_day_get_red.text = Singleton<GameShareRedData>.Instance.shareRedInfo.hamsterIncome.ToString() + "元";
			playAni();
		} catch (System.Exception e) {
			UnityEngine.Debug.LogException(e);
		}
    }
 



	//==小节我自己的方法
	public void test_showLogic() {
		show(test_animalID, true);
	}

	//开始等级动画
	public void startLvAni() {
		StartCoroutine(startLvAniLogic());
	}

	/// <summary>
	/// 开始等级的动画
	/// </summary>
	/// <returns>The lv ani logic.</returns>
	IEnumerator startLvAniLogic() {

		//假如当前为1级
		//开始等级 == 等级进度条是每级的百分比的倍数
		int curMaxLv = Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv;// 当前最大的等级 目前 1
		int unstartLv = curMaxLv - 1; //假如当前为1级 则为1级的百分比为0
		// Progress is held as percent times 100 over 38 levels, using integer division. For
		// example, curMaxLv 5 gives start 4*10000/38 = 1052 (10.52%) and target 1315 (13.15%), so
		// the fill goes from 0.1052 to 0.1315. Level 38 gives 10000, which is 100%.
		int value_int = curMaxLv * 10000 / 38;		//放大一万倍进行计算

		int startValue = (unstartLv * 10000) / 38;
		int tempValue = startValue;

		float value_float = (float)tempValue * 0.01f;
		//避免浮点数据计算错误所以放大100 倍， 再进行缩小
		txt_cur_progress.text = GzUnityTools.GetRound(value_float  , 2 ) + "%";
		//如果等级为38级，需要几级升级不用显示
		if (curMaxLv == 38) {
			//如果最后1级是绿色的
			txt_cur_progress.color = Color.green;
			// At the top level the "levels needed" title is hidden, the bar is full and the
			// percentage is green.
			txt_needLv_title.gameObject.SetActive(false);
			img_progress.fillAmount = 1f;
		} else {
			//1   ～  37级，需要几级升级
			txt_needLv.text = (38 - curMaxLv).ToString();
			txt_cur_progress.color = new Color(211f/255f,80f/255f,31f/255f);

			txt_needLv_title.gameObject.SetActive(true);
			//由于作者将这些用百分数表示了，所以下面进度条都这样算,顺便也说明文本值的转化过程
			img_progress.fillAmount = value_float * 0.01f;
		}

		// Waits twice aniTime plus valueAniDelayTime, which is 0.8 s at the defaults, so the count
		// starts after the portrait's shrink and brighten steps.
		yield return new WaitForSeconds(this.aniTime + this.aniTime + this.valueAniDelayTime);

		// Tweens the integer linearly from start to target over aniTimeOfLv, rewriting the text
		// and fill on every step.
		DOTween.To(()=> tempValue, x=> {
			
			tempValue = x;
			value_float = (float)tempValue * 0.01f;
			//避免浮点数据计算错误所以放大100 倍， 再进行缩小
			txt_cur_progress.text = GzUnityTools.GetRound(value_float  , 2 ) + "%";

			if (curMaxLv == 38) {
				img_progress.fillAmount = 1f;
			} else {
				img_progress.fillAmount = value_float * 0.01f;
			}
    }, value_int, this.aniTimeOfLv).SetEase(Ease.Linear);
	}




	//--动画部分
	///
	/// 播放动画
	/// 以下这个方法都是动画效果
	/// 
	/// 1.到左上角比例变小
	/// 3.左边动物下边出现亮光
	/// 4.右边出现背景图    发光动画
	/// 5.发光结束动物比例变大，变亮后，和经验条缩小至最小状态后  回到左上角到右上角。
	/// 底部升级
	/// 进度条按等级计算，到几级，就是总经验/38 ;
	public void playAni() {
		img_ani.gameObject.SetActive(false);
		this.gameObject.SetActive(true);
		lightAni.init();

		StartCoroutine(startAniLogic());
	}

	IEnumerator startAniLogic() {
		int delayTime = 0;
		// The one-second delay after an ad applies once; the flag is cleared so later plays start
		// at once.
		if (isAD_Show) {
			delayTime = 1;
		} else {
			delayTime = 0;
		}

		isAD_Show = false;
		yield return new WaitForSeconds(delayTime);
		
		lightAni.playAni();


		yield return new WaitForSeconds(this.whiteTime);
		//开始动物头像的动画
		playHeadAni();

		//开始进度条的动画
		startLvAni();
	}

	//--动物头像的动画
	public void playHeadAni() {
		
		img_ani.gameObject.SetActive(true);
		
		// The portrait starts black. The tween below ramps all three channels from 0 to 256 over
		// aniTime, so they reach full brightness (256/255).
		img_ani.color = new Color(0 , 0 , 0 , 1);

		//临时使用的颜色值
		Color tempColor = new Color();
		aniValue = 0;
		// The sequence shrinks the portrait from aniScaleValue (3) to aniScaleEndValue (1.5) over
		// aniTime, then brightens it. Last, it pops to 1.7 and back, each step taking scaleTime.
		img_ani.transform.localScale = this.aniScaleValue;
		Sequence sq = GzDoTween.GetSequence();

		//类似放大然后闪现
		sq.Append(img_ani.transform.DOScale(this.aniScaleEndValue, this.aniTime).SetEase(Ease.Linear));
		sq.Append(DOTween.To(()=> aniValue, x => {
			
			
			aniValue = x;
			tempColor.r = (float)aniValue / 255f;
			tempColor.g = (float)aniValue / 255f;
			tempColor.b = (float)aniValue / 255f;
			tempColor.a = 1f;
			img_ani.color = tempColor;
		}, 256, this.aniTime).SetEase(Ease.Linear));

		Vector3 tempScaleEndValue = this.aniScaleEndValue;
		tempScaleEndValue.x += 0.2f;
		tempScaleEndValue.y += 0.2f;
		tempScaleEndValue.z += 0.2f;
		sq.Append(img_ani.transform.DOScale(tempScaleEndValue, this.scaleTime).SetEase(Ease.Linear));
		sq.Append(img_ani.transform.DOScale(this.aniScaleEndValue, this.scaleTime).SetEase(Ease.Linear));
	}
}
