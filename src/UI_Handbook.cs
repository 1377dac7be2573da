/*
 * Handbook panel showing collection progress as a filled bar and a percentage, with a help section
 * toggled by a button. Opening it shows the sub UI and closing it hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Handbook : ABS_UI {
	public GameObject second_root;
	
	private bool isPress;

	public Image help_icon;
	public Sprite[] help_icon_list;


	public Image slider_image;

	public Text slider_num;
	public override void init() {
		
	}

	/// <summary>
	/// Every open resets the help section to closed, with icon sprite 0.
	/// </summary>
	public void initInfo() {
		isPress = false;
		second_root.SetActive(isPress);
		help_icon.sprite = help_icon_list[isPress ? 1 : 0];

		//数字根据stagetemp里获取icon的数量,除以总数+1(吞噬)
		float fill = (float)Singleton<GameTempData>.Instance.getDefaultStageTempItem().cur_stage_max_lv / 38;

		// Example: cur_stage_max_lv 19 gives 19/38 = 0.5, shown as "50%". A value of 10 gives
		// "26.32%", because the format keeps at most two decimals.
		slider_image.fillAmount = fill;

		slider_num.text = (fill * 100).ToString("0.##") + "%";
	}
	
	/// <summary>
	/// Flips the help section and swaps the icon between sprites 0 and 1, so help_icon_list needs
	/// two entries.
	/// </summary>
	public void btn_help() {
		isPress = !isPress;
		
		second_root.SetActive(isPress);
		help_icon.sprite = help_icon_list[isPress ? 1 : 0];
	}


	public override void openUI() {
		base.openUI();
		initInfo();

		UIManager.ShowSubUI();
	}

	public override void closeUI()
	{
		base.closeUI();		
		UIManager.HideSubUI();
	}
}
