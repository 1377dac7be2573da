/*
 * Tracks the lucky wheel: which table entry the last spin landed on, the spins left in the default
 * stage and a score multiplier buff. A spin request goes out through SendProtocol_Turntable. The
 * server's answer comes back through setData into setDefaultTurnIndex, which records the result,
 * uses up a spin unless the prize is a multiplier, and refreshes the turntable red dot.
 * Match-stage spin counts are read from GameADCount, not from these fields.
 */
using UnityEngine;

//转盘表数据
public class TurnVarData : Singleton<TurnVarData> {
	public const bool NEW_LOGIC = true;
	//当前转盘的表id
	public int cur_turn_table_id = 1;
	//当前转盘服务器的key值
	public int cur_turn_server_turn_id = 1;
	//当前所在的框框1 - 16的值位置
	public int cur_turn_show_index = 1;
	public int cur_turn_buff_count = 1;
	//当前默认模式下的转盘可转动次数
	public int default_turn_count = 0;
	//当前比赛模式下的转盘可转动次数
	public int match_turn_count = 0;
	/// <summary>
	/// A spin is consumed only when getRewardItem(1) is not a multiplier. In the default stage that
	/// lowers default_turn_count; otherwise it calls GameADCount.addScoreADCount. checkRedDot runs
	/// after the count changes so that the marker matches it.
	/// </summary>
	public void setDefaultTurnIndex(int table_id, int index) {
		StringBuffer sb = new StringBuffer();
		sb.append("设置转盘奖励项"+table_id+":"+index);
		this.cur_turn_table_id = table_id;
		Debug.LogError("setDefaultTurnIndex"+table_id + ":" + index);
		TurnDictItem turnDictItem = TurnDictManager.Instance.getTurnDictItem(table_id, index);
		sb.append(turnDictItem.getMessage());
		this.cur_turn_server_turn_id = index;
		this.cur_turn_show_index = turnDictItem.showIndex;
		RewardItem rewardItem = turnDictItem.getRewardItem(1);
		if (rewardItem.rewardType != RewardType.RT_TURNTABLE_MULTIPLE) {
			if (StageTempSystem.Instance().isDefaultStage()) {
				logicAddTurnCount();
			} else {
				Singleton<GameADCount>.Instance.addScoreADCount();
			}
			sb.append("扣除一次转盘次数");
		}
		checkRedDot();
		Debug.LogError(sb.getMessage());
		GzEventManager.Instance().triggerEvent(41000, null);
	}
	public void setData(Protocol_Data_Turntable data) {
		setDefaultTurnIndex(data.tableId, data.index);
	}
	public int getDefaultTurnCount() {
		return this.default_turn_count;
	}
	public int getDefaultTurnADCount() {
		// Ad top-ups left: 5 minus the ad grants already counted, so 2 used gives 3.
		return 5 - Singleton<GameCountData>.Instance.getCount(CountType.CT_AD_ADD_TURN, 0);
	}
	public int getMatchTurnCount() {
		return Singleton<GameADCount>.Instance.getMatchTurnCount();
	}
	public bool canAddTurnCount() {
		return getDefaultTurnADCount() > 0;
	}
	//添加全局的转盘次数
	public void logicADAddCount() {
		Singleton<GameCountData>.Instance.addCount(CountType.CT_AD_ADD_TURN);
		SendProtocolLogic.SendProtocol_LookAD(2);
		// Each ad grant adds five spins, then refreshes the red dot and fires event 24000 so the
		// view sees the new total.
		this.default_turn_count += 5;
		checkRedDot();
		GzEventManager.Instance().triggerEvent(24000, null);
	}
	public void logicAddTurnCount() {
		// Lowers the count without refreshing the red dot; setDefaultTurnIndex calls checkRedDot
		// afterwards.
		this.default_turn_count -= 1;
		if (this.default_turn_count < 0) {
			UI_Tips.ShowDebugTips("转盘次数不正确" + this.default_turn_count);
		}
		GzEventManager.Instance().triggerEvent(24000, null);
	}
	//发送转转盘协议
	public void SendProtocol_Turntable() {
		if (GzTest.TEST_TURN_BUFF_COUNT) {
			this.cur_turn_buff_count = 2;
			GzTest.TEST_TURN_BUFF_COUNT= false;
		}
		// Request type is 1 in the default stage, or 2 when the buff is above 1; in a match stage
		// it is 3, or 4 with the buff.
		int type = 0;
		if (StageTempSystem.Instance().isDefaultStage()) {
			type = 1;
			if (this.cur_turn_buff_count > 1) {
				type = 2;
			}
		} else {
			type = 3;
			if (this.cur_turn_buff_count > 1) {
				type = 4;
			}
		}
		SendProtocolLogic.SendProtocol_Turntable(type);
	}
	public bool canTurn() {
		if (StageTempSystem.Instance().isDefaultStage()) {
			return getDefaultTurnCount() > 0;
		} else {
			return Singleton<TurnVarData>.Instance.getMatchTurnCount() > 0;
		}
	}
	//返回当前的转盘表信息
	public TurnDictItem getCurTurnDictItem() {
		return TurnDictManager.Instance.getTurnDictItem(this.cur_turn_table_id, this.cur_turn_server_turn_id);
	}
	public void setTurnBuffCount(int value) {
		this.cur_turn_buff_count = value;
	}
	//清除得分buff
	public void clearTurnBuffCount() {
		this.cur_turn_buff_count = 1;
	}
	public bool isCurNotBuff() {
		return this.cur_turn_buff_count == 1;
	}
	public void clearDefaultTurnCount() {
		this.default_turn_count = 0;
		checkRedDot();
	}
	public void checkRedDot() {
		RedDotVatSystem.GetInstance().setRedDotValue(RedDotConstant.RT_TURNTABLE, canTurn());
	}
}
