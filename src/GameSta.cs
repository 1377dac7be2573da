using UnityEngine;




/// <summary>
/// 游戏公共状态数据
/// 游戏的状态 释放需要清空当前数据
/// 登陆状态 还有载的状态 对象池的状态 重新登陆状态等等
/// 
/// 这个文件管理的数据不参与存储需要放到这个地方 这个地址管理的是数据不是状态
/// </summary>
public class GameSta : SingletonMono<GameSta> {

	//游戏的主状态
	public MainStaType mainSta;
	//游戏的加载状态
	public LoadSta loadSta;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void init()
	{
		mainSta = MainStaType.MST_INIT;
		loadSta = LoadSta.LS_NULL;
	}

}
