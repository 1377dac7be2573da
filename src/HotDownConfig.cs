using UnityEngine;





//这个是热更新的配置
public class HotDownConfig :Singleton<HotDownConfig>{

	//活跃度的配置
	public int oneDayActivityValue = 100;
	//普通宝箱的数量
	public int normal_num = 3;
	//中级宝箱的数量
	public int middle_num = 9;
	//高级宝箱的数量
	public int hight_num = 28;
	//超级宝箱的数量
	public int super_num = 58;
}
