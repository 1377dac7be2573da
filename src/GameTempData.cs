/*
 * Holds run-time state that this class does not save itself: one GameTempItem per StageModeType,
 * the WeChat binding mode, invite and recommender ids, the head texture and a list of cash ids.
 * The constructor creates items for modes 0 to SMT_END - 1. Later lookups find an item either by
 * the current mode's index from StageTempSystem or by key, which GameTempItem.getKey sets to the
 * mode's int. checkCurStageMaxLv decides whether a merged animal reaches a new level, and only in
 * that case runs GameLogic.newLvLogic and fires the new-level effect event.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 程序临时数据
/// </summary>
public class GameTempData : Singleton<GameTempData>
{
    private DefaultSystemOfVectorOfLong<GameTempItem> allTempItem = new DefaultSystemOfVectorOfLong<GameTempItem>();

    /// <summary>
    /// 检测服 配置数据
    /// </summary>
    public Protocol_ExamineVer CDN_Data = new Protocol_ExamineVer();

    /// <summary>
    /// 是否需要显示离线
    /// </summary>
    public bool showOffLine;

    public int offLineError;

    public const int MAX_RE_GET_OFF_LINE_COUNT = 1;



    //弹窗识别信息
    #region 弹窗相关数据
    //连续购买并翻倍次数
    public int comboAnimalDoubleLvCount = 0;
    
    #endregion



    /// <summary>
    /// 绑定微信回调状态0登录1绑定
    /// </summary>
    public int bindingWXcallBackSta = GameConstant.BDWXT_LOGIN;

    public bool isShowGuide = false;



    /// <summary>
    /// Starts as "-1"; GameServerData.saveAddReferrer saves whatever it holds under
    /// JS_ADD_REFERRER.
    /// </summary>
    public string recommendId = "-1";

    public string inviteCode;

    public int inviteCount;
    




    public bool canUseInvite = false;

    public GameTempData()
    {


        for (int i = 0; i < (int)StageModeType.SMT_END; ++i)
        {
            GameTempItem gti = new GameTempItem((StageModeType)i);
            allTempItem.putData(gti);
        }
    }



    public GameTempItem getCurStageTempItem()
    {
        return allTempItem.getItemOfIndex(StageTempSystem.Instance().getCurStageModeTypeOfInt());
    }


    public GameTempItem getDefaultStageTempItem()
    {
        return allTempItem.getItemOfIndex((int)StageModeType.SMT_DEFAULT);
    }
    public GameTempItem getMatchStageTempItem()
    {
        return allTempItem.getItemOfIndex((int)StageModeType.SMT_MATCH);
    }

    public void bindingWX(int type = GameConstant.BDWXT_LOGIN)
    {
        
        // Set before the SDK call so that GS_LoginData.SetWXCode or SetWXCodeError sees the mode
        // when it reads this field.
        bindingWXcallBackSta = type;
        SYRODOR_SDK.GetWXToken();
    }


    public string operatorvalue;
    public string opToken;
    /// <summary>
    /// 存储头象
    /// </summary>
    public Texture2D headTexture;

    /// <summary>
    /// Token
    /// </summary>
    public string token;

    public bool isHeadNull()
    {
        return headTexture == null;
    }





    public ShopVarData bestShopBuyData = new ShopVarData();
    

    public string www_signing_path = "";



    public List<int> firstBuyList = new List<int>();


    public int surplusBlankGetCount = 5;


    public bool isCashChange(int cashID)
    {

        // Linear scan. setCashChange appends without checking, so an id can appear more than once
        // and is still reported true.
        for (int i = 0; i < firstBuyList.Count; ++i)
        {
            if (firstBuyList[i] == cashID)
            {
                return true;
            }
        }
        return false;
    }
    public void setCashChange(int cashID)
    {


        firstBuyList.Add(cashID);
    }

    /// <summary>
    /// 获取最大级别
    /// </summary>
    /// <returns></returns>
    public int getCurStageMaxLv( StageModeType smt = StageModeType.SMT_NULL )
    {

        // SMT_NULL, the default, selects the current mode's item.
        if(smt == StageModeType.SMT_NULL)
        {
            return getCurStageTempItem().cur_stage_max_lv;
        }
        return getTempItem(smt).cur_stage_max_lv;

    }

    /// <summary>
    /// 获取通关活跃等级最大级别
    /// 如果当前小于38，返回当前，如果大于 返回37
    /// </summary>
    /// <returns></returns>
    public int getCurStageMaxLvOf37()
    {
        return getCurStageTempItem().getMaxLvOf37();
    }




    public ReturnData checkCurStageMaxLv(int oldLv,int newLv, int newAnimalID)
    {

        
        ReturnData re = new ReturnData();
        int cur_stage_max_lv = Singleton<GameTempData>.Instance.getCurStageMaxLv()  ;
        re.append("当前最大等级是" + cur_stage_max_lv);


        // Example: with current max 20, newLv 21 succeeds and runs the new-level logic, while
        // newLv 20 or lower fails.
        if (newLv > cur_stage_max_lv)
        {
            re.setSuccess();
            re.append("是新等级");
            Singleton<GameLogic>.Instance.newLvLogic(oldLv,newLv, newAnimalID);
            GzEventManager.Instance().triggerEvent(EventKeyConstant.EVENT_PLAY_NEW_LV_EFF);

        }
        else if ( newLv == GameConstant.MAX_LV_OF_DEFAULT_38 )
        {
            // Reached only when newLv is 38 and the current max is already 38 or more. The
            // new-animal view opens only in the default stage, and the result is still a failure.
            if (StageTempSystem.Instance().isDefaultStage())
                ViewColumnSystem.Instance().showNewLv(newAnimalID);
            re.append("已经有过38级了 只显示新动物UI ");
            re.setFAIL();
        }
        else
        {
            //小于当前最大等级出售动物，不会触发更新最大等级
            re.setFAIL();
            re.append("不是最前等级");
        }
        return re;
    }

    public GameTempItem getTempItem(StageModeType smt)
    {
        return allTempItem.getItemOfKey((int)smt);
    }


    /// <summary>
    /// Cached id returned by getLvUpPetID; it is 39 until setLvUpPetID runs.
    /// </summary>
    int lvUpPetID = 39;
    public void setLvUpPetID(int aniID)
    {
        lvUpPetID = aniID;
    }
    
    public int getLvUpPetID(bool reLoad = true)
    {
        int result = lvUpPetID;
        // The value is captured before the refresh request, so the caller gets the cached id, not
        // the one the request brings back.
        if(reLoad == true) SendProtocolLogic.SendProtocol_GetSynthesispet();
        return result;
        
    }
}
