/*
 * Unity component holding a role's animation event object, its model and blood objects, and a link
 * back to the role view.
 */
using UnityEngine;

public class ViewRoleAni : MonoBehaviour
{
    public AniEvent aniEvent;
    public ViewBattleOfRole viewBattleRole;
    public GameObject modePath;
    public GameObject bloodPath;

    // Use this for initialization
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void initComponent()
    {
        // Looks up the ViewBattleOfRole on the same GameObject; null when that object has none.
        viewBattleRole = this.GetComponent<ViewBattleOfRole>();
    }
}
