/*
 * Shows the player's profile and settings: name and ID, the highest animal reached with its level
 * progress, the head image, and the music and sound toggles. openUI shows the sub UI and rebuilds
 * everything through initInfo, and closeUI hides the sub UI again. The help button switches
 * between two content nodes, and the audio buttons flip the shared GzSound flags and save them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Setting : ABS_UI
{
    public Text text_name;
    public Text text_id;
    public Text text_lv;

    public Text text_top_mouse_name;
    public RawImage icon_top_mouse;

    public Sprite[] help_image_list;
    public Image icon_btn_help;

    public GameObject node1;
    public Image slider;

    public Text slider_num;

    public GameObject node2;

    public Image icon_btn_music;
    public Image icon_btn_sound_effect;

    public Sprite[] close_open_image_list;

    bool isPressHelpBtn;

    public RawImage head_icon;
    public const float MAX_LV_MOUSE = 38;

    public GameObject iosHideNode;
    public Image iosHideBg;

    public override void init()
    {
        // Under IOS_Examine, iosHideNode is hidden and the background fill is cut to 0.41;
        // otherwise the fill is full.
        if (IOS_Examine.IsIOSExamine())
        {
            iosHideNode.SetActive(false);
            iosHideBg.fillAmount = 0.41F;
        }
        else
        {
            iosHideBg.fillAmount = 1.0F;
        }
    }

    public override void openUI()
    {
        base.openUI();
        UIManager.ShowSubUI();
        initInfo();
    }

    public int getNeedShowMax()
    {
        return Singleton<GameTempData>.Instance.getDefaultStageTempItem().getShowRankAnimal();
    }
    public void initInfo()
    {
        isPressHelpBtn = false;
        // Every open starts in the first help state with node1 visible, whatever was toggled last
        // time.
        icon_btn_help.sprite = help_image_list[0];
        node1.SetActive(true);
        node2.SetActive(false);

        text_name.text = Singleton<GameServerData>.Instance.gsLoginData.getName();
        text_id.text = "ID:" + Singleton<GameServerData>.Instance.gsLoginData.userId;

        

        int tempMax = getNeedShowMax();
        text_top_mouse_name.text = AnimalDictSystem.Instance().getAnimalItemOfID(tempMax).ani_name;
        icon_top_mouse.texture = UtilOfPrefab.GetRoleHeadT2d(tempMax.ToString());

        
        // Sprite index 0 is used while a flag is on and 1 while it is off; the toggle buttons
        // below use the same mapping.
        icon_btn_music.sprite = close_open_image_list[GzSound.playBackAudioFlag?0:1];
        icon_btn_sound_effect.sprite = close_open_image_list[GzSound.playAudioFlag ? 0 : 1];


        // The clamp comes after the name and icon are set, so those still use the unclamped animal
        // id.
        if (tempMax > MAX_LV_MOUSE)
        {
            tempMax = (int)MAX_LV_MOUSE;
        }
        text_lv.text = "Lv." + tempMax;
        // Progress is the capped level over 38: level 19 fills half and reads 50%, and level 10
        // reads 26.32%.
        float tempAmount = (float)tempMax / MAX_LV_MOUSE;
        slider.fillAmount = tempAmount;
        slider_num.text = (tempAmount * 100).ToString("0.##") + "%";

        // Falls back to the default head texture when no head image is stored.
        if (!Singleton<GameTempData>.Instance.isHeadNull())
        {
            head_icon.texture = Singleton<GameTempData>.Instance.headTexture;
        }
        else
        {
            head_icon.texture = Singleton<TempResources>.Instance.GetTextureOfDefaultWXHead();
        }
    }
    public void btn_close()
    {
        UIManager.Instance.closeUI(null,true,true);
    }

    public override void closeUI()
    {
        base.closeUI();
        UIManager.HideSubUI();
    }

    public void btn_help()
    {
        if (!isPressHelpBtn)
        {
            isPressHelpBtn = true;
            icon_btn_help.sprite = help_image_list[1];
            node1.SetActive(false);
            node2.SetActive(true);
        }
        else
        {
            isPressHelpBtn = false;
            icon_btn_help.sprite = help_image_list[0];
            node1.SetActive(true);
            node2.SetActive(false);
        }
    }
    public void btn_service()
    {
        GameServerData.openServer();
    }

    public void btn_logout()
    {
        GameServerData.logout();
    }

    public void btn_music()
    {
        GzSound.playBackAudioFlag = !GzSound.playBackAudioFlag;
        icon_btn_music.sprite = close_open_image_list[GzSound.playBackAudioFlag ? 0 : 1];
        // Background music is started or stopped to match the new flag before the setting is
        // saved; the sound effect toggle only saves its flag.
        GzSound.Instance().playBackMusic(GzSound.playBackAudioFlag);
        GzSound.Instance().saveSoundSetting();
    }
    public void btn_sound_effect()
    {
        GzSound.playAudioFlag = !GzSound.playAudioFlag;
        icon_btn_sound_effect.sprite = close_open_image_list[GzSound.playAudioFlag ? 0 : 1];
        GzSound.Instance().saveSoundSetting();
    }

    public void btn_show_server()
    {
        UIManager.Instance.uiPrivacy.showServer();
    }

    public void btn_show_privacy()
    {
        
        UIManager.Instance.uiPrivacy.showPrivacy();
    }

}
