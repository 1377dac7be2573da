/*
 * Keeps sound entries in two systems, default and temp, keyed in the map by their SoundType as an
 * int, and plays them through GzSound. Construction creates both systems empty. initData then
 * registers the entries and loads only the default ones up front; temp entries load on first play.
 * playSound resolves a key to a clip and falls back to default key 1, and the playAudioOf methods
 * delay that call with a coroutine. The manager is reached through
 * Singleton<GzSoundResManager>.Instance, which creates its GameObject on first use.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 声效管理器
/// </summary>
public class GzSoundResManager:Singleton<GzSoundResManager>
{
		
		//珍藏所有的音效数据
		DefaultSystemOfVectorOfLong<GzSoundResSystem> map = new DefaultSystemOfVectorOfLong<GzSoundResSystem>();
		/// <summary>
		/// Runs init so that both systems exist before any initData, putData or playSound call
		/// looks them up.
		/// </summary>
		private GzSoundResManager():base(){
			init();
		}

		

        /// <summary>
        /// 初始化系统越少
        /// </summary>
        public void init(){
			GzSoundResSystem grs = null;

			// getSoundResSystemOfDefault and getSoundResSystemOfTemp find these systems by keys 0
			// and 1, so those keys must match (int)ST_DEFAULT and (int)ST_TEMP, since
			// GzSoundResSystem.getKey returns its type as an int.
			grs = new GzSoundResSystem (SoundType.ST_DEFAULT);
			map.putData (grs);

			grs = new GzSoundResSystem (SoundType.ST_TEMP);
			map.putData (grs);




		}
		/// <summary>
		/// 注册资源
		/// </summary>
		public void initData(){

			// Default entries registered below use sound_key values 8, 3, 31, 7, 6, 1 and 9; key 1
			// is the clip playSound falls back to when a lookup fails.
			GzSoundResSystem sys = getSoundResSystemOfDefault ();
			GzSoundResItem item;
			//基础
			item = new GzSoundResItem();
			item.id = 1;
			item.sound_key = SoundConstant.SK_D_BACK;
			item.name = "back";
			item.path = "sound/back/back";
			sys.putData(item);
		
			item =new GzSoundResItem ();
			item.id = 1;
			item.sound_key = SoundConstant.SK_D_TURN;
			item.name = "turn";
			item.path = "sound/audio/base_audio/turn";
			sys.putData(item);


			item =new GzSoundResItem ();
			item.id = 1;
			item.sound_key = SoundConstant.SK_D_TURN_BEGIN;
			item.name = "turn";
			item.path = "sound/audio/base_audio/turn_begin";
			sys.putData(item);

			// Keys 7 and 6 are written as literals; they equal SK_COLUMN_PRODUCE and SK_D_BUY in
			// SoundConstant.
			item =new GzSoundResItem ();
			item.id = 111;
			item.sound_key = 7;
			item.name = "turn";
			item.path = "sound/audio/battle_audio/1";
			sys.putData(item);
			item =new GzSoundResItem ();
			item.id = 111;
			item.sound_key = 6;
			item.name = "turn";
			item.path = "sound/audio/battle_audio/2";
			sys.putData(item);



			item = new GzSoundResItem();
			item.id = 2;
			item.sound_key = SoundConstant.SK_D_BTN;
			item.name = "default";
			item.path = "sound/audio/base_audio/default";
			sys.putData(item);






			item =new GzSoundResItem ();
			item.id = 200;
			item.sound_key = SoundConstant.SK_D_BATTLE_SKILL;
			item.name = "useSkill";
			item.path = "sound/audio/battle_audio/1";
			sys.putData(item);



			// Temp entries 1001 to 1004 are registered but not loaded here; getAudioClip loads
			// each one on its first play.
			GzSoundResSystem sys2 = getSoundResSystemOfTemp ();



			item =new GzSoundResItem ();
			item.id = 11;
			item.sound_key = 1001;
			item.name = "attack1";
			item.path = "sound/audio/battle_audio/1";
			sys2.putData(item);


			item =new GzSoundResItem ();
			item.id = 12;
			item.sound_key = 1002;
			item.name = "attack2";
			item.path = "sound/audio/battle_audio/2";
			sys2.putData(item);

			item =new GzSoundResItem ();
			item.id = 13;
			item.sound_key = 1003;
			item.name = "attack3";
			item.path = "sound/audio/battle_audio/3";
			sys2.putData(item);

			item =new GzSoundResItem ();
			item.id = 14;
			item.sound_key = 1004;
			item.name = "attack4";
			item.path = "sound/audio/battle_audio/4";
			sys2.putData(item);
		
			// Loading runs last so that every default entry added above is included.
			loadOfBase ();
		}
		/// <summary>
		/// 加载基础数据
		/// </summary>
		public void loadOfBase(){
		    GzSoundResSystem sys = getSoundResSystemOfDefault ();
			// Walks the default system by index and calls load on each item, so every default clip
			// is read from Resources now rather than on first play.
			for (int i=0; i<sys.size(); i++) {
				sys.getItemOfIndex (i).load ();
			}
		}
		/// <summary>
		/// 获取基础的声音处理系统
		/// </summary>
		/// <returns>The sound res system of default.</returns>
		public GzSoundResSystem getSoundResSystemOfDefault(){
			return map.getItemOfKey (0);
		}
		/// <summary>
		/// 获取临时的声音处理系统
		/// </summary>
		/// <returns>The sound res system of temp.</returns>
		public GzSoundResSystem getSoundResSystemOfTemp(){
			return map.getItemOfKey (1);
		}
		/// <summary>
		/// 加载模型声音
		/// </summary>
		/// <param name="roleID">Role I.</param>
		public void loadSoundOfRole(int roleID){

		}
        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="sound_key"></param>
        public void playSound(int sound_key,SoundType st = SoundType.ST_NULL,bool noAcAutoLoad =false)
	{
            // If no clip is found, or the entry's path loads nothing, the default entry with key 1
            // plays instead; for example, playSound(999) finds no entry in either system and plays
            // the clip registered under SK_D_BTN.
            AudioClip clip = getAudioClip(sound_key, st);
            if(clip==null){
                clip = getSoundResSystemOfDefault().getItemOfKey(1).ac;
            }
			GzSound.Instance ().playSound (clip);
    }
	AudioClip getAudioClip(int sound_key,SoundType st){
            GzSoundResItem sri = null;
            // With ST_NULL, the default system is searched first and the temp system second, so a
            // key present in both resolves to the default entry.
            if (st == SoundType.ST_NULL){
                sri = map.getItemOfKey(0).getItemOfKey(sound_key);
                    if(sri ==null){
                        sri = map.getItemOfKey(1).getItemOfKey(sound_key);
                    }
			}else{
                sri = map.getItemOfKey((int)st).getItemOfKey(sound_key);
			}
            if (sri != null)
            {
                // An entry that was never loaded, or was cleared by unLoad, is read from Resources
                // here and then stays cached in ac for later calls.
                if (sri.ac == null)
                {
                    sri.load();
                }
                return sri.ac;
            }
            return null;
	}

	public void playBackAudio(){
			playSound (SoundConstant.SK_D_BACK, SoundType.ST_DEFAULT,true);
	}
    /// <summary>
    /// 播放默认声效的声音
    /// </summary>
    /// <param name="key"></param>
    /// <param name="waitTime"></param>
    public void playAudioOfDefault(int key,float waitTime = 0){
		StartCoroutine (playSoundOfWaitTime(key,SoundType.ST_DEFAULT,waitTime));
	}

	public void playAudioOfAttack(int key,float waitTime = 0){
		if (GzDebug.DEBUG_BATTLE_ATTACK_AUDIO_DELAY_TIME) {
			// With the debug switch on, the battle delay constant is added to the caller's wait,
			// so a waitTime of 0.5 becomes 0.5 plus TIME_ATTACK_AUDIO_DELAY.
			waitTime+=BattleConstant.TIME_ATTACK_AUDIO_DELAY;//增加延迟释放时间
		}
		StartCoroutine (playSoundOfWaitTime(key,SoundType.ST_TEMP,waitTime));
	}
	/// <summary>
	/// Runs as a coroutine on this component: it waits waitTime seconds of scaled game time, then
	/// plays the key from the given system.
	/// </summary>
	IEnumerator playSoundOfWaitTime(int key,SoundType st,float waitTime){
		yield return new WaitForSeconds (waitTime);
		playSound (key,st);
	}

	public void putData(GzSoundResItem sri){
		// Files the item under the system that matches its type field, so type must be set before
		// calling; the items built in initData leave type unset and are added to a system directly
		// instead.
		map.getItemOfKey ((int)sri.type).putData (sri);
	}

}
