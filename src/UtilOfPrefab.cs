/*
 * Loads assets from Resources and builds scene objects from them. Role prefabs are cached in
 * roleMap by role ID and the view-role template in a static field, so each is loaded once, yet
 * every call instantiates a new copy. GetRoleOfViewBattleOfRole combines the two into one battle
 * view. The sprite helpers wrap whole textures into sprites, and the currency helpers map a
 * CurrencyType to a sprite path.
 */
using System;
using UnityEngine;

public class UtilOfPrefab
{
    /// <summary>
    /// Maps role ID to its loaded prefab; entries are only ever added, so a fallback prefab stays
    /// cached under the requested ID.
    /// </summary>
    static DefaultSystemOfMap roleMap = new DefaultSystemOfMap();

    private static ViewRoleAni viewRole_status = null;
    //获得一个 viewstatus

    public static ViewRoleAni GetRoleStatus()
    {
        // Loaded on first use; later calls only instantiate the cached template.
        if (viewRole_status == null)
        {
            viewRole_status = Resources.Load<GameObject>("role_mode/viewrole").GetComponent<ViewRoleAni>();
        }

        GameObject gm = GameObject.Instantiate(viewRole_status.gameObject);
        gm.name = "role";
        return gm.GetComponent<ViewRoleAni>();
    }


    //根据角色ID 获得角色gameobject 会自动创建新物体
    public static GameObject GetRoleOfGameObject(int role_id)
    {
        
        StringBuffer sb = new StringBuffer();
        sb.append("获得一个角色模型" + role_id);
        
        GameObject newGm = null;
        KeyValue kv = roleMap.getKeyValueOfKey(role_id);
        // On a cache miss the prefab is loaded; if role<id> is absent, role1 is used and cached
        // under the requested ID, so later calls skip both the lookup and the error log.
        if (kv == null)
        {
            sb.append("角色源不存在");
            newGm = Resources.Load<GameObject>("role_mode/role" + role_id);
            sb.append("获得res 是否存在" + (newGm != null));
            if (newGm == null)
            {
                Debug.LogError("异常 角色 "+role_id+"不存在 用0代替");
                newGm = Resources.Load<GameObject>("role_mode/role" + 1);
            }

            kv = new KeyValue(role_id, newGm);
            roleMap.putData(kv);
        }
        else
        {
            sb.append("角色源存在");
            newGm = kv.getValueOfGameObject();
        }

        // Every call instantiates a new object named mode from the cached prefab.
        GameObject go = GameObject.Instantiate(newGm) as GameObject;
        go.name = "mode";
        return go;
    }

    //根据角色id 返回一个图片状态的ViewBattleOfRole
    public static ViewBattleOfRole GetRoleOfViewBattleOfRole(int role_id, Transform node = null, bool needFlip = false)
    {
        // The template instance supplies ViewBattleOfRole and ViewBattleOfRoleBlood, and the role
        // model becomes a child of its modePath at the local origin.
        ViewRoleAni root = GetRoleStatus();
        ViewBattleOfRole result = root.gameObject.GetComponent<ViewBattleOfRole>();
        GameObject gm = GetRoleOfGameObject(role_id);
        result.roleAni = root;
        
        root.initComponent();

        result.viewBlood = result.GetComponent<ViewBattleOfRoleBlood>();
        gm.transform.parent = root.modePath.transform;
        gm.transform.localPosition = new Vector3(0,0,0);

        // Flipping mirrors the model with a negative x scale.
        if (needFlip)
        {
            gm.transform.localScale = new Vector3(-1,1,1);
        }
        else
        {
            gm.transform.localScale = Vector3.one;
        }
        // AniEvent is added to the model itself and given a back-reference to root.
        root.aniEvent = gm.AddComponent<AniEvent>();
        root.aniEvent.init();
        root.aniEvent.viewRoleAni = root;

        result.name = "role" + role_id;
        // A null node leaves the result at the scene root.
        result.transform.parent = node;
        result.transform.localPosition = new Vector3(0,0,0);
        result.transform.localScale = Vector3.one;

        return result;
    }

    public static Texture2D GetRoleHeadT2d(string role_name)
    {
        return Resources.Load<Texture2D>("role_img/" + role_name);
    }

    public static Texture2D GetT2d(string t2dPath)
    {
        return Resources.Load<Texture2D>(t2dPath);
    }

