/*
 * Two inspector flags, each cleared in Update before its action runs, trigger either a simulated
 * rewarded-video completion on AndroidGameManager or a readiness check through AD_CSJ.
 */
using UnityEngine;

public class TestAD : MonoBehaviour
{
    public bool test_reward_callback;
    
    public bool isPrepare;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (test_reward_callback) {
            // Reset before the call so one tick gives exactly one callback, not one per frame.
            test_reward_callback = false;
            test_reward_callbackLogic();
        }
        if (isPrepare) {
            isPrepare = false;
            isPrepareLogic();
        }
    }

    public void test_reward_callbackLogic() {
        Debug.LogError("测试回调");
        Singleton<AndroidGameManager>.Instance.LoadVideoComplete();
    }
    public void isPrepareLogic() {
        Debug.LogError("是否准备好奖励视频 ");
        AD_CSJ.Instance().isPrepareRewardADOfTest(true, false);
    }
}
