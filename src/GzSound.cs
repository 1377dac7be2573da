/*
 * One AudioSource plays a looping background clip and one-shot effect clips. Awake stores this
 * object as the static instance, loads the background clip, reads the two on/off settings from
 * PlayerPrefs and starts the music. The static helpers all go through that instance, so they need
 * Awake to have run first. Settings are stored as ints, where 1 means on, and a missing key counts
 * as on.
 */
using UnityEngine;

public class GzSound : MonoBehaviour
{
	public const string BACK_SOUND_KEY = "BACK_SOUND_KEY";

	public const string SOUND_EFFECT_KEY = "SOUND_EFFECT_KEY";

	public AudioClip backSoundClip;

	private static GzSound instance;

	public AudioClip createAudio;

	public AudioClip comboAudio;

	public AudioClip addCoin;

	public AudioListener listener;

	public static bool playAudioFlag = true;

	public static bool playBackAudioFlag = true;

	public AudioSource asource;

	public static GzSound Instance()
	{
		return GzSound.instance;
	}

	private void Awake()
	{
		GzSound.instance = this;
		this.asource = base.GetComponent<AudioSource>();
		this.backSoundClip = Resources.Load<AudioClip>("sound/back/back");
		GzSound.loadSoundSetting();
		// The settings are loaded before the music starts, so a stored 0 for background music
		// keeps it silent from the start.
		GzSound.Instance().playBackMusic(true);
	}

	private void Update()
	{
	}

	public static void playCreateAudio()
	{
		GzSound.instance.playSound(GzSound.instance.createAudio);
	}

	/// <summary>
	/// Effects are skipped while playAudioFlag is false, and a null clip is skipped quietly.
	/// </summary>
	public void playSound(AudioClip ac)
	{
		if (!GzSound.playAudioFlag)
		{
			return;
		}
		if (ac != null)
		{
			this.asource.PlayOneShot(ac);
		}
	}

	public static void playComboAudio()
	{
		GzSound.instance.playSound(GzSound.instance.comboAudio);
	}

	public static void playAddCoinAudio()
	{
		GzSound.instance.playSound(GzSound.instance.addCoin);
	}

	/// <summary>
	/// When yn is true, both flags are reloaded from PlayerPrefs after the assignment. The stored
	/// values therefore win: with a stored 0, setPlayAudio(true) ends with effects off.
	/// </summary>
	public static void setPlayAudio(bool yn = true)
	{
		GzSound.playAudioFlag = yn;
		if (yn)
		{
			GzSound.loadSoundSetting();
		}
		GzSound.instance.playBackMusic(yn);
	}

	public static void playAudioClip(GzSoundResItem sri)
	{
		if (sri != null && sri.ac != null)
		{
			GzSound.instance.playSound(sri.ac);
		}
		else if (sri == null)
		{
			Debug.LogError("声音项为空");
		}
		else if (sri.ac == null)
		{
			Debug.LogError("声音项的audioClip片为空");
		}
	}

	/// <summary>
	/// Starting the music depends on playBackAudioFlag, but stopping does not. The false branch
	/// clears the clip, so a later start must assign it again.
	/// </summary>
	public void playBackMusic(bool yn = true)
	{
		if (yn)
		{
			if (GzSound.playBackAudioFlag)
			{
				this.asource.loop = true;
				this.asource.clip = this.backSoundClip;
				this.asource.Play();
			}
		}
		else
		{
			this.asource.Stop();
			this.asource.clip = null;
		}
	}

	public static void loadSoundSetting()
	{
		GzSound.playAudioFlag = (PlayerPrefs.GetInt("SOUND_EFFECT_KEY", 1) == 1);
		GzSound.playBackAudioFlag = (PlayerPrefs.GetInt("BACK_SOUND_KEY", 1) == 1);
	}

	/// <summary>
	/// Writes both flags under the same keys that loadSoundSetting reads, with true stored as 1 and
	/// false as 0.
	/// </summary>
	public void saveSoundSetting()
	{
		PlayerPrefs.SetInt("SOUND_EFFECT_KEY", (!GzSound.playAudioFlag) ? 0 : 1);
		PlayerPrefs.SetInt("BACK_SOUND_KEY", (!GzSound.playBackAudioFlag) ? 0 : 1);
	}
}
