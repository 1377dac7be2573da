using UnityEngine;


//点赞系统和排行榜系统
public class RankManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
