/*
 * On Start, finds the Button on this GameObject and makes every click play a default sound through
 * GzSoundResManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GzSoundBtn : MonoBehaviour
{
	public Button btn;

	private void Start()
	{
		this.btn = base.GetComponent<Button>();
		this.btn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.clickSound));
	}

	private void Update()
	{
	}

	public void clickSound()
	{
		Singleton<GzSoundResManager>.Instance.playAudioOfDefault(1, 0f);
	}
}
