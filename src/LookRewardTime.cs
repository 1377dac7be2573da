/*
 * Each frame, lowers every running cooldown in the shared LookAdCDTimeSystem list by the frame
 * time. A cooldown that reaches zero or less is marked over and refilled to the full length for
 * its next start.
 */
using UnityEngine;

public class LookRewardTime : MonoBehaviour {
    // Use this for initialization
    void Start() {
		
	}
	
	// Update is called once per frame
	void Update() {
		for(int i = 0;i< LookAdCDTimeSystem.GetInstance ().allLst.Count; i++) {
            if (!LookAdCDTimeSystem.GetInstance().allLst[i].isAdTimeOver) {
                LookAdCDTimeSystem.GetInstance().allLst[i].adCDTime -= Time.deltaTime;
                if (LookAdCDTimeSystem.GetInstance().allLst[i].adCDTime <= 0) {
                    LookAdCDTimeSystem.GetInstance().allLst[i].isAdTimeOver = true;
                    // The refill happens here, so a cooldown that has ended already holds the full
                    // time when SetIsAdTimeOverSta starts it again.
                    LookAdCDTimeSystem.GetInstance().allLst[i].adCDTime = LookAdCDTimeItem.GetMaxTime();
                }
            }
        }
	}
}
