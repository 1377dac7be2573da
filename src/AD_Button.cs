/*
 * Shows the btn_no_ad child only when GzDebug.Flag_NoAD() is true and makes sure that child has a
 * Button; otherwise the child is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
public class AD_Button : MonoBehaviour
{
	private GameObject noAdGo;
	void Awake()
	{
		noAdGo = transform.Find("btn_no_ad").gameObject;
		if (GzDebug.Flag_NoAD())
		{
			Button btn = noAdGo.GetComponent<Button>();
			if (btn == null)
				btn = noAdGo.AddComponent<Button>();
			Button btnClick = GetComponent<Button>();
			if (btn.onClick.GetPersistentEventCount() == 0)
				btn.onClick = btnClick.onClick;
		}
		else
		{
			noAdGo.SetActive(false);
		}
	}
	// Use this for initialization
	void Start()
	{

	}
	// Update is called once per frame
	void Update()
	{

	}
}
