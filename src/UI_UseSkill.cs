/*
 * Plays the skill-use cut-in for a ViewBattleOfRole sent with event 40000. It instantiates the
 * role's model under roleModeNode, mirrors the layout for the role's team, slides the model in and
 * fades a background flash. It then starts playSkill, a timed coroutine that triggers the role and
 * effect animations and shows, then hides, the skill-name texts. Event 40001 runs hide through
 * closeUI: it turns off the model node, destroys the instantiated model and stops the effect.
 * Update's test flags flip the team or replay the cut-in from the Inspector.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗界面 : 滋滋滋的特效
/// </summary>
public class UI_UseSkill : ABS_UI, GzEventInterface
{
    private GzEventSystem eventSystem = new GzEventSystem();
    public TeamType teamID;
    public bool test_change;
    public bool test_show;


    public List<GameObject> changeTeamList = new List<GameObject>();
    public GameObject roleModeNode;
    public GameObject roleModeMovePosition;
    public AniEvent viewRoleAni;
    public Animator useSkillEffectAni;

    public GameObject topEffectGO;
    public UnityEngine.UI.Text txt_word2;

    public UnityEngine.UI.Text txt_skill_name;

    public List<UnityEngine.UI.Text> txt_skill_name_list;
    public GameObject txt_skill_name_node;

    public UnityEngine.UI.Image img_skill_effect_bg;

    public float show_word_time = 0.5f;

    public float effectTime = 0.4f;
    void Start()
    {

    }
    public override void init()
    {
        txt_word2.gameObject.SetActive(false);
        txt_skill_name_node.gameObject.SetActive(false);
        eventSystem.addEvent(40000, this);
        eventSystem.addEvent(40001, this);
    }

    /// <summary>
    /// 关闭界面后不能自动清空 因为 动画 特效容易持续不稳定
    /// 应当自己进行关闭 节省cpu开支
    /// </summary>
    public void hide()
    {
        roleModeNode.gameObject.SetActive(false);
        if (viewRoleAni != null)
        {
            Destroy(viewRoleAni.gameObject);

        }
        // The animator is signalled only while its object is active.
        if (useSkillEffectAni.gameObject.activeSelf)
        {
            useSkillEffectAni.SetBool("playEffect", false);
        }

        topEffectGO.gameObject.SetActive(false);
    }
    void Update()
    {
        if (test_change)
        {
            test_change = false;
            // Toggles teamID between the TeamType values 0 and 1.
            teamID = (TeamType)(1 - (int)teamID);
            reChangeTeam();
        }
        if (test_show)
        {
            test_show = false;
            useSkillLogic(null);
        }
    }
    public void reChangeTeam()
    {
        for (int i = 0; i < changeTeamList.Count; i++)
        {
            // Team 0 keeps normal scale; any other team sets x scale to -1, mirroring the listed
            // objects and the model's parent.
            if (teamID == 0)
            {
                changeTeamList[i].transform.localScale = Vector3.one;
                roleModeNode.transform.parent.localScale = Vector3.one;
            }
            else
            {
                changeTeamList[i].transform.localScale = new Vector3(-1, 1, 1);

                roleModeNode.transform.parent.localScale = new Vector3(-1, 1, 1);
            }
        }
    }
    public void gzEventListener(int key, GzEventParam eventParam = null)
    {
        switch (key)
        {
            //使用技能
            case 40000:
                useSkillLogic(eventParam);
                break;
            //关闭界面
            case 40001:
                closeUI();
                break;
        }
    }
    string role_skill_name = "";
    public void useSkillLogic(GzEventParam param)
    {
        gameObject.SetActive(true);
        useSkillEffectAni.gameObject.SetActive(false);

        // objParam must be a ViewBattleOfRole; the cast throws otherwise.
        ViewBattleOfRole role = (ViewBattleOfRole)param.objParam;

        role_skill_name = role.battleRoleData.getBattleDictRoleItem().skill_name;


        // A new model is instantiated on every call and kept in viewRoleAni, which hide later
        // destroys.
        GameObject path = UtilOfPrefab.GetRoleOfGameObject(role.battleRoleData.role_id);
        path.transform.parent = roleModeNode.transform;
        path.transform.localScale = new Vector3(1, 1, 1);
        path.transform.localPosition = new Vector3(0, 0, 0);
        GzUnityTools.setMeshOrder(path, 20);
        viewRoleAni = path.AddComponent<AniEvent>();
        viewRoleAni.init();
        roleModeNode.gameObject.SetActive(true);
        viewRoleAni.gameObject.SetActive(true);

        // The coroutine gets the model as a parameter, so its steps target that model even if
        // viewRoleAni changes meanwhile.
        StartCoroutine(playSkill(viewRoleAni));


        teamID = role.teamID;
        reChangeTeam();

        Debug.LogError("字也要动");
        // The model slides from the origin to roleModeMovePosition.
        GzDoTween.tweenLocalMove(viewRoleAni.gameObject, roleModeMovePosition.transform.localPosition, ViewBattleAniManager.getTimeOfLogicOfAction(0.25f), null, Ease.Linear);

        topEffectGO.gameObject.SetActive(true);

        // The flash starts at 70 % alpha and fades to 0 over effectTime.
        img_skill_effect_bg.color = new Color(1, 1, 1, 0.7f);
        img_skill_effect_bg.DOFade(0, effectTime);

        setSkillName(role_skill_name);
    }

    public IEnumerator playSkill(AniEvent viewRoleAni)
    {
        // Before scaling, the three waits are 0.5, show_word_time and 2.0 - show_word_time. The
        // texts therefore appear at 0.5 + show_word_time and disappear at 2.5 in those units.
        yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfAction(0.5f));


        viewRoleAni.playUseSkillAni();
        useSkillEffectAni.Play("animation");
        useSkillEffectAni.gameObject.SetActive(true);
        yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfAction(show_word_time));

        txt_word2.gameObject.SetActive(true);

        txt_skill_name_node.gameObject.SetActive(true);

        yield return new WaitForSeconds(ViewBattleAniManager.getTimeOfLogicOfAction(2.0f - show_word_time));


        // Turning the effect off and switching it to its "null" state closes out this run; the
        // next run calls Play("animation") again before showing it.
        useSkillEffectAni.SetBool("playEffect", false);
        useSkillEffectAni.gameObject.SetActive(false);
        useSkillEffectAni.Play("null");
        

        txt_word2.gameObject.SetActive(false);
        txt_skill_name_node.gameObject.SetActive(false);
    }

    public string getRoleSkillName()
    {
        return role_skill_name;
    }
    public override void closeUI()
    {
        hide();
    }
    public override void onDestroyLogic()
    {
        eventSystem.onDestroy();
        Debug.LogError("有执行 UI_UseSkill 销毁事件");
    }

    public void setSkillName(string str)
    {
        // The single name text always shows role_skill_name, while the list shows str.
        // useSkillLogic passes role_skill_name, so both show the same text.
        txt_skill_name.text = role_skill_name;

        for (int i = 0; i < txt_skill_name_list.Count; i++)
        {
            txt_skill_name_list[i].text = str;
        }
    }
}
