/*
 * Update adds up frame time and runs oneSecLogic about once a second. Every fifth tick it also
 * calls AD_Update_Logic. oneSecLogic counts seconds only while logged in: every 60 it reports
 * online time, every tenth tick it refreshes announcements and boxes, and every tick it refreshes
 * UI panels.
 */
using UnityEngine;

public class GzTimer : MonoBehaviour
{
	public float delat_time;

	public int autoAddADTime;

	public const float spead_time = 5f;

	public float curSecTime = 1f;

	public float interval_protected_time = 60f;

	public int secCount;

	public int sec_60_max_value = 60;

	public int sec_60_value;

	private void Start()
	{
	}

	private void Update()
	{
		this.delat_time += Time.deltaTime;
		if (this.delat_time >= 1f)
		{
			// The counter is reset to zero instead of having 1 subtracted, so any overflow is
			// lost. For example, 1.03 becomes 0, which makes ticks run slightly slower than real
			// seconds.
			this.delat_time = 0f;
			this.oneSecLogic();
			this.autoAddADTime++;
			if ((float)this.autoAddADTime >= 5f)
			{
				AD_Update_Logic.updateLogic();
				this.autoAddADTime = 0;
			}
		}
	}

	public void startTimer()
	{
		this.delat_time = Time.deltaTime;
		// A single frame's time is capped at interval_protected_time, which is 60 by default.
		if (this.delat_time > this.interval_protected_time)
		{
			this.delat_time = this.interval_protected_time;
		}
		this.updateLogic(this.delat_time);
		this.curSecTime += Time.deltaTime;
	}

	public void updateLogic(float delat_time)
	{
	}

	public void oneSecLogic()
	{
		if (Singleton<GameServerData>.Instance.gsLoginData.isLogin())
		{
			this.secCount++;
			if (this.secCount >= 60)
			{
				this.secCount = 0;
				GameTaskVarManager.Instance().checkOnlineTimeOfTask();
				HZ_Logic.sendOnLineTime(60L);
			}
			// Right after the reset at 60, secCount is 0, so this branch also runs on that tick.
			if (this.secCount % 10 == 0)
			{
				AnnounceSystem.Instance.updateTime();
				Singleton<ColumnBoxLogic>.Instance.updateLogic();
			}
			UIManager.Instance.uiColumnFunction.rightButtons.updateLogic();
			UIManager.Instance.uiColumnFunction.updateOfSec();
		}
		else
		{
			// Logging out clears the count, so a partial minute is never reported.
			this.secCount = 0;
		}
		Singleton<StaPanel>.Instance.updateOfSec();
	}
}
