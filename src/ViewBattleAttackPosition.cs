using UnityEngine;

public class ViewBattleAttackPosition : MonoBehaviour {


    public Transform standPositon;


    public Transform attackPosition0;
    public Transform attackPosition1;



    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
