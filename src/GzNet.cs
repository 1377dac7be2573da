/*
 * Reports network reachability from Application.internetReachability: NetAvailable is false only
 * for NotReachable, and IsWifi is true only for ReachableViaLocalAreaNetwork. Update rewrites sta
 * every frame, so it always holds the latest status text.
 */
using UnityEngine;

/*网络结点类型枚举，以标记不同的设备和网络情况  1:无 2:wan 3:wifi */
public class GzNet : MonoBehaviour {

    public string sta;

	void Start () {
		
	}

    public static bool NetAvailable
    {
        get
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return false;
            }
            return true;
        }
    }
    // 是否为无线
    public static bool IsWifi
    {
        // Mobile data reports ReachableViaCarrierDataNetwork, so it counts as not wifi.
        get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    // Update is called once per frame
    void Update () {
        sta = this.getMessage();
	}
    public void showSta()
    {
        Debug.LogError(this.getMessage());
    }
    public string getMessage()
    {
        StringBuffer buf=new StringBuffer();
        if( NetAvailable)
        {
            buf.append("有网");
            if (IsWifi)
            {
                buf.append("是WIFI");
            }
            else
            {
                buf.append("非WIFI");
            }
        }
        else
        {
            buf.append("无网");
        }
        return buf.getMessage();
    }
}
