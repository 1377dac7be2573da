/*
 * Runs a debug panel of six buttons whose labels and actions depend on which tool type is
 * selected. setGzNode must run first. It takes the six button objects from the shared GzNodeOfUGUI
 * and fills funList, which the index-based label calls read. funLogic handles a press by running
 * subRefreshAllBtnLogic twice: first with the pressed button index, to carry out that tool's
 * action, then with -1, so the tool rewrites the labels to show the new state. Each tool method
 * switches on funIndex: -1 sets labels, and 0 to 5 act on game singletons, GzTest and GzDebug
 * flags, or outgoing protocols.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class GzNodeOfUGUIInstantiate : GzNodeOfUGUIInterface, GzEventInterface
{
    /// <summary>
    /// Prefab that initError copies into the scene each time its report button is pressed.
    /// </summary>
    public GameObject reportRes;

    /// <summary>
    /// Set by the constructor, so it refers to whichever instance was constructed last.
    /// </summary>
    static private GzNodeOfUGUIInstantiate instance;

    /// <summary>
    /// Returns the stored static instance, which is null until a constructor has run.
    /// </summary>
    static public GzNodeOfUGUIInstantiate Instance()
    {
        return instance;
    }
    /// <summary>
    /// Filled by the read action of initLoadImg and read by its texture-conversion action, so the
    /// read must happen before the conversion.
    /// </summary>
    public byte[] bytedata;

    /// <summary>
    /// Shared panel node supplied by setGzNode; every label call is forwarded to it.
    /// </summary>
    GzNodeOfUGUI gzNode;
    /// <summary>
    /// The six button objects are copied from gzNode in setGzNode and are also held in funList, in
    /// order, at indices 0 to 5.
    /// </summary>
    public GameObject fun1;
    public GameObject fun2;
    public GameObject fun3;
    public GameObject fun4;
    public GameObject fun5;
    public GameObject fun6;

    /// <summary>
    /// Tool-type identifiers passed to subRefreshAllBtnLogic as functionTypeIndex. Each value is
    /// also the index of that tool's display name in funNames.
    /// </summary>
    public const int FT_ERROR = 0;
    public const int FT_LOAD_IMG = 1;
    public const int FT_IOS_LOGIC = 2;
    public const int FT_PROTOCOL = 3;
    public const int FT_OPEN_INSTALL = 4;
    public const int FT_CURRENCY = 5;
    public const int FT_STAGE = 6;
    public const int FT_SHOP = 7;
    public const int FT_TASK = 8;
    public const int FT_USER = 9;
    public const int FT_DEBUG = 10;
    public const int FT_DEBUG_COMBO_FUNCTION = 11;
    public const int FT_ATTACK = 12;
    public const int FT_ATTACK_DEBUG = 13;
    public const int FT_ATTACK_HIT_ANI_TIME = 14;
    public const int FT_RESEARCH = 15;
    public const int FT_DEBUG_ANI_TIME = 16;
    public const int FT_DEBUG_BATTLE = 17;
    public const int FT_DEBUG_COUNT_DATA = 18;
    public const int FT_DEBUG_TURN = 19;
    public const int FT_DEBUG_ANI = 20;
    public const int FT_AD = 21;
    public const int FT_TOP_LIU_HAI = 22;
    public const int FT_SHOP_SHOW_TYPE = 23;
    public const int FT_EGG = 24;
    public const int FT_MATCH = 25;
    public const int FT_ATTACK_AUDIO = 26;
    public const int FT_OPEN_RED = 27;
    public const int FT_SIGN = 28;
    public const int FT_BOSS = 29;
    public const int FT_TOPON = 30;
    public const int FT_GUIDE = 31;
    public const int FT_TEST_ACTIVITY = 32;
    public const int FT_CHANGE_USER = 33;
    public const int FT_BATTLE = 34;
    public const int FT_MAP_MOVE = 35;
    public const int FT_OFF_LINE = 36;
    public const int FT_ANDROID = 37;
    public const int FT_AD2 = 38;
    public const int FT_IOS_ONLY_IDFA = 39;
    public const int FT_DEVICE = 40;
    public const int FT_SHARE_RED = 41;
    public const int FT_PROTOCOL_RESEND = 42;
    public const int FT_BANGDING_WX = 43;
    public const int FT_LUCKY_BOX = 44;
    public const int FT_ANNOUNCE = 45;
    public const int FT_AD_DEBUG = 46;
    public const int FT_AD_DEBUG_2 = 47;
    public const int FT_PICKUP = 48;
    public const int FT_PICKUP_CONDITION = 49;
    public const int FT_TEST_PICKUP_PROTOCOL = 50;
    public const int FT_SHARE_TURN_TEST = 51;
    public const int FT_PUBLIC_DIALOG = 52;
    public const int FT_BOX = 53;

    /// <summary>
    /// Event helper owned by this panel; OnDestroy calls its onDestroy when the component goes
    /// away.
    /// </summary>
    GzEventSystem eventSystem = new GzEventSystem();

    /// <summary>
    /// Buttons in slot order, so an index given to setButtonLbl(int, string) picks the matching fun
    /// object. It is empty until setGzNode runs, and each call to setGzNode appends six more
    /// entries.
    /// </summary>
    public List<GameObject> funList = new List<GameObject>();
    /// <summary>
    /// Display names handed to gzNode by initFunName. Entry i names the tool whose FT_ constant
    /// equals i, as the trailing comments show, so a new tool needs both a constant and a name at
    /// the same position.
    /// </summary>
    string[] funNames = new string[]
    {
        "信息",//FT_ERROR
        "读图片",//FT_LOAD_IMG
        "IOS互通",//FT_IOS_LOGIC
        "协议",//FT_PROTOCOL
        "open_install",//FT_OPEN_INSTALL
        "货币",
        "关卡",
        "商城",
        "任务",
        "用户",//FT_USER
        "DEBUG",
        "合成调试",//FT_DEBUG_COMBO_FUNCTION
        "攻击",//FT_ATTACK
        "攻击参数",//FT_ATTACK_DEBUG
        "受击动画",//FT_ATTACK_HIT_ANI_TIME
        "研究所",//FT_RESEARCH
        "动作时间",//FT_DEBUG_ANI_TIME
        "无敌",//FT_DEBUG_BATTLE
        "计数器",//FT_DEBUG_COUNT_DATA
        "转盘",//FT_DEBUG_TURN
        "动物",//FT_DEBUG_ANI
        "广告",//FT_AD
        "刘海",//FT_TOP_LIU_HAI
        "商城显示",//FT_SHOP_SHOW_TYPE
        "蛋",//FT_EGG
        "比赛",//FT_MATCH
        "战斗音",//FT_ATTACK_AUDIO
        "红包",//FT_OPEN_RED
        "签到",//FT_SIGN
        "BOSS",//FT_BOSS
        "TOPON",//FT_TOPON
        "引导",//FT_GUIDE
        "活跃度",//FT_TEST_ACTIVITY
        "切换角色",//FT_CHANGE_USER
        "战斗",//P.P.FT_BATTLE
        "地图",//FT_MAP_MOVE
        "离线",//FT_OFF_LINE
        "安卓",//P.P.FT_ANDROID
        "广告2",//P.P.FT_AD2
        "IDFA",//FT_IOS_ONLY_IDFA,
        "设备",//P.P.FT_DEVICE,
        "分红",//P.P.FT_SHARE_RED,
        "协议重发",//P.P.FT_PROTOCOL_RESEND,
        "绑定",//P.P.FT_BANGDING_WX,
        "宝箱",//P.P.FT_LUCKY_BOX
        "公告",//P.P.FT_ANNOUNCE
        "广告DEBUG",//P.P.FT_AD_DEBUG
        "广告2",//P.P.FT_AD_DEBUG_2
        "提现",//P.P.FT_PICKUP
        "提现条件",//P.P.FT_PICKUP_CONDITION
        "提现流程",//P.P.FT_TEST_PICKUP_PROTOCOL
        "分红转盘",//P.P.FT_SHARE_TURN_TEST
        "弹窗",//P.P.FT_PUBLIC_DIALOG
        "宝箱",//P.P.FT_BOX
    };
    /// <summary>
    /// Currency that the currency tool adds to or clears. Button 0 of that tool cycles it from Coin
    /// through the enum up to Match and back.
    /// </summary>
    CurrencyType curCurrency = CurrencyType.Coin;
    /// <summary>
    /// Registers this object as the static instance at construction time.
    /// </summary>
    public GzNodeOfUGUIInstantiate()
    {
        instance = this;
    }
    /// <summary>
    /// Copies the six button references from the node and appends them to funList. This must run
    /// before any index-based label call or hideAll, because those read funList and the fun fields.
    /// </summary>
    public override void setGzNode(GzNodeOfUGUI _gzNode)
    {
        gzNode = _gzNode;
        fun1 = gzNode.fun1;
        fun2 = gzNode.fun2;
        fun3 = gzNode.fun3;
        fun4 = gzNode.fun4;
        fun5 = gzNode.fun5;
        fun6 = gzNode.fun6;
        funList.Add(fun1);
        funList.Add(fun2);
        funList.Add(fun3);
        funList.Add(fun4);
        funList.Add(fun5);
        funList.Add(fun6);
    }
    /// <summary>
    /// Passes the tool names to the node so it can build its tool selector.
    /// </summary>
    public override void initFunName()
    {
        gzNode.setFunName(funNames);
    }
    public override void setButtonLbl(GameObject go, string name)
    {
        gzNode.setButtonLbl(go, name);
    }
    /// <summary>
    /// Looks up the button by slot in funList. An index outside the filled range makes the List
    /// indexer throw.
    /// </summary>
    public void setButtonLbl(int index, string name)
    {
        gzNode.setButtonLbl(funList[index], name);
    }
    /// <summary>
    /// Deactivates every slot so that a tool starts from a blank panel before it sets its own
    /// labels.
    /// </summary>
    public void hideAll()
    {
        fun1.SetActive(false);
        fun2.SetActive(false);
        fun3.SetActive(false);
        fun4.SetActive(false);
        fun5.SetActive(false);
        fun6.SetActive(false);
    }
    /// <summary>
    /// Runs the action for the pressed slot, then a second pass with the default -1 so labels show
    /// state changed by the action. For example, pressing slot 3 in FT_STAGE first increments the
    /// forced stage id, and the label pass then prints the new id on slot 3.
    /// </summary>
    public override void funLogic(int functionTypeIndex, int funIndex)
    {
        subRefreshAllBtnLogic(functionTypeIndex, funIndex);
        subRefreshAllBtnLogic(functionTypeIndex);
    }
    /// <summary>
    /// Central dispatcher from tool type to tool method. funIndex -1 means "set labels" and 0 to 5
    /// means "the slot that was pressed". A type with no case, and FT_CHANGE_USER, leave the panel
    /// hidden and do nothing else.
    /// </summary>
    public override void subRefreshAllBtnLogic(int functionTypeIndex, int funIndex = -1)
    {
        //按钮开关逻辑时，去掉这个语句进行debug
        hideAll();
        switch (functionTypeIndex)
        {
            case FT_ERROR:
                initError(funIndex);
                break;
            case FT_LOAD_IMG:
                initLoadImg(funIndex);
                break;
            case FT_IOS_LOGIC:
                initIOSLogic(funIndex);
                break;
            case FT_PROTOCOL:
                initProtocol(funIndex);
                break;
            case FT_OPEN_INSTALL:
                initOpenInstall(funIndex);
                break;
            case FT_CURRENCY:
                initCurrency(funIndex);
                break;
            case FT_STAGE:
                initStage(funIndex);
                break;
            case FT_SHOP:
                initShop(funIndex);
                break;
            case FT_TASK:
                initTask(funIndex);
                break;
            case FT_USER:
                initUser(funIndex);
                break;
            case FT_DEBUG:
                initDebug(funIndex);
                break;
            case FT_DEBUG_COMBO_FUNCTION:
                initDebugComboFunction(funIndex);
                break;
            case FT_ATTACK:
                initAttackFunction(funIndex);
                break;
            case FT_ATTACK_DEBUG:
                initAttackDebug(funIndex);
                break;
            case FT_ATTACK_HIT_ANI_TIME:
                initHitAniTime(funIndex);
                break;
            case FT_RESEARCH:
                initResearch(funIndex);
                break;
            case FT_DEBUG_ANI_TIME:
                initDebugAniTime(funIndex);
                break;
            case FT_DEBUG_BATTLE:
                initDebugBattle(funIndex);
                break;
            case FT_DEBUG_COUNT_DATA:
                initDebugCountData(funIndex);
                break;
            case FT_DEBUG_TURN:
                initDebugTurn(funIndex);
                break;
            case FT_DEBUG_ANI:
                initDebugAni(funIndex);
                break;
            case FT_AD:
                initAD(funIndex);
                break;
            case FT_TOP_LIU_HAI:
                initTopLiuHai(funIndex);
                break;
            case FT_SHOP_SHOW_TYPE:
                initShopShowType(funIndex);
                break;
            case FT_EGG:
                initDebugEgg(funIndex);
                break;
            case FT_MATCH:
                initMatch(funIndex);
                break;
            case FT_ATTACK_AUDIO:
                initAttackAudio(funIndex);
                break;
            case FT_OPEN_RED:
                initOpenRed(funIndex);
                break;
            case FT_SIGN:
                initSign(funIndex);
                break;
            case FT_BOSS:
                initBoss(funIndex);
                break;
            case FT_TOPON:
                initTopon(funIndex);
                break;
            case FT_GUIDE:
                initGuide(funIndex);
                break;
            case FT_TEST_ACTIVITY:
                initActivity(funIndex);
                break;
            case FT_CHANGE_USER:
                break;
            case FT_BATTLE:
                initBattle(funIndex);
                break;
            case FT_MAP_MOVE:
                initMapMove(funIndex);
                break;
            case FT_OFF_LINE:
                initOffLine(funIndex);
                break;
            case FT_ANDROID:
                initAndroid(funIndex);
                break;
            case FT_AD2:
                initAD2Logic(funIndex);
                break;
            case FT_IOS_ONLY_IDFA:
                initIOSOnlyIDFA(funIndex);
                break;
            case FT_DEVICE:
                initDevice(funIndex);
                break;
            case FT_SHARE_RED:
                initShareRed(funIndex);
                break;
            case FT_PROTOCOL_RESEND:
                initProtocolReSend(funIndex);
                break;
            case FT_BANGDING_WX:
                initBangDingWX(funIndex);
                break;
            case FT_LUCKY_BOX:
                initLuckyBox(funIndex);
                break;
            case FT_ANNOUNCE:
                initAnnounce(funIndex);
                break;
            case FT_AD_DEBUG:
                initADDebug(funIndex);
                break;
            case FT_AD_DEBUG_2:
                initADDebug2(funIndex);
                break;
            case FT_PICKUP:
                initPickupLogic(funIndex);
                break;
            case FT_PICKUP_CONDITION:
                initPickupCondition(funIndex);
                break;
            case FT_TEST_PICKUP_PROTOCOL:
                initPickupProtocol(funIndex);
                break;
            case FT_SHARE_TURN_TEST:
                initShareTurnTest(funIndex);
                break;
            case FT_PUBLIC_DIALOG:
                initPublicDialog(funIndex);
                break;
            case FT_BOX:
                initBox(funIndex);
                break;
        }
    }

    /// <summary>
    /// Research-level tool. Both actions call reSetlv on the research data singleton, with 0 for
    /// one button and -1 for the other.
    /// </summary>
    public void initResearch(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "重置所有等级");
                    setButtonLbl(1, "升满所有等级");
                }
                break;
            case 0:
                {
                    Singleton<BattleResearchVarData>.Instance.reSetlv(0);
                }
                break;
            case 1:
                {
                    Singleton<BattleResearchVarData>.Instance.reSetlv(-1);
                }
                break;
        }
    }
    public void Start()
    {

    }

    /// <summary>
    /// Releases the event helper when Unity destroys this component.
    /// </summary>
    public void OnDestroy()
    {
        eventSystem.onDestroy();
    }
    /// <summary>
    /// Receives events from the event system; this listener body performs no action.
    /// </summary>
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        
    }

    public void initToutiaoInsertPage(int funIndex)
    {
        
    }

    /// <summary>
    /// QR-code tool. The two save actions set SaveFile.instance.pathType first, so the following
    /// saveFileLogic writes to the cache or the persistent location that was just chosen.
    /// </summary>
    public void initQRCode(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(fun1, "生成");
                    setButtonLbl(fun2, "合并");
                    setButtonLbl(fun3, "存cache");
                    setButtonLbl(fun4, "存per");
                }
                break;
            case 0:
                {
                     SingletonMono<CreateQRCode>.Instance.testCreateQRCodeLogic(null);
                }
                break;
            case 1:
                {
                     SingletonMono<MixImageAndQRCode>.Instance.runMixLogic();
                }
                break;
            case 2:
                {
                     // pathType has to be set before the save call, because the save runs right
                     // after it and works with this setting.
                     SaveFile.instance.pathType = SavePath.SP_CACHE;
                     SingletonMono<MixImageAndQRCode>.Instance.saveFileLogic();
                }
                break;
            case 3:
                {
                     SaveFile.instance.pathType = SavePath.SP_PERSISTENT;
                     SingletonMono<MixImageAndQRCode>.Instance.saveFileLogic();
                }
                break;
        }
    }

    /// <summary>
    /// Image-loading tool used in two steps: slot 0 reads the file bytes into bytedata, and slot 1
    /// converts those stored bytes.
    /// </summary>
    public void initLoadImg(int funIndex)
    {

        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "读取");
                    setButtonLbl(1, "转换texture2D");
                }
                break;
            case 0:
                {
                    // The path comes from MixImageAndQRCode, so this reads the file that tool
                    // works with.
                    string filePath = MixImageAndQRCode.getFilePath();
                    bytedata = SaveFile.ReadByteOfPath(filePath);
                }
                break;
            case 1:
                {
                    if (true)
                    {
                        // Converts the buffer with fixed dimensions of 1366 by 2048. If slot 0 has
                        // not been pressed yet, bytedata is still unset.
                        GzImageTools.ByteToTexture2D(bytedata, 1366, 2048);
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Slots 0 to 5 all forward their own index to GzIOSLogic.testLogic, so each button runs one
    /// numbered test.
    /// </summary>
    public void initIOSLogic(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "逻辑1");
                    setButtonLbl(1, "逻辑2");
                    setButtonLbl(2, "逻辑3");
                    setButtonLbl(3, "逻辑4");
                    setButtonLbl(4, "逻辑5");
                    setButtonLbl(5, "逻辑6");
                }
                break;
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                {
                    GzIOSLogic.testLogic(funIndex);
                }
                break;
        }
    }

    /// <summary>
    /// OpenInstall tool. Slot 1 feeds a fixed JSON-style string into the iOS callback handler to
    /// simulate a callback, slot 2 requests install data from the SDK, and slot 3 deletes the saved
    /// referrer key.
    /// </summary>
    public void initOpenInstall(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "触发IOS");
                    setButtonLbl(1, "触发回调");
                    setButtonLbl(2, "GetInstall");
                    setButtonLbl(3, "清保存");
                }
                break;
            case 1:
                {
                    GzIOSCallBack.instance.IOS_CallBackOfOpenStall(";{\"code\":\"123\"}");
                }
                break;
            case 2:
                {
                    SYRODOR_SDK.OpenInstall_GetInstall();

                }
                break;
            case 3:
                {
                    GzSave.DeleteKey("JS_ADD_REFERRER");
                }
                break;
        }
    }

    /// <summary>
    /// Protocol tool. Slot 3 flips NetBaseManager.is_out_line, and the label pass then shows which
    /// network side is now selected.
    /// </summary>
    public void initProtocol(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "绑定关系");
                    setButtonLbl(1, "发送");
                    setButtonLbl(2, "接收事件");
                    setButtonLbl(3, NetBaseManager.is_out_line ? "外网" : "内网");
                    setButtonLbl(4, "状态");
                }
                break;
            case 3:
                {
                    NetBaseManager.is_out_line = !NetBaseManager.is_out_line;
                }
                break;
            case 4:
                {
                    Debug.LogError("************************************");
                    // Logs the network manager's status text at error level so it appears even
                    // where lower log levels are filtered.
                    Debug.LogError(Singleton<NetManager>.Instance.netManagertLogic.getNetStaMessage());
                }
                break;
            case 5:
                {
                    // Slot 5 forwards to the iOS test logic with index 5.
                    GzIOSLogic.testLogic(funIndex);
                }
                break;
        }
    }

    /// <summary>
    /// Currency cheat tool. Every action ends by sending the currency data to the server. Coin and
    /// Match are sent without an amount; every other currency is sent with param, the change made
    /// by this press.
    /// </summary>
    public void initCurrency(int funIndex)
    {
        // Default amount sent when an action changes nothing, such as cycling the currency type
        // with slot 0.
        string param = "0";
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, curCurrency.ToString());
                    setButtonLbl(1, "加1K");
                    setButtonLbl(2, "加1T");
                    setButtonLbl(3, "加50B");
                    setButtonLbl(4, "加50a");
                    setButtonLbl(5, "归0");
                }
                break;
            case 0:
                {
                    // Match is treated as the last type in the cycle and wraps back to Coin; other
                    // values step to the next enum value.
                    if (curCurrency == CurrencyType.Match)
                    {
                        curCurrency = CurrencyType.Coin;
                    }
                    else
                    {
                        curCurrency++;
                    }
                }
                break;
            case 1:
                {
                    // Amounts are passed as decimal strings: 1000, 1000000000, 50000000000000 and
                    // 50000000000000000.
                    param = "1000";
                    CurrencySystem.Instance().addValueOfIgnoreCurrencyType(curCurrency, param);
                }
                break;
            case 2:
                {
                    param = "1000000000";
                    CurrencySystem.Instance().addValueOfIgnoreCurrencyType(curCurrency, param);
                }
                break;
            case 3:
                {
                    param = "50000000000000";
                    CurrencySystem.Instance().addValueOfIgnoreCurrencyType(curCurrency, param);
                }
                break;
            case 4:
                {
                    param = "50000000000000000";
                    CurrencySystem.Instance().addValueOfIgnoreCurrencyType(curCurrency, param);
                }
                break;
            case 5:
                {
                    // The sent amount is the negation of the old balance. For example, a balance
                    // of "123" gives "-123", and the balance itself is then set to "0".
                    param = "-" + CurrencySystem.Instance().getCurrencyValueOfString(curCurrency);
                    CurrencySystem.Instance().setValueOfIgnoreCurrencyType(curCurrency, "0");
                }
                break;
        }
        // -1 is the label pass, so only real presses reach the server send.
        if (funIndex >= 0)
        {
            if (curCurrency == CurrencyType.Coin || curCurrency== CurrencyType.Match)
            {
                SendProtocolLogic.SendProtocol_SetCurrencyData(curCurrency);
            }
            else
            {
                SendProtocolLogic.SendProtocol_SetCurrencyData(curCurrency, param);
            }
        }
    }

    /// <summary>
    /// Stage tool. Slot 0 resets the current stage mode and sends -1, -1. Slot 1 advances one main
    /// stage. Slots 2 to 5 edit the GzTest forced-stage switch and the forced stage and sub-stage
    /// ids.
    /// </summary>
    public void initStage(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "还原");
                    setButtonLbl(1, "过一大关");
                    setButtonLbl(2, GzTest.TEST_FORCE_STAGE ? "锁死" : "非锁");
                    setButtonLbl(3, GzTest.test_force_stage_id + "-" + GzTest.test_force_stage_sub_id);
                    setButtonLbl(4, "大关减");
                    setButtonLbl(5, "小关加");
                }
                break;
            case 0:
                {
                    StageTempSystem.Instance().getCurStageMode().reSet();
                    // The -1 values are sent along with the local reset performed just before.
                    SendProtocolLogic.SendProtocol_SetStageData(-1, -1);
                }
                break;
            case 1:
                {
                    // Moving to the next main stage also resets the sub-stage position and the
                    // maximum sub-stage to 1, so play starts at its first sub-stage.
                    StageTempSystem.Instance().getCurStageMode().curStageID++;
                    StageTempSystem.Instance().getCurStageMode().curStageSubID = 1;
                    StageTempSystem.Instance().getCurStageMode().maxStageSubID = 1;
                }
                break;
            case 2:
                {
                    GzTest.TEST_FORCE_STAGE = !GzTest.TEST_FORCE_STAGE;
                }
                break;
            case 3:
                {
                    GzTest.test_force_stage_id++;
                }
                break;
            case 4:
                {
                    // Keeps the forced main-stage id at 1 or higher.
                    if (GzTest.test_force_stage_id > 1)
                    {
                        GzTest.test_force_stage_id--;
                    }
                }
                break;
            case 5:
                {
                    // Looks up the forced main stage to learn how many sub-stages it has. If no
                    // stage item exists for that id, the sub-id is left unchanged.
                    StageItem stageItem = StageManager.Instance().getDefaultStageSystem().getStageItem(GzTest.test_force_stage_id);
                    if (stageItem != null)
                    {
                        // Cycles the forced sub-id from 1 up to the last sub-stage id. For
                        // example, with 10 sub-stages, pressing at 10 wraps back to 1.
                        if (stageItem.getLastItem().stage_sub_id > GzTest.test_force_stage_sub_id)
                        {
                            GzTest.test_force_stage_sub_id++;
                        }
                        else
                        {
                            GzTest.test_force_stage_sub_id = 1;
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Shop and animal-level tool. curMax is read from the current stage temp data on every call,
    /// so each press starts from the stored maximum level rather than a value kept in this class.
    /// </summary>
    public void initShop(int funIndex)
    {
        int curMax = Singleton<GameTempData>.Instance.getCurStageTempItem().cur_stage_max_lv;
        switch (funIndex)
        {
            case -1:
                {
                    // The clear label shows the current maximum level.
                    setButtonLbl(0, "清除" + curMax);
                    setButtonLbl(1, "上传");
                    setButtonLbl(2, "升级");
                    setButtonLbl(3, "降级");
                    setButtonLbl(4, "还原");
                }
                break;
            case 0:
                {
                    AnimalVarManager.Instance().getCurStageAniamlVarSystem().clearBuy();
                }
                break;
            case 1:
                {
                    SendProtocolLogic.SendProtocol_SetShopData();
                }
                break;
            case 2:
                {
                    // Raises the level by one up to a cap equal to FT_AD2's value, 38. The new
                    // value is applied to the game through newLvLogic with the same number for all
                    // three arguments.
                    if (curMax < FT_AD2)
                    {
                        curMax++;
                    }
                    Singleton<GameLogic>.Instance.newLvLogic(curMax, curMax, curMax);
                }
                break;
            case 3:
                {
                    // Only above level 1: locks the animal at the current top level, then applies
                    // the level below it.
                    if (curMax > 1)
                    {
                        AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAnimalOfID(curMax).setLock();
                        curMax--;
                        Singleton<GameLogic>.Instance.newLvLogic(curMax, curMax, curMax);
                    }
                }
                break;
            case 4:
                {
                    if (true)
                    {
                        // Locks animal ids 2 through 36 (the loop stops below FT_ANDROID, 37),
                        // then applies level 1 to all three level arguments.
                        for (int i = 2; i < FT_ANDROID; i++)
                        {
                            AnimalVarManager.Instance().getCurStageAniamlVarSystem().getAnimalOfID(i).setLock();
                        }
                        Singleton<GameLogic>.Instance.newLvLogic(1, 1, 1);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Task tool with a label only. Every press falls into the default case and does nothing.
    /// </summary>
    public void initTask(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "输出");
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// User tool. Slot 0 is labelled with the logged-in user id, and slots 3 and 4 step
    /// GzBaseDebug.TEST_ID up and down without bounds.
    /// </summary>
    public void initUser(int funIndex)
    {

        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, Singleton<GameServerData>.Instance.gsLoginData.userId.ToString());
                    setButtonLbl(1, "token");
                    setButtonLbl(2, "清除");
                    setButtonLbl(3, "新ID" + GzBaseDebug.TEST_ID);
                    setButtonLbl(4, "-1");
                }
                break;
            case 1:
                {
                    // Copies the login token to the clipboard and logs the user id at error level.
                    GzUnityTools.setCopyBoard(Singleton<GameServerData>.Instance.gsLoginData.token);
                    UnityEngine.Debug.LogError(Singleton<GameServerData>.Instance.gsLoginData.userId);

                }
                break;
            case 2:
                {
                    // Deletes the locally saved login data held by the server-data singleton.
                    Singleton<GameServerData>.Instance.gsLoginData.delLocalData();
                }
                break;
            case 3:
                {
                    GzBaseDebug.TEST_ID++;
                }
                break;
            case 4:
                {
                    GzBaseDebug.TEST_ID--;
                }
                break;
        }
    }

    /// <summary>
    /// Battle debug switches. Slot 0 toggles the battle flag and copies the new value into
    /// ViewBattleManager.beginBattle so both stay equal.
    /// </summary>
    public void initDebug(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzDebug.FLAG_RUN_BATTLE ? "战斗" : "停战");
                    setButtonLbl(1, GzDebug.FLAG_RUN_COLUMN_PRODUCE ? "合成" : "不合成");
                    setButtonLbl(2, "开战");
                    setButtonLbl(3, "测试tips");
                }
                break;
            case 0:
                {
                    GzDebug.FLAG_RUN_BATTLE = !GzDebug.FLAG_RUN_BATTLE;
                    SingletonMono<ViewBattleManager>.Instance.beginBattle = GzDebug.FLAG_RUN_BATTLE;
                }
                break;
            case 1:
                {
                    GzDebug.FLAG_RUN_COLUMN_PRODUCE = !GzDebug.FLAG_RUN_COLUMN_PRODUCE;
                }
                break;
            case 2:
                {
                    // Forces the flag on and starts a battle directly. beginBattle is not changed
                    // here.
                    GzDebug.FLAG_RUN_BATTLE = true;
                    SingletonMono<ViewBattleManager>.Instance.startBattle(); ;
                }
                break;
            case 3:
                {
                    UI_Tips.ShowTips("测试tips");
                }
                break;
        }
    }

    /// <summary>
    /// The state label and the button beside it toggle the same flag, so pressing either one flips
    /// it.
    /// </summary>
    public void initDebugComboFunction(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "升一级");
                    setButtonLbl(1, GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV ? "开" : "关");
                    setButtonLbl(2, "保存");
                    setButtonLbl(3, GzTest.TEST_FORCE_COMBO_SAVE_OLD ? "开" : "关");
                }
                break;
            case 0:
            case 1:
                {
                    GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV = !GzTest.TEST_FORCE_COMBO_DOUBLE_UP_LV;
                }
                break;
            case 2:
            case 3:
                {
                    GzTest.TEST_FORCE_COMBO_SAVE_OLD = !GzTest.TEST_FORCE_COMBO_SAVE_OLD;
                }
                break;
        }
    }
    /// <summary>
    /// Adjusts BattleConstant.attack_multiple_time in float steps of 0.1 and 0.01 with no bounds,
    /// so repeated presses can take it below zero. The value on slot 1 is its float ToString, so
    /// several steps can show float rounding digits.
    /// </summary>
    public void initAttackFunction(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "多段时间");
                    setButtonLbl(1, BattleConstant.attack_multiple_time.ToString());
                    setButtonLbl(2, "+0.1");
                    setButtonLbl(3, "-0.1");
                    setButtonLbl(4, "+0.01");
                    setButtonLbl(5, "-0.01");
                }
                break;
            case 2:
                {
                    BattleConstant.attack_multiple_time += 0.1f;
                }
                break;
            case 3:
                {
                    BattleConstant.attack_multiple_time -= 0.1f;
                }
                break;
            case 4:
                {
                    BattleConstant.attack_multiple_time += 0.01f;
                }
                break;
            case 5:
                {
                    BattleConstant.attack_multiple_time -= 0.01f;
                }
                break;
        }
    }
    /// <summary>
    /// Toggles for forced critical hits and forced skill use. Each pair of slots, the name and its
    /// state, flips the same flag.
    /// </summary>
    public void initAttackDebug(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "暴击");
                    setButtonLbl(1, GzTest.TEST_FORCE_CRIT ? "是" : "否");
                    setButtonLbl(2, "技能");
                    setButtonLbl(3, GzTest.TEST_FORCE_USE_SKILL ? "是" : "否");
                }
                break;
            case 0:
            case 1:
                {
                    GzTest.TEST_FORCE_CRIT = !GzTest.TEST_FORCE_CRIT;
                }
                break;
            case 2:
            case 3:
                {
                    GzTest.TEST_FORCE_USE_SKILL = !GzTest.TEST_FORCE_USE_SKILL;
                }
                break;

        }
    }
    /// <summary>
    /// Adjusts BattleConstant.TIME_QUICK_HIT by whole steps and 0.1 steps with no clamping; slot 1
    /// displays the current value.
    /// </summary>
    public void initHitAniTime(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "受击时间");
                    setButtonLbl(1, BattleConstant.TIME_QUICK_HIT.ToString());
                    setButtonLbl(2, "+1");
                    setButtonLbl(3, "-1");
                    setButtonLbl(4, "+0.1");
                    setButtonLbl(5, "-0.1");
                }
                break;
            case 2:
                {
                    BattleConstant.TIME_QUICK_HIT++;
                }
                break;
            case 3:
                {
                    BattleConstant.TIME_QUICK_HIT--;
                }
                break;
            case 4:
                {
                    BattleConstant.TIME_QUICK_HIT += 0.1f;
                }
                break;
            case 5:
                {
                    BattleConstant.TIME_QUICK_HIT -= 0.1f;
                }
                break;
        }
    }
    /// <summary>
    /// Animation-timing tool on the ViewAniTimeDebugging singleton. Slot 0 shows the role id, time
    /// difference and logic switch, and logs the full message when pressed. Slots 1 and 2 move to
    /// the next or previous role. Slots 3 to 5 change the role's time.
    /// </summary>
    public void initDebugAniTime(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, Singleton<ViewAniTimeDebugging>.Instance.role_id + ":" + Singleton<ViewAniTimeDebugging>.Instance.diffTime + (ViewAniTimeDebugging.FLAG_LOGIC ? "开" : "关"));
                    setButtonLbl(1, "+" + Singleton<ViewAniTimeDebugging>.Instance.getRoleName());
                    setButtonLbl(2, "- t:" + Singleton<ViewAniTimeDebugging>.Instance.getRoleTime());
                    setButtonLbl(3, "+0.1");
                    setButtonLbl(4, "+0.01");
                    setButtonLbl(5, "-0.1");
                }
                break;
            case 0:
                {
                    Debug.LogError(Singleton<ViewAniTimeDebugging>.Instance.getMessage());
                }
                break;
            case 1:
                {
                    Singleton<ViewAniTimeDebugging>.Instance.nextRole();
                }
                break;
            case 2:
                {
                    Singleton<ViewAniTimeDebugging>.Instance.frontRole();
                }
                break;
            case 3:
                {
                    Singleton<ViewAniTimeDebugging>.Instance.adddTime(0.1f);
                }
                break;
            case 4:
                {
                    Singleton<ViewAniTimeDebugging>.Instance.adddTime(0.01f);
                }
                break;
            case 5:
                {
                    Singleton<ViewAniTimeDebugging>.Instance.subTime(0.1f);
                }
                break;
        }
    }
    /// <summary>
    /// Invincibility and high-attack switches for both sides. The two invincibility flags live on
    /// the ViewAniTimeDebugging singleton, and the attack flags live on GzTest.
    /// </summary>
    public void initDebugBattle(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "我方" + (Singleton<ViewAniTimeDebugging>.Instance.SELF_INVINCIBLE ? "无敌" : "非无敌"));
                    setButtonLbl(1, "敌方" + (Singleton<ViewAniTimeDebugging>.Instance.ENEMY_INVINCIBLE ? "无敌" : "非无敌"));
                    setButtonLbl(2, "我攻" + (GzTest.TEST_SELF_ATTACK ? "高" : "正常"));
                    setButtonLbl(3, "敌攻" + (GzTest.TEST_ENEMY_ATTACK ? "高" : "正常"));
                }
                break;
            case 0:
                {
                    Singleton<ViewAniTimeDebugging>.Instance.SELF_INVINCIBLE = !Singleton<ViewAniTimeDebugging>.Instance.SELF_INVINCIBLE;
                }
                break;
            case 1:
                {
                    Singleton<ViewAniTimeDebugging>.Instance.ENEMY_INVINCIBLE = !Singleton<ViewAniTimeDebugging>.Instance.ENEMY_INVINCIBLE;
                }
                break;
            case 2:
                {
                    GzTest.TEST_SELF_ATTACK = !GzTest.TEST_SELF_ATTACK;
                }
                break;
            case 3:
                {
                    GzTest.TEST_ENEMY_ATTACK = !GzTest.TEST_ENEMY_ATTACK;
                }
                break;
        }
    }
    /// <summary>
    /// Clears every counter held by GameCountData.
    /// </summary>
    public void initDebugCountData(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "清所有");
                }
                break;
            case 0:
                {
                    Singleton<GameCountData>.Instance.clearAllCount();
                }
                break;
        }
    }
    /// <summary>
    /// Turntable test tool: turns on forcing and picks the forced result index.
    /// </summary>
    public void initDebugTurn(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzTest.TEST_TURN_INDEX ? "开" : "关");
                    setButtonLbl(1, GzTest.TEST_TURN_INDEX_VALUE.ToString());
                    setButtonLbl(2, "清转盘次数");
                    setButtonLbl(3, "清转盘AD次数");
                }
                break;
            case 0:
                {
                    GzTest.TEST_TURN_INDEX = !GzTest.TEST_TURN_INDEX;
                }
                break;
            case 1:
                {
                    // Cycles the forced index through 0 to 8. For example, 8 becomes 9 and then
                    // wraps to 0.
                    GzTest.TEST_TURN_INDEX_VALUE++;
                    if (GzTest.TEST_TURN_INDEX_VALUE > 8)
                    {
                        GzTest.TEST_TURN_INDEX_VALUE = 0;
                    }
                }
                break;
            case 2:
                {
                    Singleton<TurnVarData>.Instance.clearDefaultTurnCount();
                }
                break;
            case 3:
                {
                    // Clears only the counter for ad-granted turntable spins.
                    Singleton<GameCountData>.Instance.clearCount(CountType.CT_AD_ADD_TURN);
                }
                break;
        }
    }
    /// <summary>
    /// Adds the animal with id FT_ANDROID, whose value is 37, which matches the level shown on the
    /// button label.
    /// </summary>
    public void initDebugAni(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "获得37级");
                }
                break;
            case 0:
                {
                    ColumnManager.Instance().getCurColumnSystem().addAnimalOfID(FT_ANDROID);
                }
                break;
        }
    }

    /// <summary>
    /// Ad tool. The readiness label and the slot 5 log both ask AD_CSJ whether a rewarded ad is
    /// ready, using the same fixed arguments, so the label is re-checked on every refresh.
    /// </summary>
    public void initAD(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "初始");
                    setButtonLbl(1, "GzIosLogic1");
                    setButtonLbl(2, "播放");
                    setButtonLbl(3, "加载2");
                    setButtonLbl(4, GzDebug.NOT_AD ? "无广告" : "有广告");
                    setButtonLbl(5, "准备" + (AD_CSJ.Instance().isPrepareRewardAD(null,true,false) ? "好" : "没好"));
                }
                break;
            case 0:
                {
                    // Slot 0 initialises the ad SDK, slot 1 loads a rewarded ad, and slot 3
                    // reloads through GameAD.
                    AD_CSJ.Instance().initAD();
                }
                break;
            case 1:
                {
                    AD_CSJ.Instance().loadAD_Reward();
                }
                break;
            case 3:
                {
                    GameAD.ReLoadADReward();
                }
                break;
            case 4:
                {
                    // Toggles GzDebug.NOT_AD; the label pass then shows whether ads are on or off.
                    GzDebug.NOT_AD = !GzDebug.NOT_AD;
                }
                break;
            case 5:
                {
                    Debug.LogError("奖励视频是否有准备好" + AD_CSJ.Instance().isPrepareRewardAD(null,true,false));
                }
                break;
        }
    }
    /// <summary>
    /// Adjusts the UI_Rect notch height. Each change is followed by reSizeLiuhaiLogic so the layout
    /// is recomputed with the new height right away. The value has no clamping and can go negative.
    /// </summary>
    public void initTopLiuHai(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "刘海");
                    setButtonLbl(1, Singleton<UI_Rect>.Instance.liuhai_height.ToString());
                    setButtonLbl(2, "-10");
                    setButtonLbl(3, "-5");
                    setButtonLbl(4, "+10");
                    setButtonLbl(5, "+1");
                }
                break;
            case 2:
                {
                    Singleton<UI_Rect>.Instance.liuhai_height -= 10;
                    Singleton<UI_Rect>.Instance.reSizeLiuhaiLogic();
                }
                break;
            case 3:
                {
                    Singleton<UI_Rect>.Instance.liuhai_height -= 5;
                    Singleton<UI_Rect>.Instance.reSizeLiuhaiLogic();
                }
                break;
            case 4:
                {
                    Singleton<UI_Rect>.Instance.liuhai_height += 10;
                    Singleton<UI_Rect>.Instance.reSizeLiuhaiLogic();
                }
                break;
            case 5:
                {
                    Singleton<UI_Rect>.Instance.liuhai_height ++;
                    Singleton<UI_Rect>.Instance.reSizeLiuhaiLogic();
                }
                break;
        }
    }
    /// <summary>
    /// Shop display-type override: slot 0 toggles it, and slots 1 and 2 step the forced display
    /// type.
    /// </summary>
    public void initShopShowType(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzTest.TEST_SHOP_SHOW_TYPE ? "开" : "关");
                    setButtonLbl(1, GzTest.TEST_SHOP_SHOW_TYPE_VALUE.ToString());
                    setButtonLbl(2, "next");
                    setButtonLbl(3, "front");
                }
                break;
            case 0:
                {
                    GzTest.TEST_SHOP_SHOW_TYPE = !GzTest.TEST_SHOP_SHOW_TYPE;
                }
                break;
            case 1:
                {
                    // Steps forward, wrapping from ST_FOREVER_CAN_NOT_BUY_UNLOCK back to
                    // ST_CAN_BUY_CURRENCY. This relies on those two being the ends of the range
                    // and on the values between them being consecutive.
                    if (GzTest.TEST_SHOP_SHOW_TYPE_VALUE >= ShopItemShowType.ST_FOREVER_CAN_NOT_BUY_UNLOCK)
                    {
                        GzTest.TEST_SHOP_SHOW_TYPE_VALUE = ShopItemShowType.ST_CAN_BUY_CURRENCY;
                    }
                    else
                    {
                        GzTest.TEST_SHOP_SHOW_TYPE_VALUE++;
                    }
                }
                break;
            case 2:
                {
                    // Steps backward with the opposite wrap, from the first display type to the
                    // last.
                    if (GzTest.TEST_SHOP_SHOW_TYPE_VALUE <= ShopItemShowType.ST_CAN_BUY_CURRENCY)
                    {
                        GzTest.TEST_SHOP_SHOW_TYPE_VALUE = ShopItemShowType.ST_FOREVER_CAN_NOT_BUY_UNLOCK;
                    }
                    else
                    {
                        GzTest.TEST_SHOP_SHOW_TYPE_VALUE--;
                    }
                }
                break;

        }
    }
    /// <summary>
    /// Egg tool. Slot 0 asks GameLogic to add an egg normally, and slot 4 calls the same method
    /// with true as the second argument. Slots 1 and 2 both toggle
    /// GzTest.TEST_FORCE_COMBO_CREATE_EGG.
    /// </summary>
    public void initDebugEgg(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "生成蛋");
                    setButtonLbl(1, "强制合成");
                    setButtonLbl(2, GzTest.TEST_FORCE_COMBO_CREATE_EGG ? "开" : "关");
                    setButtonLbl(3, "front");
                    setButtonLbl(4, "强制生蛋");
                }
                break;
            case 0:
                {
                    Singleton<GameLogic>.Instance.addEggLogic(null,false);
                }
                break;
            case 1:
                {
                    GzTest.TEST_FORCE_COMBO_CREATE_EGG = !GzTest.TEST_FORCE_COMBO_CREATE_EGG;
                }
                break;
            case 2:
                {
                    GzTest.TEST_FORCE_COMBO_CREATE_EGG = !GzTest.TEST_FORCE_COMBO_CREATE_EGG;
                }
                break;
            case 4:
                {
                    Singleton<GameLogic>.Instance.addEggLogic(null, true);
                }
                break;
        }
    }

    /// <summary>
    /// Match-end-time override. Slot 1 toggles it, and slots 3 and 4 move the value down or up by
    /// 60 per press with no bounds; slot 2 shows the current value.
    /// </summary>
    public void initMatch(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "测试比赛关");
                    setButtonLbl(1, GzTest.TEST_MATCH_END_TIME ? "开" : "关");
                    setButtonLbl(2, "时间"+ GzTest.TEST_MATCH_END_TIME_VALUE);
                    setButtonLbl(3, "时间-");
                    setButtonLbl(4, "时间+");
                }
                break;
            case 1:
                {
                    GzTest.TEST_MATCH_END_TIME = !GzTest.TEST_MATCH_END_TIME;
                }
                break;
            case 3:
                {
                    GzTest.TEST_MATCH_END_TIME_VALUE -= 60;
                }
                break;
            case 4:
                {
                    GzTest.TEST_MATCH_END_TIME_VALUE += 60;
                }
                break;
        }
    }

    /// <summary>
    /// Attack-sound delay tool. Slots 0 and 1 toggle the debug switch, and slots 2 to 5 change
    /// BattleConstant.TIME_ATTACK_AUDIO_DELAY by 0.1 or 0.01 with no clamping.
    /// </summary>
    public void initAttackAudio(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "音效" + (GzDebug.DEBUG_BATTLE_ATTACK_AUDIO_DELAY_TIME ? "开" : "关"));
                    setButtonLbl(1, BattleConstant.TIME_ATTACK_AUDIO_DELAY.ToString());
                    setButtonLbl(2, "+0.1");
                    setButtonLbl(3, "-0.1");
                    setButtonLbl(4, "+0.01");
                    setButtonLbl(5, "-0.01");
                }
                break;
            case 0:
            case 1:
                {
                    GzDebug.DEBUG_BATTLE_ATTACK_AUDIO_DELAY_TIME = !GzDebug.DEBUG_BATTLE_ATTACK_AUDIO_DELAY_TIME;
                }
                break;
            case 2:
                {
                    BattleConstant.TIME_ATTACK_AUDIO_DELAY += 0.1f;
                }
                break;
            case 3:
                {
                    BattleConstant.TIME_ATTACK_AUDIO_DELAY -= 0.1f;
                }
                break;
            case 4:
                {
                    BattleConstant.TIME_ATTACK_AUDIO_DELAY += 0.01f;
                }
                break;
            case 5:
                {
                    BattleConstant.TIME_ATTACK_AUDIO_DELAY -= 0.01f;
                }
                break;
        }
    }

    /// <summary>
    /// Red-packet popup tool. Slot 0 opens it with fixed arguments; slot 1 opens it for the
    /// player's current default stage.
    /// </summary>
    public void initOpenRed(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "显示");
                    setButtonLbl(1, "当前关");
                }
                break;
            case 0:
                {
                    UI_OpenRed.ShowOpenRed(1, true, 3);
                }
                break;
            case 1:
                {
                    // Runs the stage rank logic before the stage id and last sub-stage id are
                    // read, so the popup receives the values present after that logic has run.
                    StageTempSystem.Instance().getDefaultStage().stageRankLogic();
                    UI_OpenRed.ShowOpenRed(
                        StageTempSystem.Instance().getDefaultStage().curStageID,
                        true,
                        StageTempSystem.Instance().getDefaultStage().getCurStageItem().getLastItem().stage_sub_id
                        );
                }
                break;
        }
    }
    /// <summary>
    /// Sign-in tool. Slot 0 flips the signed-today flag, slot 2 calls addSign, and slot 3 removes a
    /// day.
    /// </summary>
    public void initSign(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GameSignManager.Instance.signFlag ? "已签" : "未签");
                    setButtonLbl(1, GameSignManager.Instance.curSignCount.ToString());
                    setButtonLbl(2, "加1天");
                    setButtonLbl(3, "减1天");
                }
                break;
            case 0:
                {
                    GameSignManager.Instance.signFlag = !GameSignManager.Instance.signFlag;
                }
                break;
            case 2:
                {
                    GameSignManager.Instance.addSign();
                }
                break;
            case 3:
                {
                    // Each counter is decremented separately and only while it is above zero, so
                    // neither goes negative. For example, curSignCount 0 with signCountMax 3
                    // leaves 0 and 3 becomes 2.
                    if (GameSignManager.Instance.curSignCount > 0)
                    {
                        GameSignManager.Instance.curSignCount--;
                    }
                    if (GameSignManager.Instance.signCountMax > 0)
                    {
                        GameSignManager.Instance.signCountMax--;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Boss tool. Slot 0 marks the current stage mode as having met the boss and then fires event
    /// 40101; slot 1 toggles GzTest.TEST_NOT_SEND_AD_COUNT.
    /// </summary>
    public void initBoss(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "挑战BOSS");
                    setButtonLbl(1, GzTest.TEST_NOT_SEND_AD_COUNT ? "不发协议" : "发协议");
                    setButtonLbl(2, "测试");
                }
                break;
            case 0:
                {
                    // The flag is set before the event fires, so listeners handling the event see
                    // meetBoss already true.
                    StageTempSystem.Instance().getCurStageMode().meetBoss = true;
                    GzEventManager.Instance().triggerEvent(40101, null);
                }
                break;
            case 1:
                {
                    GzTest.TEST_NOT_SEND_AD_COUNT = !GzTest.TEST_NOT_SEND_AD_COUNT;
                }
                break;
            case 2:
                {
                    // Sends a fixed test message through the Android debug log.
                    GzAndroid.DebugLog("测试");

                }
                break;
        }
    }
    /// <summary>
    /// Slots 0 and 1 both toggle GzTest.TOPON_LOGIC, and slot 2 toggles GzTest.NOT_BOSS_LOGIC.
    /// </summary>
    public void initTopon(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "topon");
                    setButtonLbl(1, GzTest.TOPON_LOGIC ? "执行" : "不执行");
                    setButtonLbl(2, GzTest.NOT_BOSS_LOGIC ? "不打BOSS" : "打BOSS");
                }
                break;
            case 0:
            case 1:
                {
                    GzTest.TOPON_LOGIC = !GzTest.TOPON_LOGIC;
                }
                break;
            case 2:
                {
                    GzTest.NOT_BOSS_LOGIC = !GzTest.NOT_BOSS_LOGIC;
                }
                break;
        }
    }
    /// <summary>
    /// Toggles GzTest.FORCE_GUIDE; the label shows the current state.
    /// </summary>
    public void initGuide(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzTest.FORCE_GUIDE ? "引导" : "不引导");
                }
                break;
            case 0:
                {
                    GzTest.FORCE_GUIDE = !GzTest.FORCE_GUIDE;
                }
                break;
        }
    }

    /// <summary>
    /// Activity tool with an empty body, so it sets no labels and performs no action.
    /// </summary>
    public void initActivity(int funIndex)
    {

    }

    /// <summary>
    /// Battle tool. Slot 0 logs ViewBattleManager's message, slots 1 and 2 set the battle animation
    /// manager to states 1 and 3, and slot 4 calls roleAction.
    /// </summary>
    public void initBattle(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "信息");
                    setButtonLbl(1, "触发移动");
                    setButtonLbl(2, "触发攻击");
                    setButtonLbl(3, "触发行为结束");
                    setButtonLbl(4, "触发回合结束");
                }
                break;
            case 0:
                {
                    Debug.LogError(SingletonMono<ViewBattleManager>.Instance.getMessage());
                }
                break;
            case 1:
                {
                    SingletonMono<ViewBattleAniManager>.Instance.setSta(1);
                }
                break;
            case 2:
                {
                    SingletonMono<ViewBattleAniManager>.Instance.setSta(3);
                }
                break;
            case 4:
                {
                    SingletonMono<ViewBattleManager>.Instance.roleAction();
                }
                break;

        }
    }

    /// <summary>
    /// Adjusts uiMap.BACK_MOVE_MAX_INDEX. Slot 1 raises it only while it is below 5 and slot 2
    /// lowers it only while it is above 2, so starting inside that range it stays within 2 to 5.
    /// </summary>
    public void initMapMove(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "次数" + SingletonMono<ViewBattleManager>.Instance.uiMap.BACK_MOVE_MAX_INDEX);
                    setButtonLbl(1, "++");
                    setButtonLbl(2, "--");

                }
                break;
            case 1:
                {
                    if (SingletonMono<ViewBattleManager>.Instance.uiMap.BACK_MOVE_MAX_INDEX < 5)
                    {
                        SingletonMono<ViewBattleManager>.Instance.uiMap.BACK_MOVE_MAX_INDEX++;
                    }
                }
                break;
            case 2:
                {
                    if (SingletonMono<ViewBattleManager>.Instance.uiMap.BACK_MOVE_MAX_INDEX > 2)
                    {
                        SingletonMono<ViewBattleManager>.Instance.uiMap.BACK_MOVE_MAX_INDEX--;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Toggles GzTest.TEST_SHORT_OFF_LINETIME; only slot 1 acts, and slot 0 is a caption.
    /// </summary>
    public void initOffLine(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "离线");
                    setButtonLbl(1, GzTest.TEST_SHORT_OFF_LINETIME ? "测" : "非测");
                }
                break;
            case 1:
                {
                    GzTest.TEST_SHORT_OFF_LINETIME = !GzTest.TEST_SHORT_OFF_LINETIME;
                }
                break;
        }
    }

    /// <summary>
    /// Android tool. Slot 0 calls isTestDrive, slot 1 writes a fixed Android log line, and slot 2
    /// requests the channel id.
    /// </summary>
    public void initAndroid(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "测试状态");
                    setButtonLbl(1, "输入日志");
                    setButtonLbl(2, "获得渠道");
                }
                break;
            case 0:
                {
                    Singleton<GzAndroid>.Instance.isTestDrive();
                }
                break;
            case 1:
                {
                    GzAndroid.DebugLog("输入日志");
                }
                break;
            case 2:
                {
                    ABS_SYRODOR_TK.getChannelID();
                }
                break;
        }
    }

    /// <summary>
    /// Second ad tool. Slots 0 and 1 toggle GzTest.TEST_AD_FLAG, slots 2 and 3 toggle the two
    /// readiness overrides, and slots 4 and 5 change the total ad count by one with no floor.
    /// </summary>
    public void initAD2Logic(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "广告" + Singleton<GameADCount>.Instance.allADCount);
                    setButtonLbl(1, GzTest.TEST_AD_FLAG ? "测试" : "否");
                    setButtonLbl(2, "回调" + (GzTest.TEST_AD_PRAPARE_OF_CSJ ? "开" : "关"));
                    setButtonLbl(3, "其他" + (GzTest.TEST_AD_PRAPARE_OF_OTHER ? "开" : "关"));
                    setButtonLbl(4, "+");
                    setButtonLbl(5, "-");
                }
                break;
            case 0:
            case 1:
                {
                    GzTest.TEST_AD_FLAG = !GzTest.TEST_AD_FLAG;
                }
                break;
            case 2:
                {
                    GzTest.TEST_AD_PRAPARE_OF_CSJ = !GzTest.TEST_AD_PRAPARE_OF_CSJ;
                }
                break;
            case 3:
                {
                    GzTest.TEST_AD_PRAPARE_OF_OTHER = !GzTest.TEST_AD_PRAPARE_OF_OTHER;
                }
                break;
            case 4:
                {
                    Singleton<GameADCount>.Instance.allADCount++;
                }
                break;
            case 5:
                {
                    Singleton<GameADCount>.Instance.allADCount--;
                }
                break;
        }
    }

    /// <summary>
    /// Each slot fetches one device identifier, copies it to the clipboard and logs it at error
    /// level. The local is named idfa in all three cases, whichever identifier it holds.
    /// </summary>
    public void initIOSOnlyIDFA(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "IDFA");
                    setButtonLbl(1, "Verdorid");
                    setButtonLbl(2, "Verdorid");
                }
                break;
            case 0:
                {
                    string idfa = SYRODOR_Drive.getIDFA();
                    GzUnityTools.setCopyBoard(idfa);
                    UnityEngine.Debug.LogError(idfa);
                }
                break;
            case 1:
                {
                    string idfa = SYRODOR_Drive.GetVerdorid();
                    GzUnityTools.setCopyBoard(idfa);
                    UnityEngine.Debug.LogError(idfa);
                }
                break;
            case 2:
                {
                    string idfa = SYRODOR_Drive.getDeviceID();
                    GzUnityTools.setCopyBoard(idfa);
                    UnityEngine.Debug.LogError(idfa);
                }
                break;
        }
    }

    /// <summary>
    /// Info tool. Slot 0 flips the active state of the node's error panel, slot 1 creates a report
    /// object from reportRes, and slot 2 switches Unity logging.
    /// </summary>
    public void initError(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "显示");
                    setButtonLbl(1, "report");
                    setButtonLbl(2, "日志");
                }
                break;
            case 0:
                {
                    GzNodeOfUGUI.instance.errorNode.SetActive(!GzNodeOfUGUI.instance.errorNode.activeSelf);
                }
                break;
            case 1:
                {
                    // The static flag is set before Instantiate. Unity runs a new object's Awake
                    // during Instantiate, so the flag is already set at that point. Each press
                    // creates another copy.
                    Reporter.donot_destroy = true;
                    GameObject.Instantiate(reportRes);
                }
                break;
            case 2:
                {
                    // Toggles the global Unity logger. While it is off, every Debug.Log and
                    // Debug.LogError call, including those in the other tools here, writes
                    // nothing.
                    UnityEngine.Debug.unityLogger.logEnabled = !UnityEngine.Debug.unityLogger.logEnabled;
                }
                break;
        }
    }
    /// <summary>
    /// Collects device model, device name, device type and operating system from SystemInfo into
    /// one message and logs it.
    /// </summary>
    public void initDevice(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "信息");
                }
                break;
            case 0:
                {
                    StringBuffer message = new StringBuffer();

                    message.append("device model " + SystemInfo.deviceModel);
                    message.append("device name  " + SystemInfo.deviceName);
                    message.append("设备类型     " + SystemInfo.deviceType);
                    message.append("System       " + SystemInfo.operatingSystem);

                    Debug.Log(message.getMessage());

                }
                break;
        }
    }

    /// <summary>
    /// Builds a turntable result with table id 101, lastNum 10 and rewardNum 1 on every call,
    /// including the label pass. Each action slot then sets index to 1, 2 or 5 and hands the result
    /// to the share-red UI as if a draw had succeeded.
    /// </summary>
    public void initShareRed(int funIndex)
    {
        Protocol_Data_Turntable protocol = null;
        protocol = new Protocol_Data_Turntable();
        protocol.index = 0;
        protocol.tableId = 101;
        protocol.lastNum = 10;
        protocol.rewardNum = 1;
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "转1");
                    setButtonLbl(1, "转2");
                    setButtonLbl(2, "转5");
                }
                break;
            case 0:
                {
                    protocol.index = 1;
                    UIManager.Instance.uiShareRed.luckDrawSuccess(protocol);
                }
                break;
            case 1:
                {
                    protocol.index = 2;
                    UIManager.Instance.uiShareRed.luckDrawSuccess(protocol);
                }
                break;
            case 2:
                {
                    protocol.index = 5;
                    UIManager.Instance.uiShareRed.luckDrawSuccess(protocol);
                }
                break;
        }
    }

    /// <summary>
    /// Toggles GzDebug.FLAG_PROTOCOL_ERROR_RE_SEND; the label shows the current setting.
    /// </summary>
    public void initProtocolReSend(int funIndex = -1)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzDebug.FLAG_PROTOCOL_ERROR_RE_SEND ? "重发" : "不重发");
                }
                break;
            case 0:
                {
                    GzDebug.FLAG_PROTOCOL_ERROR_RE_SEND = !GzDebug.FLAG_PROTOCOL_ERROR_RE_SEND;
                }
                break;
        }
    }

    /// <summary>
    /// Toggles GzTest.TEST_BANGDING_WX; the label shows the current setting.
    /// </summary>
    public void initBangDingWX(int funIndex = -1)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzTest.TEST_BANGDING_WX ? "绑定" : "不绑");
                }
                break;
            case 0:
                {
                    GzTest.TEST_BANGDING_WX = !GzTest.TEST_BANGDING_WX;
                }
                break;
        }
    }
    /// <summary>
    /// Lucky-box tool. Slot 0 switches test mode and sets the box maxTime to match: 30 in test mode
    /// and 600 otherwise.
    /// </summary>
    public void initLuckyBox(int funIndex = -1)
    {
        switch (funIndex)
        {

            case -1:
                {
                    setButtonLbl(0, GzTest.TEST_LUCKY_BOX ? "测" : "正式");
                    setButtonLbl(1, "清结果");
                    setButtonLbl(2, "次数");
                    setButtonLbl(3, GzTest.TEST_ANI ? "测" : "不则");
                }
                break;
            case 0:
                {
                    GzTest.TEST_LUCKY_BOX = !GzTest.TEST_LUCKY_BOX;
                    if (GzTest.TEST_LUCKY_BOX)
                    {
                        Singleton<GameBoxData>.Instance.maxTime = 30;
                    }
                    else
                    {
                        Singleton<GameBoxData>.Instance.maxTime = 600;
                    }
                }
                break;
            case 1:
                {
                    // Clears the stored reward values in GameBoxData.
                    Singleton<GameBoxData>.Instance.clearRewardValue();
                }
                break;
            case 2:
                {
                    // Clears every counter in GameCountData, not only those related to boxes.
                    Singleton<GameCountData>.Instance.clearAllCount();
                }
                break;
            case 3:
                {
                    GzTest.TEST_ANI = !GzTest.TEST_ANI;
                }
                break;
        }
    }
    /// <summary>
    /// Announcement tool. Slot 0 fires event 48000 and slot 1 calls getMessage on the announcement
    /// UI. Slots 2 and 3 clear all counters and toggle GzTest.TEST_ANI, the same as slots 2 and 3
    /// of initLuckyBox.
    /// </summary>
    public void initAnnounce(int funIndex = -1)
    {
        switch (funIndex)
        {

            case -1:
                {
                    setButtonLbl(0, "重启");
                    setButtonLbl(1, "信息");
                }
                break;
            case 0:
                {
                    GzEventManager.Instance().triggerEvent(48000, null);
                }
                break;
            case 1:
                {
                    UIManager.Instance.uiAnnoounce.getMessage();
                }
                break;
            case 2:
                {
                    Singleton<GameCountData>.Instance.clearAllCount();
                }
                break;
            case 3:
                {
                    GzTest.TEST_ANI = !GzTest.TEST_ANI;
                }
                break;
        }
    }

    /// <summary>
    /// Edits GzAdDebug.exitStep by +1, +5 or -1 with no bounds. Slot 4 toggles the update-match
    /// send switch, and slot 5 calls clearExitStep.
    /// </summary>
    public void initADDebug(int funIndex = -1)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, Singleton<GzAdDebug>.Instance.exitStep.ToString());
                    setButtonLbl(1, "+1");
                    setButtonLbl(2, "+5");
                    setButtonLbl(3, "-1");
                    setButtonLbl(4, Singleton<GzAdDebug>.Instance.DEBUG_NOT_SEND_UPDATE_MATCH ? "不发" : "发");
                    setButtonLbl(5, "清-1");
                }
                break;
            case 1:
                {
                    Singleton<GzAdDebug>.Instance.exitStep++;
                }
                break;
            case 2:
                {
                    Singleton<GzAdDebug>.Instance.exitStep+=5;
                }
                break;
            case 3:
                {
                    Singleton<GzAdDebug>.Instance.exitStep--;
                }
                break;
            case 4:
                {
                    Singleton<GzAdDebug>.Instance.DEBUG_NOT_SEND_UPDATE_MATCH = !Singleton<GzAdDebug>.Instance.DEBUG_NOT_SEND_UPDATE_MATCH;
                }
                break;
            case 5:
                {
                    Singleton<GzAdDebug>.Instance.clearExitStep();
                }
                break;
        }
    }

    /// <summary>
    /// Slots 1 and 2 change GzAdDebug.WAIT_TIME by 0.5 in either direction with no bounds. Slot 3
    /// logs the ad_cooldown integer read from GameConfig.
    /// </summary>
    public void initADDebug2(int funIndex = -1)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, Singleton<GzAdDebug>.Instance.WAIT_TIME.ToString());
                    setButtonLbl(1, "+0.5");
                    setButtonLbl(2, "-0.5");
                    setButtonLbl(3, "广告冷确");
                }
                break;
            case 1:
                {
                    Singleton<GzAdDebug>.Instance.WAIT_TIME += 0.5f;
                }
                break;
            case 2:
                {
                    Singleton<GzAdDebug>.Instance.WAIT_TIME -=0.5f;
                }
                break;
            case 3:
                {
                    Debug.LogError("广告冷确时间" + GameConfig.GetValueOfInt("ad_cooldown"));
                }
                break;
        }
    }
    /// <summary>
    /// Cash-withdrawal test tool. The cash item is looked up from the test type and index before
    /// the switch, so slots 3 and 4 mark the item that was selected before this press. The label
    /// pass runs the lookup again and shows any newly selected item.
    /// </summary>
    public void initPickupLogic(int funIndex)
    {
        CashDictItem cashDictItem = CashDictManager.Instance.getCashDictItemOfFirstCashIndex(GzTest.test_pick_type, GzTest.test_pick_index);
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzTest.TEST_PICK ? "测提现" : "提现");
                    setButtonLbl(1, GzTest.test_pick_type.ToString());
                    if (cashDictItem != null)
                    {
                        setButtonLbl(2, cashDictItem.showName + ":" + GzTest.test_pick_index);
                    }
                    else
                    {
                        setButtonLbl(2, "无:" + GzTest.test_pick_index);
                    }
                    setButtonLbl(3, "设置提取");
                    setButtonLbl(4, "设置未提");
                    setButtonLbl(5, "清所有");
                }
                break;
            case 0:
                {
                    // The show-condition flag is kept equal to the withdrawal test flag every time
                    // the test flag flips.
                    GzTest.TEST_PICK = !GzTest.TEST_PICK;
                    GzTest.TEST_PICKUP_SHOW_CONDITION = GzTest.TEST_PICK;
                }
                break;
            case 1:
                {
                    PickType type = GzTest.test_pick_type;
                    // Toggles between PT_DEFAULT and PT_TURN; any other value also goes back to
                    // PT_DEFAULT.
                    switch(type)
                    {
                        case PickType.PT_DEFAULT:
                            {
                                GzTest.test_pick_type = PickType.PT_TURN;
                            }break;
                        default:
                            {
                                GzTest.test_pick_type = PickType.PT_DEFAULT;
                            }break;
                    }
                }
                break;
            case 2:
                {
                    // Cycles the test index through 0 to 6. For example, 6 becomes 7 and then
                    // wraps to 0.
                    GzTest.test_pick_index++;
                    if (GzTest.test_pick_index > 6)
                    {
                        GzTest.test_pick_index = 0;
                    }
                }
                break;
            case 3:
                {
                    if (cashDictItem != null)
                    {
                        cashDictItem.isBuyFlag = true;
                    }
                }
                break;
            case 4:
                {
                    if (cashDictItem != null)
                    {
                        cashDictItem.isBuyFlag = false;
                    }
                }
                break;
            case 5:
                {
                    CashDictManager.Instance.testClearAllFirstPickup();
                }
                break;
        }
        // Runs after every call, including the -1 label pass. A press through funLogic therefore
        // calls openUI twice: once after the action and once after relabelling.
        UIManager.Instance.uiPickupCash.openUI();
    }
    /// <summary>
    /// Withdrawal-condition tool. Each slot calls a GameSignManager test helper that adds or
    /// removes sign-in, activity or friend progress. The withdrawal UI is then opened, in the label
    /// pass too.
    /// </summary>
    public void initPickupCondition(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "签到+");
                    setButtonLbl(1, "签到-");
                    setButtonLbl(2, "活跃+");
                    setButtonLbl(3, "活跃-");
                    setButtonLbl(4, "好友+");
                    setButtonLbl(5, "好友-");
                }
                break;
            case 0:
                {
                    GameSignManager.Instance.testAddSign();
                }
                break;
            case 1:
                {
                    GameSignManager.Instance.testSubSign();
                }
                break;
            case 2:
                {
                    GameSignManager.Instance.testAddActivity();
                }
                break;
            case 3:
                {
                    GameSignManager.Instance.testSubActivity();
                }
                break;
            case 4:
                {
                    GameSignManager.Instance.testAddFriend();
                }
                break;
            case 5:
                {
                    GameSignManager.Instance.testSubFriend();
                }
                break;
        }
        UIManager.Instance.uiPickupCash.openUI();
    }
    /// <summary>
    /// Simulates withdrawal results. Slots 0 and 1 select the test type and index the same way as
    /// initPickupLogic. Slots 2 to 4 show a success, pending or failure tip, and each requests the
    /// record list.
    /// </summary>
    public void initPickupProtocol(int funIndex)
    {
        CashDictItem cashDictItem = CashDictManager.Instance.getCashDictItemOfFirstCashIndex(GzTest.test_pick_type, GzTest.test_pick_index);
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, GzTest.test_pick_type.ToString());
                    if (cashDictItem != null)
                    {
                        setButtonLbl(1, cashDictItem.showName + ":" + GzTest.test_pick_index);
                    }
                    else
                    {
                        setButtonLbl(1, "无:" + GzTest.test_pick_index);
                    }
                    setButtonLbl(2, "测成功");
                    setButtonLbl(3, "测待待");
                    setButtonLbl(4, "测失败");
                }
                break;
            case 0:
                {
                    PickType type = GzTest.test_pick_type;
                    switch (type)
                    {
                        case PickType.PT_DEFAULT:
                            {
                                GzTest.test_pick_type = PickType.PT_TURN;
                            }
                            break;
                        default:
                            {
                                GzTest.test_pick_type = PickType.PT_DEFAULT;
                            }
                            break;
                    }
                }
                break;
            case 1:
                {
                    GzTest.test_pick_index++;
                    if (GzTest.test_pick_index > 6)
                    {
                        GzTest.test_pick_index = 0;
                    }
                }
                break;
            case 2:
                {
                    UI_Tips.ShowTips("提现成功");
                    // Success and pending fire the same two events; only the parameter given to
                    // event 25002 differs, 2 for success and 1 for pending. The failure case fires
                    // neither.
                    GzEventManager.Instance().triggerEvent(25002, GzEventParam.GetParam(2, null));
                    GzEventManager.Instance().triggerEvent(21005, null);
                    SendProtocolLogic.SendProtocol_RecordList();
                }
                break;
            case 3:
                {
                    UI_Tips.ShowTips("提现中，请耐心等待");
                    GzEventManager.Instance().triggerEvent(25002, GzEventParam.GetParam(1, null));
                    GzEventManager.Instance().triggerEvent(21005, null);
                    SendProtocolLogic.SendProtocol_RecordList();
                }
                break;
            case 4:
                {
                    UI_Tips.ShowTips("提现失败");
                    SendProtocolLogic.SendProtocol_RecordList();
                }
                break;
        }
    }
    /// <summary>
    /// Share-turntable test tool. Slots 0 to 2 change the day's effective share count by +1, +10 or
    /// -1, and the share-red UI is refreshed after every call, including the label pass.
    /// </summary>
    public void initShareTurnTest(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "当前"+Singleton<GameShareRedData>.Instance.curDayTurnShareRedEffCount);
                    setButtonLbl(1, "+10");
                    setButtonLbl(2, "+-1");
                    setButtonLbl(3, GzTest.TEST_TURN_SHARE_RED_TABLE_INDEX+"");
                    setButtonLbl(4, "转");
                }
                break;
            case 0:
                {
                    Singleton<GameShareRedData>.Instance.curDayTurnShareRedEffCount++;
                }
                break;
            case 1:
                {
                    Singleton<GameShareRedData>.Instance.curDayTurnShareRedEffCount+=10;
                }
                break;
            case 2:
                {
                    Singleton<GameShareRedData>.Instance.curDayTurnShareRedEffCount-=1;
                }
                break;
            case 3:
                {
                    // Cycles the forced result index through 1 to 8. For example, 8 becomes 9 and
                    // then wraps to 1.
                    GzTest.TEST_TURN_SHARE_RED_TABLE_INDEX++;
                    if(GzTest.TEST_TURN_SHARE_RED_TABLE_INDEX > 8)
                    {
                        GzTest.TEST_TURN_SHARE_RED_TABLE_INDEX = 1;
                    }
                }
                break;
            case 4:
                {
                    // Builds a fake draw result for the UI's current table, with lastNum 10 and
                    // the chosen index, and feeds it to luckDrawSuccess. rewardNum is not set
                    // here.
                    Protocol_Data_Turntable protocol = null;
                    protocol = new Protocol_Data_Turntable();
                    protocol.tableId = UIManager.Instance.uiShareRed.getTableID();
                    protocol.lastNum = 10;
                    protocol.index = GzTest.TEST_TURN_SHARE_RED_TABLE_INDEX;
                    UIManager.Instance.uiShareRed.luckDrawSuccess(protocol);
                }
                break;
        }
        UIManager.Instance.uiShareRed.refresh();
    }

    /// <summary>
    /// Slot 0 opens the public dialog with a fixed test text; slot 1 sends the ad UUID update
    /// protocol.
    /// </summary>
    public void initPublicDialog(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "测试弹");
                    setButtonLbl(1, "更新广告");
                }
                break;
            case 0:
                {
                    UI_PublicDialog.Open("测试弹");
                }
                break;
            case 1:
                {
                    SendProtocolLogic.SendProtocol_UpdateADUUID();
                }
                break;
        }
    }
    /// <summary>
    /// Box tool. Slot 0 asks GameLogic to add a box with false as its argument, slot 1 clears the
    /// box counter, and slot 2 logs how many boxes can still be created today.
    /// </summary>
    public void initBox(int funIndex)
    {
        switch (funIndex)
        {
            case -1:
                {
                    setButtonLbl(0, "生成");
                    setButtonLbl(1, "清次数");
                    setButtonLbl(2, "信息");
                }
                break;
            case 0:
                {
                    Singleton<GameLogic>.Instance.addBoxLogic(false);
                }
                break;
            case 1:
                {
                    Singleton<GameCountData>.Instance.clearCount(CountType.CT_BOX_COUNT);
                }
                break;
            case 2:
                {
                    StringBuffer message = new StringBuffer();

                    // Remaining count is the configured daily maximum minus the boxes counted so
                    // far. For example, a maximum of 5 with 2 counted logs 3. It goes negative if
                    // the count is above the maximum.
                    message.append("今日还可生成" + (GameConfig.GetMaxCreateBoxCount() - Singleton<GameCountData>.Instance.getCount(CountType.CT_BOX_COUNT)));
                    Debug.LogError(message.getMessage());
                }
                break;
        }
    }
}
