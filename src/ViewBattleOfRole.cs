/*
 * Binds one battle slot's visuals, its animation model and its blood bar, to a BattleRole. Life
 * state, ids and message text are all delegated to that data. The blood view is refreshed by
 * copying maxBlood and curBlood from the data into ViewBattleOfRoleBlood, while the show and hide
 * helpers either toggle or shrink the animation's aniEvent object.
 */
using System.Collections;
using UnityEngine;

public class ViewBattleOfRole : MonoBehaviour
{
    public BattleRole battleRoleData;

    /*阵营ID*/
    public TeamType teamID = TeamType.TT_NULL;

    
    public ViewRoleAni roleAni;
    /*角色血量*/
    public ViewBattleOfRoleBlood viewBlood;
    /// <summary>
    /// Position in the team; reOrder also uses it as the mesh sort order.
    /// </summary>
    public int index = 0;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void initData()
    {

    }

    /// <summary>
    /// 销毁角色视图
    /// </summary>
    public void destroyView()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// 返回自身的信息
    /// </summary>
    /// <returns></returns>
    public string getMessage()
    {
        StringBuffer sb = new StringBuffer();
        sb.append("小队" + teamID.ToString() + "第 " + index + "个位置");
        if (battleRoleData.hasRole())
        {
            sb.append("有角色");
            sb.append(battleRoleData.role_id);
            sb.append("是否活着" + battleRoleData.isLive().ToString());
        } else
        {
            sb.append("没有角色");
        }
        return sb.getMessage();
    }

    public string getTeamMessage()
    {
        return battleRoleData.getTeamMessage();
    }
    public bool isLive()
    {
        return battleRoleData.isLive();
    }
    public bool isDie()
    {
        return battleRoleData.isDie();
    }


    /// <summary>
    /// 获得打印文字
    /// </summary>
    /// <returns></returns>
    public string getShorBattleMessage()
    {
        return battleRoleData.getShorBattleMessage();
    }

    /// <summary>
    /// 判断当前角色是不是我自己的阵营
    /// </summary>
    /// <returns></returns>
    public bool isSelfTeam()
    {
        return teamID == TeamType.TT_SELF;
    }
    /// <summary>
    /// 判断当前角色是不是敌人阵营
    /// </summary>
    /// <returns></returns>
    public bool isEnemyTeam()
    {
        return teamID == TeamType.TT_ENEMY;
    }
    /// <summary>
    /// 获取自己的小队
    /// </summary>
    /// <returns></returns>
    public ViewBattleOfTeam getViewTeam()
    {
        // Uses teamID as an index into the manager's team array, so it must hold a real team value
        // first.
        return SingletonMono<ViewBattleManager>.Instance.view_team[(int)teamID];
    }
    /// <summary>
    /// 移动面向
    /// </summary>
    /// <returns></returns>
    public bool isMoveFace()
    {
        return battleRoleData.isMoveFace();
    }


    /// <summary>
    /// 重新设置血量
    /// </summary>
    public void reSetBlood ()
    {
        // Resets the data's blood before copying both values, and also re-enables the model, which
        // undoes an earlier hideMode.
        battleRoleData.reSetCurBlood();
        viewBlood.maxBlood = battleRoleData.maxBlood;
        viewBlood.curBlood = battleRoleData.curBlood;
        viewBlood.refresh();
        roleAni.aniEvent.gameObject.SetActive(true);
    }
    /// <summary>
    /// 刷新血量
    /// </summary>
    public void refreshBlood()
    {
        viewBlood.maxBlood = battleRoleData.maxBlood;
        viewBlood.curBlood = battleRoleData.curBlood;
        viewBlood.refresh();
    }
    /// <summary>
    /// 进入战斗
    /// </summary>
    public void inBattle()
    {
        //血条初始化
        viewBlood.init (battleRoleData.getLv(),teamID);
        // The bar's sprites and level are set before reSetBlood fills in the values.
        reSetBlood();
    }

    public void hideMode()
    {
        roleAni.aniEvent.gameObject.SetActive(false);
    }

    public void hideModeOfScale()
    {
        // Shrinks the model instead of deactivating it, so the object stays active;
        // showModeOfScale restores scale one.
        roleAni.aniEvent.gameObject.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
    }

    public void showMode ()
    {
        roleAni.aniEvent.gameObject.SetActive(true);
    }
    public void showModeOfScale()
    {
        roleAni.aniEvent.gameObject.transform.localScale = Vector3.one;
    }
    public void playInBattleEffect (float time = 0.3f)
    {
        hideModeOfScale();
        // The model stays shrunk for the given time, 0.3 seconds by default. The coroutine runs on
        // this object, so it stops if the object is destroyed or deactivated first.
        StartCoroutine(inBattleEffectLogic (time));
    }
    public IEnumerator inBattleEffectLogic (float time = 0.3f)
    {
        yield return new WaitForSeconds(time);
        showModeOfScale();
    }

    public int getRoleID()
    {
        return battleRoleData.role_id;
    }

    public void setTopOrder ()
    {
        GzUnityTools.setMeshOrder(roleAni.aniEvent.gameObject, 5);
    }

    public void reOrder ()
    {
        GzUnityTools.setMeshOrder(roleAni.aniEvent.gameObject, index);
    }

    public void subBloodAni (string bloodValue)
    {
        // Changes only the view's bar; the BattleRole data keeps its own blood value.
        viewBlood.subBlood(bloodValue);
    }
}
