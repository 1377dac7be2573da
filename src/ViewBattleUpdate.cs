/*
 * Unity component that calls updateLogic once per frame through Update and keeps a battle manager
 * reference with index, state and run fields alongside.
 */
using UnityEngine;
/// <summary>
/// 展示的自动运行部分
/// the view of battle can run by auto.
/// </summary>
public class ViewBattleUpdate : MonoBehaviour
{
    private ViewBattleManager viewBattleManager;
    public int curRoleIndex= 0;
    public int sta = 99;
    public bool run = false;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        updateLogic();
    }

    public void updateLogic()
    {

    }
}
