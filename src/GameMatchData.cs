/*
 * Holds the current weekly match: its id, its start and end times converted to client time, and
 * the player's saved match state. setMatchData takes the schedule. setMatchUserData spreads the
 * user payload into the match column, currency, stage, offline-time and shop systems.
 * isCurDayMatch decides whether getMatchDataOfProtocol asks the server for user data at all.
 */
using UnityEngine;
using LitJson;
public class GameMatchData : Singleton<GameMatchData> {
	public long matchID;
	//服务器返回的比赛时间
	long matchServerTime;
	//比赛开始时间
	public long clientMatchStartTime;

	bool curDayIsmatch;
	//比赛时间
	public System.DateTime matchDateTime;
	public long clientMatchEndTime;


	public Protocol_Data_MatchUserGet matchUserData;
	public void setMatchData(Protocol_Data_MatchGet data) {
		// The server sends seconds; multiplying by 1000 gives milliseconds for TimeTools, whose
		// result is then used as DateTime ticks both here and in isCurDayMatch.
		matchServerTime = data.startdate*1000L;
		long matchStartTime = TimeTools.getTimeOfClientTime(matchServerTime);
		clientMatchStartTime = matchStartTime;
		matchDateTime = new System.DateTime(matchStartTime);
		matchID = data.matchid;


		curDayIsmatch = getCurDay() == getMatchTimeOfString();


		clientMatchEndTime = TimeTools.getTimeOfClientTime(data.enddate * 1000L);

		if (GzTest.TEST_MATCH_END_TIME) {
			// Test override: the end becomes now plus the given seconds, at 10,000,000 ticks per
			// second, so 60 gives 600,000,000 ticks.
			clientMatchEndTime = System.DateTime.Now.Ticks + GzTest.TEST_MATCH_END_TIME_VALUE * 1000L*10000L;

		}
		System.DateTime tmpDate = new System.DateTime(clientMatchEndTime);


	}

	public void setMatchUserData(Protocol_Data_MatchUserGet userData) {
		StringBuffer sb = new StringBuffer();
		sb.append("设置比赛用户数据");
		matchUserData = userData;


		ColumnSystem columnSystem = null;
		// A null pet list writes a fresh, empty ColumnSystem instead.
		if (userData.petListJson != null) {
			columnSystem = JsonMapper.ToObject<ColumnSystem>(userData.petListJson);
		} else {
			columnSystem = new ColumnSystem();
		}
		
		//设置栏位数据
		ColumnManager.Instance().getMatchStageColumnSystem().writeDataOfVarSystem( columnSystem);
		sb.append("最终比赛模式的栏位数据是" + ColumnManager.Instance().getMatchStageColumnSystem().getMessage());


		sb.append("当前比赛币为" + userData.coinStr);
		CurrencySystem.Instance().setValueOfType(CurrencyType.Match, userData.coinStr);
		//服务器协议中的进度
		int serverProgress = (int)userData.progress;
		sb.append("协议比赛关卡为" + serverProgress);


		int stageID = (int)serverProgress / 100;
		int stageSubID = (int)(serverProgress % 100);

		if (StageManager.Instance().getMatchStageSystem().getStageSubItem(stageID, stageSubID) == null) {
			stageID = 1;
			stageSubID = 1;
		} else {
			stageSubID = 1;
		}
		
		StageTempSystem.Instance().getMatchStage().setStageID(stageID, stageSubID, true);
		sb.append("最终关卡为" + stageID + ":" + stageSubID);

		Singleton<GameTempData>.Instance.getMatchStageTempItem().offLineTime= userData.offlineTime;
		sb.append("离线时间为" + Singleton<GameTempData>.Instance.getMatchStageTempItem().offLineTime);
		AnimalVarSystem animalVarSystem= null;
		if (userData.shopJson != null) {
			animalVarSystem = JsonMapper.ToObject<AnimalVarSystem>(userData.shopJson);
		} else {
			animalVarSystem = new AnimalVarSystem(StageModeType.SMT_MATCH);
		}
		sb.append("设置 商城数据");
		AnimalVarManager.Instance().getMatchStageAniamlVarSystem().writeDataOfVarSystem(animalVarSystem);

		sb.append("比赛械的最终商城数据为" + AnimalVarManager.Instance().getMatchStageAniamlVarSystem().getMessage());


		// Max level is set before checkUnlock so that the unlock check sees the new level.
		Singleton<GameTempData>.Instance.getMatchStageTempItem().setMaxLv(userData.maxLev);//设置数据
		AnimalVarManager.Instance().getMatchStageAniamlVarSystem().checkUnlock();
		sb.append("设置最大等级"+ userData.maxLev);
		
	}

	public string getMatchTimeOfString() {
		return matchDateTime.ToString("yyyy-MM-dd");
	}
	public string getMessage() {
		StringBuffer sb = new StringBuffer();
		sb.append("比赛信息");
		sb.append("当前比赛期数" +this.matchID+"比赛日期为"+ getMatchTimeOfString());
		sb.append("今天是否是比赛日" + isCurDayMatch().ToString());
		return sb.getMessage();
	}

	public bool isCurDayMatch() {
		long curTime = System.DateTime.Now.Ticks;
		// Both bounds are exclusive: a tick equal to the start or the end does not count as match
		// time.
		return curTime > this.clientMatchStartTime && curTime < this.clientMatchEndTime;
	}

	//当前日期
	public string getCurDay() {
		return System.DateTime.Now.ToString("yyyy-MM-dd");
	}
	public void getMatchDataOfProtocol() {
		if (Singleton<GameMatchData>.Instance.isCurDayMatch()) {
			SendProtocolLogic.SendProtocol_MatchUserGet();
		}
	}
	public string getWeekName() {
		System.DayOfWeek week = this.matchDateTime.DayOfWeek;
		// Ordered Sunday first to match the numeric values of DayOfWeek.
		string[] strArr = { "周日", "周一", "周二", "周三", "周四", "周五", "周六" };
		return strArr[(int)week];
	}
	public string getMessageOfMatchUserData() {
		StringBuffer sb = new StringBuffer();
		if (matchUserData == null) {
			sb.append("不是比赛状态 ,没有比赛信息");
		} else {
			sb.append(JsonMapper.ToJson(matchUserData));
		}
		return sb.getMessage();
	}
}
