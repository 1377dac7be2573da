/*
 * Draws one history row. refresh hides the row for null data; otherwise it fills the title from
 * the log type dictionary, the signed amount, the order status text and the time.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PickUpLogItem : MonoBehaviour
{
    public Text text_title;
    public Text text_time;
    public Text text_total_money;
    public Text text_order_sta;


    public void init() 
    {
        text_title = gameObject.transform.Find("txt_title").GetComponent<Text>();
        text_time = gameObject.transform.Find("txt_time").GetComponent<Text>();

        text_total_money = gameObject.transform.Find("txt_total_money").GetComponent<Text>();

        text_order_sta = gameObject.transform.Find("txt_order_sta").GetComponent<Text>();
    }

    public void refresh(int index, ProtocolData_RecordListItem _item)
    {
        bool flag = _item != null;

        gameObject.SetActive(flag);

        if (flag)
        {
            

            //红包的具体类型，300：及时红包；301：幸运红包；302：红包宝箱
            PickUpLogTypeDicItem typeItem = (PickUpLogTypeDicItem)PickUpLogTypeDicSystem.Instance.getItemOfKey(_item.get_type);
            // The cast requires the dictionary entry for get_type to be a PickUpLogTypeDicItem.
            text_title.text = typeItem.desc;

            string total_num = "";
            // change_num is in hundredths: 150 shows "+1.50" in one color, while -50 shows "-0.50"
            // and 0 shows "0.00" in the other.
            if (_item.change_num>0)
            {
                total_num = "+"+(_item.change_num / 100f).ToString("0.00");

                text_total_money.color = GzUnityTools.GetColorOfString("#00EE26");
            }
            else
            {
                total_num = (_item.change_num / 100f).ToString("0.00");

                text_total_money.color = GzUnityTools.GetColorOfString("#dd501f");
            }
            text_total_money.text = total_num;

            if (_item.order != null)
            {
                // Only states 0 and 1 get a status text; state 2, any other state and a missing
                // order leave it empty.
                switch (_item.order.state) 
                {
                    case 0:
                        {
                            text_order_sta.text = "订单失败";
                            break;
                        }
                    case 1:
                        {
                            text_order_sta.text = "订单处理中";
                            break;
                        }
                    case 2:
                        {
                            text_order_sta.text = "";
                            break;
                        }
                    default:
                        {
                            text_order_sta.text = "";
                            break;
                        }
                }
            }
            else
            {
                text_order_sta.text = "";
            }

           

          

            // create_time is formatted by the client time tool.
            text_time.text = TimeTools.getTimeStrOfClientTime(_item.create_time);
        }
    }

}
