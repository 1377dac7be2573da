/*
 * Lets a tester drive GzSoundResManager from the Inspector: ticking a box runs initData, plays the
 * back sound, or calls playSound with the chosen id, type and load flag, once per tick.
 */
using UnityEngine;

public class TestGzSound : MonoBehaviour
{
	    // Use this for initialization
	    void Start()
	    {
	   
	    }
	    public bool test_initData;
		public bool test_playBack;
		public int id;
		public SoundType st;
	    public bool test_play;
	    public bool test_no_ac_load;
	    // Update is called once per frame
	    void Update()
	    {
	          if (test_initData)
	          {
	              // Each flag is cleared before its action runs, so ticking the box triggers the
	              // action only once.
	              test_initData = false;
	              test_initDataLogic();
	          }
			if (test_playBack)
			{
				test_playBack = false;
				Singleton<GzSoundResManager>.Instance.playBackAudio();
			}
		if (test_play)
		{
			test_play = false;
			Singleton<GzSoundResManager>.Instance.playSound(id,st,test_no_ac_load);
		}
}
public void test_initDataLogic()
{
	Singleton<GzSoundResManager>.Instance.initData();
}
	
}
