/*
 * Scrolls announcement text right to left across a strip, one AnnounceSystem item at a time.
 * showNew takes the current item, advances the system, sets the text and starts a linear DOTween
 * move. When the move ends, moveEnd hides the strip if the system is at its end and otherwise
 * shows the next item. Event 48000 starts the cycle unless it is already showing. Event 48001
 * kills the tween, runs AnnounceSystem.check and resumes through moveEnd.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UI_Announce : ABS_UI, GzEventInterface
{
	public int content_max_len = 600;
	public GameObject announce_node;
	public RectTransform txt_node;
	public Text txt_content;
	public GameObject bg;
	public float move_time;
	public bool test_SetText = false;
	public bool test_Begin = false;
	public string test_str = "123455576345634563456345635";
	public bool isShow = false;
	public int diff_widtn = 50;
	public GzUguiPositionFix fixPosition;
	GzEventSystem eventSystem = new GzEventSystem();
	void Start()
	{

	}
	void Update()
	{
		if (test_SetText)
		{
			test_SetText = false;
			setText(test_str);
		}
		if (test_Begin)
		{
			test_Begin = false;
			beginMove();
		}
	}
	public override void init()
	{
		bg.SetActive(false);
		eventSystem.addEvent(48000, this);
		eventSystem.addEvent(48001, this);
	}
	public override void onDestroyLogic()
	{
		base.onDestroyLogic();
		eventSystem.onDestroy();
	}
	public void setText(string txt)
	{
		txt_content.text = txt;
		Vector3 vector = txt_content.GetComponent<RectTransform>().sizeDelta;
		// Places the text at the strip's right edge: with content_max_len 600 it starts at x =
		// 300.
		txt_node.localPosition = new Vector3(content_max_len / 2, 0, 0);
	}
	public void beginMove()
	{
		isShow = true;
		StringBuffer sbuf = new StringBuffer();
		int len = (int)txt_content.GetComponent<RectTransform>().sizeDelta.x;
		// The target moves the text's right end past the left edge: a 400-wide text with
		// content_max_len 600 goes to -700. diffLen / 100 is integer division, so 250 units of
		// travel give move_time * 2.
		int targetX = -content_max_len / 2 - len;
		int nowX = (int)txt_node.localPosition.x;
		int diffLen = Mathf.Abs(targetX - nowX);
		float fTime = move_time * (diffLen / 100);
		txt_node.DOLocalMoveX(targetX, fTime, false).SetEase(Ease.Linear).onComplete = moveEnd;
	}
	public void moveEnd()
	{
		if (AnnounceSystem.Instance.isEnd())
			setHide();
		else
			showNew();
	}
	public void showNew()
	{
		bg.SetActive(true);
		AnnounceItem item = AnnounceSystem.Instance.getCurItem();
		AnnounceSystem.Instance.next();
		setText(item.getShowString());
		beginMove();
	}
	public void setHide()
	{
		isShow = false;
		bg.SetActive(false);
	}
	public void gzEventListener(int key, GzEventParam eventParam = null)
	{
		switch (key)
		{
			case 48000:
				showLogic();
				break;
			case 48001:
				{
					stopMove();
					AnnounceSystem.Instance.check();
					moveEnd();
					break;
				}
		}
	}
	public void stopMove()
	{
		Debug.LogError("停止移动");
		bg.SetActive(false);
		txt_content.text = "";
		txt_node.DOKill(false);
	}
	public void showLogic()
	{
		if (isShow)
			return;
		showNew();
	}
	public void stopShow()
	{
		AnnounceSystem.Instance.clear();
		bg.SetActive(false);
		txt_content.text = "";
	}
	public override bool isNeedInitHide()
	{
		return false;
	}
	public override bool tkOpenEvent()
	{
		return false;
	}
	public string getMessage()
	{
		StringBuffer sbuf = new StringBuffer();
		sbuf.append("公告信息");
		sbuf.append("状态 " + AnnounceSystem.Instance.isEnd());
		return sbuf.getMessage();
	}
	public override void openUI()
	{
		base.openUI();
		Debug.Log("Open Announce");
	}
	public override void closeUI()
	{
		base.closeUI();
		Debug.Log("close Announce");
	}
}
