/*
 * Fills one row of the invitation log. A null entry hides the row; otherwise the row shows its
 * 1-based position, the recommended name, a reached or not-reached status in its own color, and
 * the creation date.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Invitation_Item : MonoBehaviour
{
	public Text txt_index;
	public Text txt_name;
	public Text txt_stage;
	public Text txt_time;
	
	public void init () {
		
	}

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public void refresh(int index,InvitationLogItem item)
	{
		if(item == null)
		{
			this.gameObject.SetActive(false);
			return;
		}
		txt_index.text = index.ToString();
		txt_name.text = item.getRecommendName();

		if(item.isEffective())
		{
			txt_stage.text = "已达成";
			txt_stage.color =  GzUnityTools.GetColorOfString("#22a204");
		}
		else
		{
			txt_stage.text = "未达成";
			txt_stage.color =  GzUnityTools.GetColorOfString("#dd501f");
		}

		txt_time.text = item.createDate;
		// The row is reactivated here because an earlier refresh with a null entry may have hidden
		// it.
		this.gameObject.SetActive(true);
	}
}
