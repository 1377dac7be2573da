/*
 * An Inspector test harness for the ranking requests. Each bool is a one-shot trigger that Update
 * clears and then forwards to one SendProtocolLogic ranking call. change_stage instead switches
 * the match stage to stage_id and stage_sub_id through StageTempSystem. Triggers set together are
 * handled in a fixed order within one frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/**测试排名数据 */
public class TestRankProtocol : MonoBehaviour
{
    /// <summary>
    /// 测试发送的协议
    /// </summary>
    public bool sendGetUserRank = false;
    public bool sendGetRankReward = false;
    public bool sendGetMatchRank = false;
    public bool sendUpdateMatchRank = false;
    public bool sendGetComboRank = false;
    public bool sendGetFrontMatchRank = false;
    /// <summary>
    /// stage_id and stage_sub_id are read only by change_stageLogic.
    /// </summary>
    public int stage_id = 1;
    public int stage_sub_id = 1;
    public bool change_stage = false;

    // Use this for initialization
    void Start()
    {
       
    }
    
    // Update is called once per frame
    void Update()
    {
        if(sendGetUserRank)
        {
            // Clearing the flag first makes each tick send exactly one request.
            sendGetUserRank = false;
            sendGetUserRankLogic();
        }
        if (sendGetRankReward)
        {
            sendGetRankReward = false;
            sendGetRankRewardLogic();
        }
        if (sendGetMatchRank)
        {
            sendGetMatchRank = false;
            sendGetMatchRankLogic();
        }
        if(sendUpdateMatchRank)
        {
            sendUpdateMatchRank = false;
            sendUpdateMatchRankLogic();
        }
        if(sendGetComboRank)
        {
            sendGetComboRank = false;
            sendGetComboRankLogic();
        }
        if (sendGetFrontMatchRank)
        {
            sendGetFrontMatchRank = false;
            sendGetFrontMatchRankLogic();
        }
        if (change_stage)
        {
            change_stage = false;
            change_stageLogic();
        }

    }

    /** 发送获取用户排行 */
    public void sendGetUserRankLogic()
    {
        SendProtocolLogic.SendProtocol_GetUserMatchRankInfo();
    }

    /** 发送获取用户排行领取奖励 */
    public void sendGetRankRewardLogic()
    {
        SendProtocolLogic.SendProtocol_GetMatchReward();
    }

    /** 发送获取排行列表 */
    public void sendGetMatchRankLogic()
    {
        SendProtocolLogic.SendProtocol_GetMatchRank();
    }

    /** 发送更新排位进度 */
    public void sendUpdateMatchRankLogic()
    {
        SendProtocolLogic.SendProtocol_UpdateMatchProgress();
    }

    /** 发送获取连击排行 */
    public void sendGetComboRankLogic()
    {
        SendProtocolLogic.SendProtocol_GetComboRank();
    }

    /** 切换排位关卡 */
    public void change_stageLogic()
    {
        // Always targets the match stage, whichever stage is current, and passes the Inspector ids
        // with true as the third argument.
        StageTempSystem.Instance().getMatchStage().setStageID(stage_id, stage_sub_id, true);
    }

    /** 发送获取插播时的数据 */
    public void sendGetFrontMatchRankLogic()
    {
        SendProtocolLogic.SendProtocol_GetFrontMatchRank();
    }
}
