/*
 * Debug singleton holding invincibility flags, a selected role id in the range 1..50 and a time
 * offset for that role. Switching roles resets the offset. The message methods read the role's
 * name and damage time from the role and animal dictionaries and fall back to fixed text or 0 when
 * the id is missing.
 */
using UnityEngine;

public class ViewAniTimeDebugging:Singleton<ViewAniTimeDebugging>
{
    public bool SELF_INVINCIBLE = false;
    public bool ENEMY_INVINCIBLE = false;
    public static bool FLAG_LOGIC = true;
    public float diffTime=0;
    public int role_id = 1;


    public void nextRole()
    {
        // role_id stops at 50: from 49 it moves to 50, and at 50 nothing changes.
        if (role_id<50)
        {
            role_id++;
            diffTime = 0;
        }
    }
    public void frontRole()
    {
        if (role_id > 1)
        {
            role_id--;
            diffTime = 0;
        }
    }
    public void adddTime(float time)
    {
        diffTime += time;
    }
    public void subTime(float time)
    {
        diffTime -= time;
        // Clamped at zero: 0.2 minus 0.5 leaves 0, while adddTime has no bound.
        if (diffTime < 0)
        {
            diffTime = 0;
        }
    }
    public string getMessage()
    {
        var dictItem = BattleDictRoleSystem.getInstance().getItemOfKey(role_id);
        if (dictItem == null)
        {
            return "角色不存在" + role_id;
        }
        else
        {
            return "角色" + role_id + ":" + dictItem.getAnimalDictItem().ani_name + " : " + diffTime;
        }
    }
    public string getRoleName()
    {
        var animalDictItem = AnimalDictSystem.Instance().getAnimalItemOfID(role_id);
        if (animalDictItem != null)
        {
            return animalDictItem.ani_name;
        }
        return "无";
    }
    public float getRoleTime()
    {
        var dictItem = BattleDictRoleSystem.getInstance().getItemOfKey(role_id);
        if (dictItem != null)
        {
            return dictItem.getDamageTime();
        }
        // 0 when the role id is missing from the dictionary.
        return 0;
    }

}
