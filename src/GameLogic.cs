/*
 * Central game rules reached through the GameLogic singleton: merge side effects, egg and chest
 * placement on the column board, research upgrades paid in diamonds, reward granting, level-up
 * handling and returning to login. Most methods read and write shared singletons such as
 * GameTempData, GameCountData, CurrencySystem and ColumnManager, and announce changes through
 * numbered GzEventManager events. Several board changes end by uploading column data, either
 * directly or through event 60001 in gzEventListener, which only fires after initEvent has
 * registered it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameLogic : Singleton<GameLogic>, GzEventInterface
{
    /// <summary>
    /// Merges of an animal ID within this many levels of the stage cap (at most 37) never roll for
    /// lucky or keep-original effects; with a cap of 20, IDs above 17 are excluded.
    /// </summary>
    public static int COMBO_LOGIC_LV_DIFF = 3;

    /// <summary>
    /// Must run before events 60001 and 54100 can reach gzEventListener; both are registered on
    /// this object's own eventSystem.
    /// </summary>
    public void initEvent()
    {
        this.eventSystem.addEvent(60001, this);
        this.eventSystem.addEvent(54100, this);
    }

    public static void UpdateProtocolOfAnimalColumnData()
    {
        SendProtocolLogic.SendProtocol_SetAnimalColumnData();
    }

    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        // 54100 is registered but has no action; 60001 uploads the board.
        if (key != 54100)
        {
            if (key == 60001)
            {
                SendProtocolLogic.SendProtocol_SetAnimalColumnData();
            }
        }
    }

    public void gameLogicOfChangeTask(TaskSubType subType)
    {
        SendProtocolLogic.SendProtocol_TaskSet(subType);
    }

    /// <summary>
    /// Levels above 38 are ignored entirely. The new max is stored first, then the unlock, the
    /// selection check and the best-offer rebuild run, then event 23000, tracking, the new-level
    /// view and the chest check.
    /// </summary>
    public void newLvLogic(int oldLv, int newLv, int newAnimalID)
    {
        if (newLv > 38)
        {
            return;
        }
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.addColor("GameLogic产生升一个新等级事件" + newLv + " 当前的模式是 " + StageTempSystem.Instance().getCurStageModeType().ToString());
        Singleton<GameTempData>.Instance.getCurStageTempItem().cur_stage_max_lv = newLv;
        stringBuffer.append("设置新等级解锁");
        // Unlocks the animal whose ID equals the old level, not the new one.
        AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAnimalOfID(oldLv).setUnlock();
        Singleton<GameTempData>.Instance.getCurStageTempItem().checkCurSelectBuyAnimalIDOfMaxLv();
        Singleton<GameTempData>.Instance.bestShopBuyData.createDataOfCurStageAni();
        GzEventManager.Instance().triggerEvent(23000, null);
        GzTK.EventOfUserUpLv();
        StageTempSystem.Instance().isDefaultStage();
        ViewColumnSystem.Instance().showNewLv(newAnimalID);
        if (StageTempSystem.Instance().isDefaultStage())
        {
            // Only the default stage reports the level to this tracker.
            ABS_SYRODOR_TK.SetLv(newLv);
        }
        Singleton<ColumnBoxLogic>.Instance.checkRunLogic();
    }

    public void getNewAnimal(ColumnPositionItem columnPosition)
    {
    }

    public void GetRewardOfTask(RewardItem ri, int getType, GzEventParam param, bool goldDouble = false)
    {
    }

    /// <summary>
    /// A null param rechecks every research value; otherwise its int is treated as the one buff
    /// type to recheck.
    /// </summary>
    public void logic_changeResearchValue(GzEventParam param)
    {
        if (param == null)
        {
            Singleton<BattleResearchVarData>.Instance.checkValue();
        }
        else
        {
            int paramOfInt = param.getParamOfInt();
            Singleton<BattleResearchVarData>.Instance.checkValueOfBuffType(paramOfInt);
        }
    }

    /// <summary>
    /// Returns true only when the level cap allows a rise and the next level's diamond price is
    /// affordable; diamonds are deducted before the level goes up. A capped buff returns false with
    /// no tip, while a diamond shortfall fires 80002 and shows a tip.
    /// </summary>
    public bool upResearch(BuffType buffType)
    {
        bool result = false;
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("准备升级研究所" + buffType.ToString());
        int lv = Singleton<BattleResearchVarData>.Instance.getLv(buffType);
        stringBuffer.append("当前等级是" + lv);
        if (Singleton<BattleResearchVarData>.Instance.canUpLv(buffType))
        {
            stringBuffer.append("等级上满足升级条件");
            BattleResearchDictItem nextDictItem = Singleton<BattleResearchVarData>.Instance.getNextDictItem(buffType);
            if (CurrencySystem.Instance().hasDiamond(nextDictItem.diamondValue))
            {
                stringBuffer.append("钻石够用 ,进行扣除");
                CurrencySystem.Instance().subDiamondCurrency(nextDictItem.diamondValue);
                Singleton<BattleResearchVarData>.Instance.upLv(buffType);
                GzEventManager.Instance().triggerEvent(21006, null);
                stringBuffer.append("发送升级研究所协议");
                stringBuffer.append("升级后属性为" + Singleton<BattleResearchVarData>.Instance.getBuffVarMessage());
                result = true;
            }
            else
            {
                stringBuffer.append("钻石不够");
                GzEventManager.Instance().triggerEvent(80002, null);
                UI_Tips.ShowTips(Singleton<GameWord>.Instance.DIAMOND_NO_ENOUGH);
            }
        }
        return result;
    }

    public void checkGameConfig()
    {
        // Copies the configured autosave interval into the static used by the column view.
        ViewColumnSystem.MAX_UPDATE_COIN_TIME = GameConfig.GetAutoSaveToServerTime();
    }

    /// <summary>
    /// Runs after a merge. For animal IDs from 6 up to the cap minus COMBO_LOGIC_LV_DIFF it first
    /// rolls a lucky merge, then, only if that missed, keep-original; each has its own limit of 6
    /// checked in GameCountData. Test flags can force either outcome. With no special outcome there
    /// is a 70 in 100 roll to place an egg on the clicked slot, which also applies to ineligible
    /// IDs. The guide step runs in every case (the merge task is counted once, in upLvLogic).
    /// </summary>
    public static void ComboDefaultOfBuffLogic(ViewColumnPosition viewTarget, ViewColumnPosition viewClick)
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("合成 效果 : ");
        int animalID = viewTarget.getAnimalID();
        bool isSpecialCombo = false;
        int specialCombo = 0;
        if (animalID > Singleton<GameTempData>.Instance.getCurStageMaxLvOf37() - GameLogic.COMBO_LOGIC_LV_DIFF)
        {
            isSpecialCombo = false;
            stringBuffer.append("等级 大于 最高等级-" + GameLogic.COMBO_LOGIC_LV_DIFF + ", 不触发逻辑" + Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL) + " : " + animalID);
        }
        else if (animalID <= 5)
        {
            stringBuffer.append("等级 小于 最低等级 5 , 不触发逻辑" + animalID);
        }
        else
        {
            // Research values are out of 10000 and each gets a base of 500, so a research value of
            // 300 gives 800/10000, an 8% chance.
            int luckyComboRate = Singleton<BattleResearchVarData>.Instance.getCurLvPropertyValue(BuffType.BT_LUCK_COMBO);
            int saveOldRate = Singleton<BattleResearchVarData>.Instance.getCurLvPropertyValue(BuffType.BT_RETAIN_ROLE);
            luckyComboRate += 500;
            saveOldRate += 500;
            stringBuffer.append("幸运合成" + luckyComboRate);
            stringBuffer.append("保留原来" + saveOldRate);
            if (luckyComboRate > 0)
            {
                if (Singleton<GameCountData>.Instance.isMax(CountType.CT_DOUBLE_LV, 6))
                {
                    stringBuffer.append("超过双倍合成的次数");
                }
                else
                {
                    stringBuffer.append("可以参与幸运合成");
                    if (GzUnityTools.isRandomBool(luckyComboRate, 10000, true))
                    {
                        isSpecialCombo = true;
                        specialCombo = 0;
                        stringBuffer.append("满足随机条件");
                    }
                }
            }
            if (!isSpecialCombo && saveOldRate > 0)
            {
                if (Singleton<GameCountData>.Instance.isMax(CountType.CT_SAVE_OLD, 6))
                {
                    stringBuffer.append("超过最大保存旧的次数");
                }
                else
                {
                    stringBuffer.append("可以参数保留原来");
                    if (GzUnityTools.isRandomBool(saveOldRate, 10000, true))
                    {
                        isSpecialCombo = true;
                        specialCombo = 1;
                        stringBuffer.append("满足随机条件");
                    }
                }
            }
        }
        if (GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV)
        {
            isSpecialCombo = true;
            specialCombo = 0;
        }
        else if (GzTest.TEST_FORCE_COMBO_SAVE_OLD)
        {
            isSpecialCombo = true;
            specialCombo = 1;
        }
        if (isSpecialCombo)
        {
            stringBuffer.append("准备执行合成特殊逻辑");
            // specialCombo 0 (lucky merge) sends only the target with 32300; specialCombo 1
            // (keep-original) sends the target and then the clicked slot with 32301.
            if (specialCombo == 0)
            {
                GzEventManager.Instance().triggerEvent(32300, GzEventParam.GetParam(viewTarget, null));
            }
            else
            {
                List<ViewColumnPosition> list = new List<ViewColumnPosition>();
                list.Add(viewTarget);
                list.Add(viewClick);
                GzEventManager.Instance().triggerEvent(32301, GzEventParam.GetParam(list, null));
            }
        }
        else if (GzUnityTools.isRandomBool(70, 100, false) || GzTest.TEST_FORCE_COMBO_CREATE_EGG)
        {
            // The egg goes on the clicked slot's index, not the first empty slot.
            GzEventParam gzEventParam = GzEventParam.GetParam(viewClick.position_index, null);
            Singleton<GameLogic>.Instance.addEggLogic(gzEventParam, false);
        }
        if (GuideLogic.IsGuide())
        {
            GuideLogic.NextGuide();
        }
    }

    public static void ComboDoubleLv(ViewColumnPosition item)
    {
        item.prepareComboEffect();
        item.cpi.upLvLogic(true, -1);
        GameLogic.UpdateProtocolOfAnimalColumnData();
    }

    public static void ComboSaveOld(ViewColumnPosition item, int animalID)
    {
        // Writes the given animal ID back into the slot and fires 21000, the same event a purchase
        // fires.
        item.cpi.setAnimalID(animalID);
        GzEventManager.Instance().triggerEvent(21000, null);
        GameLogic.UpdateProtocolOfAnimalColumnData();
    }

    /// <summary>
    /// Places one chest (column type 2) on the first empty slot of the default stage. forceCreate
    /// skips the config limit, but match mode and a full board still block it. The debug tip shows
    /// the count before it is incremented, and the board is uploaded afterwards.
    /// </summary>
    public void addBoxLogic(bool forceCreate = false)
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("添加一个宝箱的逻辑");
        stringBuffer.append("当前生成次数" + Singleton<GameCountData>.Instance.getCount(CountType.CT_BOX_COUNT, 0));
        if (!Singleton<GameCountData>.Instance.isMax(CountType.CT_BOX_COUNT, GameConfig.GetMaxCreateBoxCount()) || forceCreate)
        {
            if (StageTempSystem.Instance().isDefaultStage())
            {
                stringBuffer.append("当前是普通模式");
                ColumnSystem columnSystem = ColumnManager.Instance().getCurColumnSystem();
                int index = -1;
                index = columnSystem.getEmptyPositioinIndex();
                stringBuffer.append("空位置" + index + "生成蛋");
                ColumnPositionItem columnItemOfKey = columnSystem.getColumnItemOfKey(index);
                // Without an item nothing is marked or counted.
                if (columnItemOfKey != null)
                {
                    ViewColumnPosition viewColumnItemOfPosition = ViewColumnSystem.Instance().getViewColumnItemOfPosition(columnItemOfKey.getPositionIndex());
                    stringBuffer.append("有能生成的位置");
                    columnItemOfKey.setColumnType(2);
                    UI_Tips.ShowDebugOfClient("显示宝箱" + Singleton<GameCountData>.Instance.getCount(CountType.CT_BOX_COUNT, 0) + " / " + GameConfig.GetMaxCreateBoxCount());
                    Singleton<GameCountData>.Instance.addCount(CountType.CT_BOX_COUNT);
                    viewColumnItemOfPosition.refresh(null);
                    viewColumnItemOfPosition.showBoxNode();
                    GameLogic.UpdateProtocolOfAnimalColumnData();
                }
                else
                {
                    stringBuffer.append("没有可生成的位置");
                }
            }
            else
            {
                stringBuffer.append("当前比赛模式,不支持");
            }
        }
        else
        {
            stringBuffer.append("生成次数达最大值,不可生成");
            UI_Tips.ShowDebugTips("蛋的生成次数已上限");
        }
    }

    /// <summary>
    /// Places an egg (column type 1). Unless forced, it needs fewer than 5 eggs made so far and a
    /// stage max level of at least 13; match mode and an egg already on the board always block it.
    /// The slot comes from param's int, else the first empty slot.
    /// </summary>
    public void addEggLogic(GzEventParam param, bool forceCreate = false)
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("添加一个蛋的逻辑");
        stringBuffer.append("当前生成次数" + Singleton<GameCountData>.Instance.getCount(CountType.CT_EGG_COUNT, 0));
        if (!Singleton<GameCountData>.Instance.isMax(CountType.CT_EGG_COUNT, 5) || forceCreate)
        {
            // When this fails without forceCreate the method returns silently, with no tip.
            if (Singleton<GameTempData>.Instance.getCurStageMaxLv(StageModeType.SMT_NULL) >= 13 || forceCreate)
            {
                if (StageTempSystem.Instance().isDefaultStage())
                {
                    stringBuffer.append("当前是普通模式");
                    ColumnSystem columnSystem = ColumnManager.Instance().getCurColumnSystem();
                    if (columnSystem.notEgg())
                    {
                        int num = -1;
                        if (param != null)
                        {
                            num = param.getParamOfInt();
                            stringBuffer.append("指定位置" + num + "生成蛋");
                        }
                        else
                        {
                            num = columnSystem.getEmptyPositioinIndex();
                            stringBuffer.append("空位置" + num + "生成蛋");
                        }
                        ColumnPositionItem columnItemOfKey = columnSystem.getColumnItemOfKey(num);
                        if (columnItemOfKey != null)
                        {
                            ViewColumnPosition viewColumnItemOfPosition = ViewColumnSystem.Instance().getViewColumnItemOfPosition(columnItemOfKey.getPositionIndex());
                            stringBuffer.append("有能生成的位置");
                            columnItemOfKey.setColumnType(1);
                            UI_Tips.ShowDebugOfClient("显示蛋" + Singleton<GameCountData>.Instance.getCount(CountType.CT_EGG_COUNT, 0) + " / " + 5);
                            // Counted only after a slot was found, so blocked attempts do not use
                            // up the limit of 5.
                            Singleton<GameCountData>.Instance.addCount(CountType.CT_EGG_COUNT);
                            viewColumnItemOfPosition.refresh(null);
                            viewColumnItemOfPosition.eggEffectAni.playShowEgg();
                        }
                        else
                        {
                            stringBuffer.append("没有可生成的位置");
                        }
                    }
                    else
                    {
                        stringBuffer.append("已经有蛋了");
                    }
                }
                else
                {
                    stringBuffer.append("当前比赛模式,不支持");
                }
            }
        }
        else
        {
            stringBuffer.append("生成次数达最大值,不可生成");
            UI_Tips.ShowDebugTips("蛋的生成次数已上限");
        }
    }

    /// <summary>
    /// Applies each reward in list order, sharing one message buffer.
    /// </summary>
    public static void GetReward(List<RewardItem> lst)
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("获得奖励物品" + lst.Count + "个");
        for (int i = 0; i < lst.Count; i++)
        {
            RewardItem rewardItem = lst[i];
            stringBuffer.append("第" + i + "个类型是" + rewardItem.rewardType.ToString());
            GameLogic.GetRewardLogic(rewardItem, stringBuffer);
        }
    }

    public static void GetReward(RewardItem ri)
    {
        StringBuffer stringBuffer = new StringBuffer();
        stringBuffer.append("获得奖励");
        GameLogic.GetRewardLogic(ri, stringBuffer);
    }

    /// <summary>
    /// Currency rewards add the checked amount through CurrencySystem; animal rewards always go to
    /// the default stage's board, whatever mode is active; turntable multiples and any other type
    /// change nothing here.
    /// </summary>
    private static void GetRewardLogic(RewardItem ri, StringBuffer sb = null)
    {
        if (sb == null)
        {
            sb = new StringBuffer();
        }
        RewardType rewardType = ri.rewardType;
        if (rewardType != RewardType.RT_CURRENCY)
        {
            if (rewardType == RewardType.RT_ANIMAL)
            {
                sb.append("奖励的是动物");
                ColumnManager.Instance().getDefaultStageColumnSystem().addAnimalOfID(ri.getRewardOfAnimal().ani_id);
            }
            else if (rewardType == RewardType.RT_TURNTABLE_MULTIPLE)
            {
                sb.append("奖励的是转盘");
            }
        }
        else
        {
            sb.append("具体为" + ri.currencyType.ToString() + "类型 " + ri.checkRewardOfGameCurrency() + "个");
            CurrencySystem.Instance().addValueOfIgnoreCurrencyType(ri.currencyType, ri.checkRewardOfGameCurrency(), true);
        }
    }

    public void setADCount(List<Protocol_Data_GetADCount> data)
    {
        // Null or empty data clears all counts. Otherwise allADCount is overwritten by every
        // record, so the last one wins, and scoreADCount comes only from records of type 6.
        if (data == null || data.Count == 0)
        {
            Singleton<GameADCount>.Instance.clearData();
        }
        else
        {
            for (int i = 0; i < data.Count; i++)
            {
                Protocol_Data_GetADCount protocol_Data_GetADCount = data[i];
                Singleton<GameADCount>.Instance.allADCount = protocol_Data_GetADCount.adCount;
                int num = protocol_Data_GetADCount.type;
                if (num == 6)
                {
                    Singleton<GameADCount>.Instance.scoreADCount = protocol_Data_GetADCount.typeCount;
                }
            }
        }
    }

    public void triggerTaskLogic(TaskSubType taskSubType)
    {
        GameTaskVarManager.Instance().getTaskDaySystem().addProgressOfDayTask(taskSubType);
    }

    /// <summary>
    /// Ends the session: checks chests and resets to default stage mode before firing 45000 and
    /// sending login, then clears login data, the head texture, UI, statistics, tasks, quick data,
    /// loading state and the announcement panel.
    /// </summary>
    public static void BackLogin()
    {
        Singleton<ColumnBoxLogic>.Instance.checkRunLogic();
        StageTempSystem.Instance().setStageModeType(StageModeType.SMT_DEFAULT);
        GzEventManager.Instance().triggerEvent(45000, null);
        HZ_Logic.sendLogin(false);
        Singleton<GameServerData>.Instance.gsLoginData.clearLogin();
        Singleton<GameTempData>.Instance.headTexture = null;
        Singleton<UI_Rect>.Instance.hide();
        SingletonMono<GameSta>.Instance.init();
        UIManager.Instance.backUIToLogin();
        SingletonMono<ViewBattleManager>.Instance.initOther();
        ViewColumnSystem.Instance().clearEgg();
        GameTaskVarManager.Instance().clearData();
        Singleton<QuickVarData>.Instance.clearData();
        SingletonMono<MainProcess>.Instance.loadingLogic.clearData();
        UIManager.Instance.uiAnnoounce.closeUI();
    }

    public static void CheckTestUserID()
    {
        // For test user IDs only: shows the debug UI node, turns Unity logging on, sets
        // Reporter.donot_destroy and spawns the reporter prefab.
        if (SYRODOR_Drive.IsTestUserID())
        {
            GzNodeOfUGUI.instance.gameObject.SetActive(true);
            Debug.unityLogger.logEnabled = true;
            Reporter.donot_destroy = true;
            UnityEngine.Object.Instantiate<GameObject>(GzNodeOfUGUIInstantiate.Instance().reportRes);
        }
    }

    public static void savePrivacy()
    {
    }

    public static bool hasPrivacy()
    {
        return false;
    }

    /// <summary>
    /// This singleton's own event dispatcher; initEvent registers on it.
    /// </summary>
    public GzEventSystem eventSystem = new GzEventSystem();
}
