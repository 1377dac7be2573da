/*
 * Polls Application.internetReachability every frame, logs a message for the current connection
 * kind, and stores the enum's integer value in the public netSta field.
 */
using UnityEngine;
public class GzNetSta : MonoBehaviour
{

    public int netSta;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CheckNet();
    }

    void CheckNet()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                Debug.Log("网络已断开");
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                Debug.Log("wifi连接中");
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                Debug.Log("4G/3G网络连接中");
                break;
        }
        // Unity's enum values give 0 for NotReachable, 1 for ReachableViaCarrierDataNetwork and 2
        // for ReachableViaLocalAreaNetwork.
        netSta = (int)Application.internetReachability;
    }
}
