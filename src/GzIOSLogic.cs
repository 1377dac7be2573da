/*
 * Supplies the platform queries and actions the game calls on iOS as static methods that here
 * return fixed answers or only log: no WeChat, not a test build or test user, no IPv6, and a
 * screen scale of 2. Width and height are read from Unity's Screen. VALUE_IDFA and VALUE_VERDORID
 * are filled in by GzIOSCallBack when the native side reports them.
 */
using UnityEngine;

public class GzIOSLogic
{
	public static string VALUE_IDFA;
	public static string VALUE_VERDORID;
	public static void IOS_Logic_0(int type){
		Debug.LogError ("GzIOSLogic.IOS_Logic_0" + type);
	}

	public static void IOS_Logic_1(int type){
		Debug.LogError ("GzIOSLogic.IOS_Logic_1" + type);
	}

	/// <summary>
	/// 微信登录
	/// </summary>
	public static void RegisterWX(){
		// Reaches IOS_Logic_1 with type 1, which only writes a log line.
		IOS_Logic_1 (1);
	}


    /// <summary>
    /// 获取IOS宽度
    /// </summary>
    /// <returns>The I OS_ width.</returns>
    public static int GetIOS_Width(){
        return Screen.width;
	
	}
	public static int GetIOS_Height2(){
		return Screen.height;
	}
	public static int GetIOS_Height(){
		return Screen.height;

	}
	public static int GetIOS_ScreenScale(){
		return 2;
	}

	public static string GetDeveiceID(){
		Debug.LogError ("获得设备ID");
        // If the first read throws, the exception is dropped and the property is read again
        // outside the try, so a second failure reaches the caller.
        try
        {
            string str = SystemInfo.deviceUniqueIdentifier;
			Debug.LogError (str);
			return str;
		} catch (System.Exception) {
		}
		return SystemInfo.deviceUniqueIdentifier;
	}
	public static bool hasWeiXin(){
		return false;
	}
	public static bool IsTestLogic(){
		return false;
	}
	public static bool isIPV6(){
			return false;
	}
	public static int getIPV6Sta(){
		return 2;
	}

	/// <summary>
	/// 初始化广告
	/// </summary>
	public static void initAD(){
		Debug.LogError ("调用初始化广告");
	}

	/// <summary>
	/// Unlike the other members, this is an instance method, so it needs a GzIOSLogic object to
	/// call it.
	/// </summary>
	public bool hasNet(){
		return GzUnityTools.hasWWW ();
	}

	public static void testLogic(int index){
		Debug.LogError ("testLogic ios index"+index);
	}

	public static void GetIDFA(){
	}
	public static void GetVerdorid(){

	}
	public static void ShareText(string str){
		Debug.LogError ("调用分享" + str + " 准备到IOS");
	}
	public static void ShareImg(string fileName,bool isFriend){
	}

	public static void open_install_getInstallParmsCompleted(){
	}

	public static bool IsShowReport(){
		return false;
	}
	public static void DebugLog(string str){
	}

	public static bool No_Every_Log(){
		return false;
	}

    /// <summary>
    /// 是否是测试用户
    /// </summary>
    /// <returns><c>true</c>, if user is test user was ised, <c>false</c> otherwise.</returns>
    /// <param name="user_id">User identifier.</param>
    public static bool IsTestUser(string user_id){
		return false;
	}

}
