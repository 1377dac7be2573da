using System;
using System.Globalization;
using UnityEngine;

public class ReadText : SingletonMono<ReadText>
{
	/// <summary>
	/// Inspector switch: when it is set, the next Update clears it and runs initAll once.
	/// </summary>
	public bool testReadAll = false;
	//读取表
	public bool isInit;
	// Use this for initialization
	public void Start()
	{
	}

	// Update is called once per frame
	public void Update()
	{
		if (testReadAll)
		{
			testReadAll = false;
			initAll();
		}
	}
	/// <summary>
	/// Returns the named table split on '\n'. Unless onlyLocal is true, any non-null hot-downloaded
	/// content is used; otherwise the TextAsset at text/&lt;name&gt; is loaded. With CRLF text each
	/// line keeps its '\r', and a final newline leaves an empty last entry, which is why callers
	/// trim lines or skip empty ones.
	/// </summary>
	public static string[] readText(string text,bool onlyLocal=false)
	{
		string hotStr = "";
		bool needLoadLocal = true;
		if (!onlyLocal)
		{
			string contentJson = Singleton<HotDownManager>.Instance.localSystem.getContentOfHotDown(text);
			if (contentJson != null)
			{
				try
				{
					hotStr = contentJson;
					string[] strs = hotStr.Split('\n');
					needLoadLocal = false;
				}
				catch (Exception ex)
				{
					Debug.LogException(ex);
				}
			}
		}
		if (needLoadLocal)
			hotStr = Resources.Load<TextAsset>("text/" + text).text;
		return hotStr.Split('\n');
	}
	public void initAll()
	{
		if (isInit)
			return;
		ReadBattleRoleDict();

		ReadBattleStage();
		ReadAnimalDict();
		ReadCurrencyDict();
		ReadGameConfig();
		ReadResearchDict();
		ReadTask();
		ReadActive();
		ReadMatckReward();
		ReadTurnDictItem();
		ReadCash();

		ReadWinPhoneSign();
		ReadWinPhoneTurntable();
		ReadRedPacketGetType();
		ReadAnnounce();
		ReadLuckyBox();
		ReadHotDownConfig();
		isInit = true;
	}
	/// <summary>
	/// Static, unlike the other readers, and it clears nothing first. Column 1 picks a stage system
	/// from StageManager. Column 2 picks a stage inside it, which is created and stored the first
	/// time it appears. Column 3 adds a sub-stage, so rows that share columns 1 and 2 collect under
	/// one StageItem. checkBossStage runs once after all rows are stored.
	/// </summary>
	public static void ReadBattleStage()
	{
		string[] strs = ReadText.readText("tb_z_client_stage_info");
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			// TrimEnd strips a trailing '\r' or trailing spaces, so the last column parses
			// cleanly.
			var record = strs[i].TrimEnd().Split('\t');
			var battleRoleItem = new BattleDictRoleItem();
			var stageKey = int.Parse(record[1]);
			var stageid = int.Parse(record[2]);
			var subStageId = int.Parse(record[3]);
			var stageSystem = StageManager.Instance().getItemOfKey(stageKey);
			var stageItem = stageSystem.getItemOfKey(stageid);
			if (stageItem == null)
			{
				stageItem = new StageItem();
				stageItem.stage_id = stageid;
				stageSystem.putData(stageItem);
			}
			var subStageItem = new StageSubItem();
			subStageItem.stage_id = stageid;
			subStageItem.stage_sub_id = subStageId;
			subStageItem.role_id = int.Parse(record[4]);
			subStageItem.blood = record[5];
			subStageItem.attack_damage = record[6];
			subStageItem.skill_damage = record[7];
			subStageItem.boss_lv = int.Parse(record[8]);
			subStageItem.reward_coin = record[9];
			subStageItem.reward_cash = int.Parse(record[10]);
			stageItem.putData(subStageItem);
		}
		StageManager.Instance().checkBossStage();
	}
	/// <summary>
	/// Clears BattleDictRoleSystem first, so calling it again replaces the entries instead of
	/// adding to them. Columns 2 and 13 are not read. Blood and damage values stay strings, and
	/// float.Parse uses the invariant culture.
	/// </summary>
	public void ReadBattleRoleDict()
	{
		BattleDictRoleSystem.getInstance().clear();
		string[] strs = readText("tb_z_client_battle_info");
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			string[] record = strs[i].Split('\t');
			BattleDictRoleItem battleRoleItem = new BattleDictRoleItem();
			battleRoleItem.role_id = int.Parse(record[1]);
			battleRoleItem.blood = record[3];
			battleRoleItem.attack_damage = record[4];
			battleRoleItem.skill_damage = record[5];
			battleRoleItem.crit_value = int.Parse(record[6]);
			battleRoleItem.skill_id = int.Parse(record[7]);
			battleRoleItem.skill_name = record[8];
			battleRoleItem.use_skill_rate = int.Parse(record[9]);
			battleRoleItem.multiple = int.Parse(record[10]);
			battleRoleItem.attack_move_type = (AttackMoveType)int.Parse(record[11]);
			battleRoleItem.delayDamageTime = float.Parse(record[12], CultureInfo.InvariantCulture);
			battleRoleItem.audio_delay_time = float.Parse(record[14], CultureInfo.InvariantCulture);
			BattleDictRoleSystem.getInstance().putData(battleRoleItem);
		}
	}
	/// <summary>
	/// Column 3 chooses the item class: 0 gives CurrencyItemOfInt and any other number gives
	/// CurrencyItemOfString.
	/// </summary>
	public void ReadCurrencyDict()
	{
		CurrencySystem.Instance().clear();
		string[] strs = readText("tb_z_currency_type");
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			ABS_CurrencyItem currencyItem = null;
			if (int.Parse(record[3]) == 0)
				currencyItem = new CurrencyItemOfInt();
			else
				currencyItem = new CurrencyItemOfString();
			currencyItem.currency_type = (CurrencyType)int.Parse(record[1]);
			currencyItem.currency_name = record[2];

			CurrencySystem.Instance().putData(currencyItem);
		}
	}
	/// <summary>
	/// Clears AnimalDictSystem and then stores one item per row. The value columns are trimmed so
	/// that a trailing '\r' or space does not end up in them.
	/// </summary>
	public void ReadAnimalDict()
	{
		AnimalDictSystem.Instance().clear();
		string[] strs = readText("tb_z_animal_constant");
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			var animalDictItem = new AnimalDictItem();
			animalDictItem.ani_id = int.Parse(record[1]);
			animalDictItem.ani_name = record[2];
			animalDictItem.lv = int.Parse(record[3]);
			animalDictItem.combo_type = (ComboType)int.Parse(record[4]);
			animalDictItem.animal_img = record[5];
			// animal_img ends up as the id in text form, replacing the column 5 value: ani_id 12
			// gives "12".
			animalDictItem.animal_img = animalDictItem.ani_id.ToString();
			animalDictItem.buy_animal_coin_value = record[6].Trim();
			animalDictItem.buy_animal_diamond_value = int.Parse(record[7]);
			animalDictItem.max_ad_get_coin = record[8].Trim();
			animalDictItem.setProduceCoinSec(record[9].Trim());
			animalDictItem.buy_coin_formula = record[10];
			animalDictItem.sell = record[11].Trim();
			AnimalDictSystem.Instance().putData(animalDictItem);
		}
	}

	/// <summary>
	/// Unlike the other readers, this one uses column 0, as config_id. Each row adds a key/value
	/// pair to GameConfig's map.
	/// </summary>
	public void ReadGameConfig()
	{
		string[] strs = readText("game_config");
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			var gameConfigItem = new GameConfigItem();
			gameConfigItem.config_id = int.Parse(record[0]);
			gameConfigItem.key = record[1];
			gameConfigItem.value = record[2];
			Singleton<GameConfig>.Instance.map.putData(gameConfigItem);
		}
	}
	/// <summary>
	/// Every row of reseach_config is only split, so propertyValue ends up holding the last
	/// non-empty row. A level-0 item with default values is stored first. Each
	/// research_price_config row then becomes an item whose propertyValue[j] is column j of that
	/// base row times the item's level, so a base of 5 at lv 3 gives 15.
	/// </summary>
	public void ReadResearchDict()
	{
		string[] strs = readText("reseach_config");
		string[] propertyValue = null;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			propertyValue = record;

		}
		BattleResearchDictItem item = new BattleResearchDictItem();
		item.lv = 0;
		BattleResearchDictSystem.Instance().putData(item);
		strs = readText("research_price_config");
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			item = new BattleResearchDictItem();
			item.lv = int.Parse(record[0]);
			item.diamondValue = int.Parse(record[1]);
			item.openStage = int.Parse(record[2]);
			item.openStageSub = int.Parse(record[3]);
			item.coinBuffDiamond = int.Parse(record[4]);
			// The loop length comes from item.propertyValue, so the base row needs at least that
			// many numeric columns.
			for (int j = 0; j < item.propertyValue.Length; j++)
			{
				item.propertyValue[j] = int.Parse(propertyValue[j]) * item.lv;
			}
			BattleResearchDictSystem.Instance().putData(item);
		}
	}
	/// <summary>
	/// Every row becomes a daily task (TT_DAY) in the day task system. Column 3 is passed to
	/// setReward as raw text.
	/// </summary>
	public void ReadTask()
	{
		var strs = readText("task_config");
		var taskManager = GameTaskDictManager.Instance();
		var taskSystem = taskManager.getTaskDictSystemOfDay();
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			var item = new GameTaskDictItem();
			item.task_id = int.Parse(record[0]);
			item.task_name = record[1];
			item.task_type = TaskType.TT_DAY;
			item.task_sub_type = (TaskSubType)int.Parse(record[2]);
			item.setReward(record[3]);
			item.active_reward = int.Parse(record[4]);
			item.progressMaxValue = int.Parse(record[5]);
			item.taskRewardShowTxt = record[6].Trim();
			taskSystem.putData(item);
		}
	}
	public void ReadActive()
	{
		string[] strs = readText("active_config");
		var taskManager = GameTaskDictManager.Instance();
		var taskSystem = taskManager.getTaskDictSystemOfActive();
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			var item = new GameTaskDictItem();
			item.task_id = 1000 + i;
			item.task_name = "活跃度" + i;
			item.task_type = TaskType.TT_ACTIVE;
			item.task_sub_type = TaskSubType.TST_NULL;
			item.setReward("2:" + record[1]);
			item.active_reward = 0;
			item.progressMaxValue = int.Parse(record[0]);
			taskSystem.putData(item);
		}
	}
	/// <summary>
	/// Consecutive rows with the same reward text in column 1 merge into one item that spans their
	/// ranks. For example, ranks 4, 5 and 6 with equal rewards give one item with startRank 4 and
	/// endRank 6. A different reward starts a new item even if that reward appeared earlier, so the
	/// ranges follow row order.
	/// </summary>
	public void ReadMatckReward()
	{
		string[] strs = readText("config_match_reward");
		MatchRewardItem matchItem = null;
		string rewardStr = null;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			// rewardStr is null on the first row and Split never yields null, so the first row
			// always creates an item and the else branch always has a matchItem to extend.
			if (rewardStr != record[1])
			{
				matchItem = new MatchRewardItem();
				matchItem.startRank = int.Parse(record[0]);
				matchItem.setReward(record[1]);
				matchItem.endRank = int.Parse(record[0]);
				MatchRewardSystem.Instance.putData(matchItem);
			}
			else
			{
				matchItem.endRank = int.Parse(record[0]);
			}
			rewardStr = record[1];
		}
	}
	/// <summary>
	/// Groups wheel entries by turn_type (column 5). The first row of a type creates and registers
	/// its TurnDictSystem, and later rows of that type join it. Column 4 is not read.
	/// </summary>
	public void ReadTurnDictItem()
	{
		string[] strs = readText("config_zhuanpan");
		TurnDictItem turnItem = null;
		TurnDictSystem turnSystem = null;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Split('\t');
			turnItem = new TurnDictItem();
			turnItem.id = int.Parse(record[0]);
			turnItem.prop_id = int.Parse(record[1]);
			turnItem.reward_num = record[2];
			turnItem.desc = record[3];
			turnItem.turn_type = int.Parse(record[5]);
			// TryParse leaves showIndex at 0 when column 6 is not a number, instead of throwing.
			int.TryParse(record[6], out turnItem.showIndex);
			turnItem.iconPath = record[7].Trim();
			turnSystem = TurnDictManager.Instance.getItemOfKey(turnItem.turn_type);
			if (turnSystem == null)
			{
				turnSystem = new TurnDictSystem(turnItem.turn_type);
				TurnDictManager.Instance.putData(turnSystem);
			}
			turnSystem.putData(turnItem);

		}
	}
	/// <summary>
	/// Reads only the bundled table and stores one sound entry per row in GzSoundResManager.
	/// loadOfBase is called only after every row is stored.
	/// </summary>
	public void ReadAudio()
	{
		var strs = readText("tb_z_client_audio_path",true);
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			string[] record = strs[i].Trim().Split('\t');
			GzSoundResItem item = new GzSoundResItem();
			item.id = int.Parse(record[0]);
			item.sound_key = int.Parse(record[1]);
			item.name = record[2];
			item.type = (SoundType)int.Parse(record[3]);
			item.path = record[4];
			Singleton<GzSoundResManager>.Instance.putData(item);
		}
		Singleton<GzSoundResManager>.Instance.loadOfBase();
	}
	/// <summary>
	/// Columns 5 and 6 are skipped. Items are grouped into one CashDictSystem per pickType, which
	/// is created on first use.
	/// </summary>
	public void ReadCash()
	{
		string[] strs = readText("config_cash");
		CashDictItem cashItem;
		CashDictSystem cashSystem;
		CashDictManager cashManager = CashDictManager.Instance;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Trim().Split('\t');
			cashItem = new CashDictItem();
			cashItem.id = int.Parse(record[0]);
			cashItem.RMB = int.Parse(record[1]);
			cashItem.cost = int.Parse(record[2]);
			cashItem.firstType = (PickFirst)int.Parse(record[3]);
			cashItem.showName = record[4];
			cashItem.pickType = (PickType)int.Parse(record[7]);
			// Columns 8 to 10 are optional, and a missing one becomes an empty string before check
			// runs. A 9-column row, for example, sets str_conditon and leaves both show texts
			// empty.
			if (record.Length > 8)
				cashItem.condition.str_conditon = record[8];
			else
				cashItem.condition.str_conditon = "";
			if (record.Length > 9)
				cashItem.condition.show_txt1 = record[9];
			else
				cashItem.condition.show_txt1 = "";
			if (record.Length > 10)
				cashItem.condition.show_txt2 = record[10];
			else
				cashItem.condition.show_txt2 = "";
			cashItem.condition.check();
			cashSystem = cashManager.getItemOfKey((int)cashItem.pickType);
			if (cashSystem == null)
			{
				cashSystem = new CashDictSystem(cashItem.pickType);
				cashManager.putData(cashSystem);
			}
			cashSystem.putData(cashItem);
		}
	}
	public void ReadWinPhoneSign()
	{
		string[] strs = readText("config_phone_activity_sign");
		WinPhoneSignDicItem item;
		WinPhoneSignDicSystem system = WinPhoneSignDicSystem.Instance;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Trim().Split('\t');
			item = new WinPhoneSignDicItem();
			item.sign_count = int.Parse(record[0]);
			item.reward_type = int.Parse(record[1]);
			item.reward_num = int.Parse(record[2]);
			system.putData(item);
		}
	}
	public void ReadWinPhoneTurntable()
	{
		string[] strs = readText("config_phone_activity_turntable");
		WinPhoneTurntableDicItem item;
		WinPhoneTurntableDicSystem system = WinPhoneTurntableDicSystem.Instance;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Trim().Split('\t');
			item = new WinPhoneTurntableDicItem();
			item.id = int.Parse(record[0]);
			item.reward_type = int.Parse(record[1]);
			item.reward_num = int.Parse(record[2]);
			item.desc = record[3];
			system.putData(item);
		}
	}
	public void ReadRedPacketGetType()
	{
		string[] strs = readText("config_redpacket_get_type");
		PickUpLogTypeDicItem item;
		PickUpLogTypeDicSystem system = PickUpLogTypeDicSystem.Instance;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Trim().Split('\t');
			item = new PickUpLogTypeDicItem();
			item.get_type = int.Parse(record[0]);
			item.desc = record[1];
			system.putData(item);
		}
	}
	/// <summary>
	/// Column 0 is not read. Column 1 is the announce type and column 2 its text.
	/// </summary>
	public void ReadAnnounce()
	{
		string[] strs = readText("config_announce_type");
		AnnounceDictItem item;
		AnnounceDictSystem system = AnnounceDictSystem.Instance;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			var record = strs[i].Trim().Split('\t');
			item = new AnnounceDictItem();
			item.announce_type = int.Parse(record[1]);
			item.desc = record[2];
			system.putData(item);
		}
	}
	/// <summary>
	/// Builds a cumulative weight table. Each item's start and end are the running sum before and
	/// after its weight is added, and allWeight is the final total. Weights 10, 30 and 60 give
	/// 0–10, 10–40 and 40–100, with allWeight 100. index is the line number, so it keeps gaps where
	/// empty lines were skipped.
	/// </summary>
	public void ReadLuckyBox()
	{
		string[] strs = readText("box_config");
		LuckyBoxItem item;
		LuckyBoxSystem system = LuckyBoxSystem.Instance;
		string[] record;
		int weight = 0;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			record = strs[i].Trim().Split('\t');
			item = new LuckyBoxItem();
			item.index = i;
			item.id = int.Parse(record[0]);
			item.value = int.Parse(record[1]);
			item.weight = int.Parse(record[2]);
			item.start = weight;
			weight += item.weight;
			item.end = weight;
			item.title = record[3];
			item.iconType = int.Parse(record[4]);
			system.putData(item);
		}
		LuckyBoxSystem.Instance.allWeight = weight;
	}
	/// <summary>
	/// Every row overwrites the same five HotDownConfig fields, so the last non-empty row wins.
	/// </summary>
	public void ReadHotDownConfig()
	{
		string[] strs = readText("bonus_config");
		string[] record;
		for (int i = 1; i < strs.Length; i++)
		{
			if (strs[i] == "" || strs[i].Length == 0)
				continue;
			record = strs[i].Trim().Split('\t');
			Singleton<HotDownConfig>.Instance.oneDayActivityValue = int.Parse(record[0]);
			Singleton<HotDownConfig>.Instance.normal_num = int.Parse(record[1]);
			Singleton<HotDownConfig>.Instance.middle_num = int.Parse(record[2]);
			Singleton<HotDownConfig>.Instance.hight_num = int.Parse(record[3]);
			Singleton<HotDownConfig>.Instance.super_num = int.Parse(record[4]);
		}
	}
}
