/*
 * One row of the invite list. init finds its three labels by child name. refresh either hides the
 * row when it gets no entry, or fills in the date, name and activation state, with the state text
 * colored by whether the invite is active.
 */
using UnityEngine;
using UnityEngine.UI;


public class UI_FriendInviteListItem : MonoBehaviour
{
    public Text txt_time;
    public Text txt_user_name;
    public Text txt_active;

    public void init()
    {
        txt_time = gameObject.transform.Find("txt_time").GetComponent<Text>();
        // The name label is the child named "txt_user_info", not "txt_user_name".
        txt_user_name = gameObject.transform.Find("txt_user_info").GetComponent<Text>();
        txt_active = gameObject.transform.Find("txt_active").GetComponent<Text>();
    }

    public void refresh(int index,InvitationLogItem item)
    {
        if(item == null)
        {
            // A null entry hides the row, which is how rows past the end of the log disappear on
            // the last page.
            gameObject.SetActive(false);
            return;
        }

        txt_time.text = item.createDate;
        txt_user_name.text = item.getRecommendName();

        if(item.isEffective())
        {
            txt_active.text = "已激活";
            txt_active.color = GzUnityTools.GetColorOfString("#22a204", true);
        }
        else
        {
            txt_active.text = "未激活";
            txt_active.color = GzUnityTools.GetColorOfString("#dd501f", true);
        }

        // The row is shown again here because an earlier null refresh may have hidden it.
        gameObject.SetActive(true);
    }
}