    /// <summary>
    /// Returns null and logs when the texture is missing; the sprite covers the whole texture with
    /// its pivot at the bottom-left corner.
    /// </summary>
    public static Sprite GetRoleHeadSprite(string role_ani_id)
    {
        
        Texture2D t2d = GetRoleHeadT2d(role_ani_id);
        if (t2d == null)
        {

            Debug.LogError("t2d = " + role_ani_id);
            return null;
        }

        return Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0, 0));
    }

    public static Sprite GetSpriteOfTexture2D(Texture2D t2d)
    {
        return Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0, 0));
    }

    public static Sprite GetSprite2(string relativePath, bool clone = false)
    {
        var t2d = Resources.Load<Texture2D>(relativePath);
        return Sprite.Create(t2d, new Rect(0, 0, t2d.width, t2d.height), new Vector2(0, 0));
    }
    
    public static Sprite GetSprite(string relativePath, bool clone = false)
    {
        // Any exception during loading is caught and leaves s null; like a missing asset, this
        // logs, shows a debug tip and returns null.
        Sprite s = null;
        var obj = Resources.Load(relativePath,typeof(Sprite));
        try
        {
            
            if (clone)
            {
                // With clone set, a copy of the loaded sprite is returned; without it, the shared
                // asset itself.
                if (obj!=null)
                    s = Texture2D.Instantiate(obj) as Sprite;
            }
            else
            {
                s = obj as Sprite;
            }
        }
        catch (Exception e)
        {
        }

        if (s == null)
        {
            Debug.LogError("加载"+relativePath+"时出错");
            UI_Tips.ShowDebugTips("加载" + relativePath + "时出错");
        }

        return s;
    }

    public static UIShopItemCombo GetShopCombo(GameObject node)
    {
        
        // Parents the new one_line combo under node and resets its scale to 1.
        UIShopItemCombo combo = GameObject.Instantiate(Resources.Load<GameObject>("ui/shop_item/one_line")).GetComponent<UIShopItemCombo>();
        combo.transform.parent = node.transform;
        combo.transform.localScale = new Vector3(1,1,1);
        return combo;
    }

    public static Sprite GetCurCurrencySprite()
    {
        return GetCurrencySprite(CurrencySystem.Instance().getCurStageCurrencyType());
    }

    public static Sprite GetCurrencySprite(CurrencyType ct)
    {
        string path = "";

        // Currency types not listed fall back to the coin icon.
        switch (ct)
        {
            case CurrencyType.Coin:
                path = "public/icon_currency_coin_small";
                break;
            case CurrencyType.Diamonds:
                path = "public/icon_currency_diamond_small";
                break;
            case CurrencyType.Match:
                path = "public/icon_currency_match_small";
                break;
            case CurrencyType.Score:
                path = "public/icon_currency_score_small";
                break;
            default:
                path = "public/icon_currency_coin_small";
                break;
        }

        return GetSprite(path);
    }

    //图标尺寸 (GetCurrencySpriteOf 的 size)
    public static class IconSizeType { public const int Small = 0; public const int Big = 3; }

    /// <summary>
    /// size selects one of five path tables, 0 to 4, with IconSizeType naming 0 and 3; the entry is
    /// arr[(int)ct - 1], so enum value 1 takes the first path. Tables 1 and 2 have five entries and
    /// the others six.
    /// </summary>
    public static Sprite GetCurrencySpriteOf(CurrencyType ct, int size = 0)
    {
        string[] arr = null;
        switch (size)
        {
            case 0:
                arr = new string[]
                {
                    "public/icon_currency_coin_small",
                    "public/icon_currency_diamond_small",
                    "public/icon_currency_red_small",
                    "public/icon_currency_score_small",
                    "public/icon_currency_invitation_small",
                    "public/icon_currency_match_small",
                };
                break;
            case 1:
                arr = new string[]
                {
                    "public/reward_little_coin",
                    "public/reward_little_diamond",
                    "public/icon_currency_red_small",
                    "public/icon_currency_score_small",
                    "public/icon_currency_invitation_small",

                };
                break;
            case 2:
                arr = new string[]
                {
                    "public/reward_mid_coin",
                    "public/reward_little_diamond",
                    "public/icon_currency_red_small",
                    "public/icon_currency_score_small",
                    "public/icon_currency_invitation_small",

                };
                break;
            case 3:
                arr = new string[]
                {
                    "public/reward_large_coin",
                    "public/icon_currency_diamond_big",
                    "public/icon_currency_red_small",
                    "public/icon_currency_score_big",
                    "public/icon_currency_invitation_small",
                    "public/icon_match",
                };
                break;

            case 4:
                arr = new string[]
                {
                    "public/icon_currency_coin_super",
                    "public/icon_currency_diamond_big",
                    "public/icon_currency_red_small",
                    "public/icon_currency_score_big",
                    "public/icon_currency_invitation_small",
                    "public/icon_match",
                };
                break;
        }

        return GetSprite2(arr[(int)ct - 1]);
    }

    public static GameObject LoadPrefab(string path, Transform father = null)
    {
        
        GameObject go = Resources.Load<GameObject>(path);
        // The prefab's name is reapplied because Instantiate gives the copy a (Clone) suffix; when
        // a father is given, the copy is parented there at zero local position and unit scale.
        string pName = go.name;
        go = GameObject.Instantiate(go) as GameObject;
        if (father != null)
        {
            go.transform.parent = father;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
        }
        go.name = pName;

        return go;
    }
}
