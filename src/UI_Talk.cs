/*
 * Speech-bubble panel that types out text one character at a time. A SHOW_TALK event carrying a
 * string resets the index and starts a repeating doTime timer whose interval ViewBattleAniManager
 * derives from maxTime. Each tick reveals one more character; once the whole text is shown it
 * waits maxWaitCount further ticks, then hides and fires REMOVE_TALK. Setting runDoTime sends a
 * sample line through the same event.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// <para>界面：说话</para>
/// </summary>
public class UI_Talk : ABS_UI,GzEventInterface {

	private string test_talkStr = "哈哈哈哈哈!     \n打不过我吧!\n没有办法就是这么强大!";

	public string txt = "";
	public GameObject txtBG;
	public Text txt_talk;
	public int showIndex;

	private GzEventSystem eventSystem = new GzEventSystem();

	public float maxTime = 0.05f;
	public float timeStep;
	public bool isShow;
	public bool runDoTime;

    public int maxWaitCount = 10;
    public int waitCount;

	public void hideAll()
	{
		txtBG.gameObject.SetActive (false);
	}

	void Update () {
		if (runDoTime) {
			runDoTime = false;
			testShow ();
		}

		// isShow drives timeLogic from Update as well, separately from the invoked timer; both
		// advance the same index.
		if (isShow) {
			timeStep += Time.deltaTime;
			if (timeStep >= maxTime) {
				timeStep = 0;
				timeLogic ();
			}
		}
	}

	public override void init()
	{
		eventSystem.addEvent ((int)GameEventKey.SHOW_TALK, this);
		hideAll ();
	}

	public void gzEventListener (int key, GzEventParam eventParam = null)
	{
		if (key == (int)GameEventKey.SHOW_TALK) {

			talkLogic(eventParam);
		}
	}

	public void talkLogic(GzEventParam param)
	{
		gameObject.SetActive (true);
		txt = param.getParamOfString ();
		showIndex = 0;
		txtBG.gameObject.SetActive (true);
		waitCount = 0;
		startDoTime ();
	}

	/// <summary>
	/// For an n-character text, tick n shows it all and ticks n+1 to n+maxWaitCount count the wait,
	/// so with the default 10 a 3-character line stops on tick 13. With a null txt, ticks do
	/// nothing.
	/// </summary>
	public void timeLogic()
	{
		if (txt != null) {
			bool isEnd = false;
			showIndex++;
			if (showIndex > txt.Length) {
				showIndex = txt.Length;

				isEnd = true;
			}
			txt_talk.text = txt.Substring (0, showIndex);
			Debug.LogError ("显示"+txt_talk.text);

			if (isEnd) {
				waitCount++;
				if (waitCount >= maxWaitCount) {
					stopDoTime ();
				}
			}
		}
	}

	public void stopDoTime()
	{
		CancelInvoke ("doTime");
		Debug.LogError ("停止dotime");
		hideAll ();
        GzEventManager.Instance().triggerEvent((int)GameEventKey.REMOVE_TALK);
	}

	public void startDoTime()
	{
		Debug.LogError ("开始dotime");
		// Cancelling first keeps a new talk from stacking a second repeating timer.
		CancelInvoke ("doTime");
		InvokeRepeating ("doTime", ViewBattleAniManager.getTimeOfLogicOfAction (maxTime), ViewBattleAniManager.getTimeOfLogicOfAction (maxTime));
	}

	public void doTime()
	{
		timeLogic ();
	}

	public void testShow()
	{
		GzEventManager.Instance ().triggerEvent ((int)GameEventKey.SHOW_TALK, GzEventParam.GetParam (test_talkStr));
	}

	public override bool tkOpenEvent ()
	{
		return false;
	}
}
