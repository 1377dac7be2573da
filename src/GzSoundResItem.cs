/*
 * Describes one sound resource keyed by sound_key and holds its AudioClip once load has read it
 * from Resources at path; unLoad only drops the reference, so the manager's next lookup loads it
 * again.
 */
using UnityEngine;

public class GzSoundResItem : ABS_SystemItemDataOfLong
{
        public int id;
	    public int sound_key;
		public SoundType type;
		public string name;
		public string path;
		public AudioClip ac;
	
		public long getKey()
		{
			return sound_key;
		}
		public string getMessage(){
			return "id "+id+"name"+name+" sound_key "+sound_key+" : "+path;
		}
		public void load()
		{
			ac = Resources.Load<AudioClip>(path);
	    }
		public bool hasAudioClip(){
			return ac!=null;
		}
		public void unLoad()
		{
			ac = null;
		}
		
	
}
