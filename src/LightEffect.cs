/*
 * Animates a ring of lights through timed patterns, stepping them every frame from Update. init
 * fills lights from children of lightNode, and it must run before any update touches lights.
 * light_sta picks the mode: 0 loops the idle patterns chosen by effectIndex (a single-light chase,
 * a toggle chase, mirrored sweeps and a filling pile), 1 is a spin that speeds up, holds and slows
 * down between startTurn and stopTurn, and 2 and 4 are timed stop and flash phases. The patterns
 * share turn_index, turn_time, cur_turn_interval_time, curLight and frontLight, so each entry
 * point resets the ones it uses. Every finished lap or sweep goes through lightEffectOver, which
 * either advances the idle sequence or, in mode 1, notifies effectListener.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightEffect:MonoBehaviour
{
	public const bool QUICK_STOP = true;//快速停止

	/// <summary>
	/// Seconds of the stop phase in light_sta 2, and seconds between each all-on or all-off toggle
	/// in light_sta 4.
	/// </summary>
	public float stop_max_time = 0.3f;

	public int cur_stop_effect_count = 1;

	public bool cur_stop_light_type = true;

	/// <summary>
	/// Number of toggles in light_sta 4 before returning to idle; with the defaults, six toggles at
	/// 0.3 s take 1.8 s.
	/// </summary>
	public int cur_stop_effect_max_count = 6;

	/// <summary>
	/// Direction of travel: true steps turn_index upward, false steps it downward.
	/// </summary>
	public bool turn_distance = true;

	public float curStopTime = 0;


	public int turn_index = 0;
	public float cur_turn_interval_time = 1;
	/// <summary>
	/// The spin starts at turn_start_interval_time seconds per step and shortens by
	/// turn_diff_time_value each step down to this floor, so with the defaults it reaches full
	/// speed after about nine steps; slowing down runs the same ramp in reverse.
	/// </summary>
	public float turn_interval_time = 0.05f;
	public float turn_start_interval_time = 0.5f;
	public float turn_time = 0;

	public float turn_diff_time_value = 0.05f;

	public List<GameObject> lights = new List<GameObject>();
	public LightEffectListenerEvent effectListener;
	public GameObject lightNode;

	public int effectIndex = 0;
	/// <summary>
	/// Mode: 0 is idle patterns, 1 is spin, 2 is stop, 3 follows the stop and has no per-frame
	/// work, and 4 is flashing.
	/// </summary>
	public int light_sta = 0;

	public int effect_count = 0;//跑马灯次数

	/// <summary>
	/// Spin phase: 0 is speeding up, 1 is full speed, and 2 is waiting and then slowing after
	/// stopTurn.
	/// </summary>
	public int turn_sta = 0;

	public int start_sta = 1;

	public float stopTurnWaitTime = 0;
	public float stopTurnWaitMaxTime = 0;
	public float turn_stop_sub_speed = 0;
	public float curTurn_stop_time = 0;
	public float turn_stop_time = 0;
	public float turn_stop_event_count = 0;

	public bool effect_turn = false;

	public bool test_startTurn = false;
	public bool test_stopTurn = false;
	public GameObject frontLight;
	public GameObject curLight;
	/// <summary>
	/// With 0, one lit light moves and the previous one is switched off; any other value toggles
	/// the light under the cursor instead.
	/// </summary>
	public int onType = 0;
	/// <summary>
	/// Appends the children named "lignt (1)" to "lignt (16)" in that order, so list index 0 is
	/// "lignt (1)". A missing child throws, and calling init again appends a second copy of each
	/// light.
	/// </summary>
	public void init()
	{
		for (int i = 1; i < 17; i++)
		{
			lights.Add(lightNode.transform.Find("lignt (" + i + ")").gameObject);
		}
	}

	void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
		// Inspector toggles: the one-shot flags clear themselves, while test_run_race_lamp keeps
		// running the sweep every frame until it is unset.
		if (test_startTurn)
		{
			test_startTurn = false;
			startTurn(start_sta);
		}
		if (test_stopTurn)
		{
			test_stopTurn = false;
			stopTurn();
		}

		if (effect_turn)
		{
			effect_turnLogic();
		}

		if (test_play_race_lamp)
		{
			test_play_race_lamp = false;
			playRaceLampLogic();
		}
		if (test_run_race_lamp)
		{
			effect_RaceLampLogic(race_lamp_type);
		}

		if (test_setLightSta)
		{
			test_setLightSta = false;
			setLightSta(light_sta);
		}

		if (test_play_effect)
		{
			test_play_effect = false;
			playEffect();
		}

		// Runs every frame regardless of effect_turn; light_sta 1 has no case there, so during a
		// spin only effect_turnLogic moves the lights.
		updateLightSta();
		
	}

	public bool test_setLightSta = false;
	public bool test_play_effect = false;


	/// <summary>
	/// Every mode change resets the stop counter and effectIndex; entering 0 restarts the idle
	/// sequence from pattern 0 with all lights off.
	/// </summary>
	public void setLightSta(int _light_sta)
	{
		light_sta = _light_sta;
		cur_stop_effect_count = 0;
		effectIndex = 0;
		if (light_sta == 0)
		{
			setIdleEffectIndex(effectIndex);
		}
	}

	//显示所有灯
	public void showAllLight()
	{
		for(int i = 0;i < lights.Count;i++)
		{
			lights[i].gameObject.SetActive(true);
		}
	}

	//隐藏所有灯
	public void hideAll()
	{
		for (int i = 0; i < lights.Count; i++)
		{
			lights[i].gameObject.SetActive(false);
		}
	}

	//开始旋转
	public void startTurn(int sta)
	{
		// Case 1 starts the spin from all lights off and case 2 from all lights on; any other
		// value keeps the current lights.
		switch (sta)
		{
			case 1:
				hideAll();
				break;
			case 2:
				showAllLight();
				break;
		}
		// Mode 1 makes lightEffectOver report to effectListener instead of advancing the idle
		// patterns.
		setLightSta(1);
		onType = 0;
		effectIndex = 0;

		turn_index = 0;
		turn_sta = 0;
		cur_turn_interval_time = turn_start_interval_time;//一开始转动
		turn_distance = true;
		effect_turn = true;
	}
	//停止旋转
	public void stopTurn(float waitTime = 0)
	{
		// The spin keeps its current speed for waitTime seconds, counted down in effect_turnLogic,
		// and only then starts slowing. If this is called while the spin is still speeding up, the
		// speed-up stops there.
		turn_sta = 2;
		stopTurnWaitMaxTime = waitTime;
		stopTurnWaitTime = stopTurnWaitMaxTime;
	}

	public int race_lamp_type = 0;
	public int race_lamp_index = 0;
	public float race_lamp_time = 0;
	public bool test_play_race_lamp;
	public bool test_run_race_lamp=false;	

	public int cur_effect_of_stacking_max_value = 0;

	/// <summary>
	/// Every race_lamp_max_time seconds, two lights walk apart from one point around both sides of
	/// the ring and meet at the opposite light, and distance picks the starting pair. With 0 (11
	/// and 13), step 0 switches 11 and 13 off and lights 12 twice, step 1 moves the pair to 13 and
	/// 11, and step 8 meets at 4. Step 9 only switches lights off, and the tenth step ends the
	/// sweep through lightEffectOver.
	/// </summary>
	public void effect_RaceLampLogic(int distance)
	{
		race_lamp_time += Time.deltaTime;
		if (race_lamp_time >= race_lamp_max_time)
		{
			race_lamp_time = 0;


			int left = 0;
			int right = 0;
			switch (distance)
			{
				case 0:
					left = 11;
					right = 13;
					break;
				case 1:
					left = 3;
					right = 5;
					break;
				case 2:
					left = 15;
					right = 1;
					break;
				case 3:
					left = 7;
					right = 9;
					break;
			}
			// Indices wrap around the ring through getLegalLight, so 15 + 2 becomes 1 and 1 - 3
			// becomes 14.
			int left_index = getLegalLight(left + race_lamp_index, false);
			int right_index = getLegalLight(right - race_lamp_index, false);
			setLightOfIndex(left_index, false);
			setLightOfIndex(right_index, false);
			
			if (race_lamp_index <= 8)
			{
				int left_end_index = getLegalLight(left_index);
				int right_end_index = getLegalLight(right_index, true, false);
				setLightOfIndex(left_end_index, true);
				setLightOfIndex(right_end_index, true);
			}

			race_lamp_index++;
			if (race_lamp_index > 9)
			{
				lightEffectOver();
			}
		}
	}
	/// <summary>
	/// 空闲状态下灯旋转
	/// </summary>
	public void effect_turnLogicOfIdle()
	{

		turn_time += Time.deltaTime;
		if (turn_time >= cur_turn_interval_time)
		{
			frontLight = curLight;
			turn_time = 0;
			nextTurnIndex(turn_distance);
			if (turn_index > lights.Count && turn_distance)
			{
				//绕一圈回到原点
				lightEffectOver();

				return;
			}
			if (turn_index < 0 && !turn_distance)
			{
				//绕一圈回到原点
				lightEffectOver();
				return;
			}
			if (turn_index >= 0 && turn_index < lights.Count)
			{
				curLight = lights[turn_index];
			}
			else
			{
				curLight = null;
			}
			if (onType == 0)
			{
				if (frontLight != null)
				{
					frontLight.SetActive(false);
				}
				setLightOfIndex(turn_index, true);
			}
			else
			{
				if (curLight != null)
				{
					curLight.SetActive(!curLight.activeSelf);
				}
				setLightOfIndexChange(turn_index);
			}
		}
	}

	/// <summary>
	/// 灯旋转
	/// </summary>
	public void effect_turnLogic()
	{
		if (turn_sta == 2)
		{
			stopTurnWaitTime -= Time.deltaTime;
			if (stopTurnWaitTime < 0)
			{
				stopTurnWaitTime = 0;
			}
		}

		turn_time += Time.deltaTime;
		if (turn_time >= cur_turn_interval_time)
		{
			frontLight = curLight;
			turn_time = 0;
			nextTurnIndex(turn_distance);
			// Wrapping in both directions lets the spin circle indefinitely until it is slowed.
			if (turn_index >= lights.Count)
			{
				turn_index = 0;
			}
			else if (turn_index < 0)
			{
				turn_index = lights.Count - 1;
			}
			switch (turn_sta)
			{
				case 0:
					cur_turn_interval_time -= turn_diff_time_value;
					if (cur_turn_interval_time <= turn_interval_time)
					{
						cur_turn_interval_time = turn_interval_time;
						turn_sta = 1;
					}
					break;
				case 1:

					break;
				case 2:
					if (stopTurnWaitTime <= 0)
					{
						cur_turn_interval_time += turn_diff_time_value;
						if (cur_turn_interval_time >= turn_start_interval_time)
						{
							cur_turn_interval_time = turn_start_interval_time;
							turn_sta = 0;
							//关闭
							effect_turn = false;
							lightEffectOver();
						}
					}

					break;
			}
			curLight = lights[turn_index];
			if (onType == 0)
			{
				if (frontLight != null)
				{
					frontLight.SetActive(false);
				}
				curLight.SetActive(true);
			}
			else
			{
				curLight.SetActive(!curLight.activeSelf);
			}
		}
	}

	public float race_lamp_max_time = 0.5f;
	public int effect_of_stacking_max_value = -1;
	//空闲参数
	public void nextTurnIndex(bool turn_distance = true, bool effect_stacking = false)
	{
		if (!effect_stacking)
		{
			if (turn_distance)
			{
				turn_index++;
			}
			else
			{
				turn_index--;
			}
		}
		else
		{
			if (turn_distance)
			{
				turn_index++;
				if (turn_index + cur_effect_of_stacking_max_value >= lights.Count)
				{
					turn_index = cur_effect_of_stacking_max_value;
				}
			}
			else
			{
				turn_index--;
				if (turn_index - cur_effect_of_stacking_max_value < 0)
				{
					turn_index = lights.Count - 1 - cur_effect_of_stacking_max_value;
				}
			}
		}


	}

	/// <summary>
	/// Idle patterns 0 and 1 share the chase routine and differ only in onType; pattern 4
	/// immediately restarts the sequence at 0.
	/// </summary>
	public void updateLightSta()
	{
		switch (light_sta)
		{
			case 0:
				switch (effectIndex)
				{
					case 0:
					case 1:
						updateLightOfEffectRaceLamp1();
						break;
					case 2:
						updateLightOfEffectRaceLamp2();
						break;
					case 3:
						effect_turnLogicOfIdleOfStacking();
						break;
					case 4:
						setIdleEffectIndex(0);
						break;
				}
				break;
			case 2:
				updateLightOfStopLogic();
				break;
			case 4:
				updateLightOfStopTurnLogic();
				break;
			
		}
	}

	//空闲状态下改变灯光
	public void setIdleEffectIndex(int _effectIndex)
	{
		hideAll();
		effect_count = 0;
		effectIndex = _effectIndex;

		switch (effectIndex)
		{
			case 0:
				cur_turn_interval_time = turn_interval_time;
				turn_sta = 1;
				turn_distance = true;
				turn_index = -1;
				onType = 0;
				//设置灯光
				break;
			case 1:
				cur_turn_interval_time = turn_interval_time;
				turn_sta = 1;
				turn_distance = true;
				turn_index = -1;
				onType = 1;
				//设置灯光
				break;
			case 2:
				//设置灯光
				race_lamp_type = 0;
				race_lamp_index = 0;
				race_lamp_time = 0;
				break;
			case 3:
				cur_turn_interval_time = turn_interval_time;
				turn_sta = 1;
				turn_distance = true;
				turn_index = 0;
				onType = 0;
				//设置灯光
				cur_effect_of_stacking_max_value = 0;
				break;
		}



	}

	public void updateLightOfEffectRaceLamp1()
	{
		effect_turnLogicOfIdle();
	}
	public void updateLightOfEffectRaceLamp2()
	{
		effect_RaceLampLogic(race_lamp_type);
	}

	//效果结束
	public void lightEffectOver()
	{
		switch (light_sta)
		{
			case 0:
				idleEffectOverLogic();
				break;
			case 1:
				effectListener.playEffectStopListener();
				break;
		}
		
	}

	/// <summary>
	/// effect_count counts finished runs of the current pattern. Pattern 0 runs two laps up, then
	/// resets the count and runs two laps down before pattern 1. Pattern 1 keeps the count across
	/// its reversal, so it runs two laps up and one down before pattern 2.
	/// </summary>
	public void idleEffectOverLogic()
	{
		effect_count++;
		switch (effectIndex)
		{
			case 0:
				if (effect_count >= 2)
				{
					if (turn_distance)
					{
						turn_distance = false;
						turn_index = lights.Count;
						effect_count = 0;
					}
					else
					{
						setIdleEffectIndex(1);
					}
				}
				else
				{
					if (turn_distance)
					{
						turn_index = -1;
					}
					else
					{
						turn_index = lights.Count;
					}
				}
				break;
			case 1:
				if (effect_count >= 2)
				{
					if (turn_distance)
					{
						turn_distance = false;
						turn_index = lights.Count;
					}
					else
					{
						turn_index = 0;
						setIdleEffectIndex(2);
					}
				}
				else
				{
					turn_index = -1;
				}
				break;
			case 2:
				// The four sweeps run with types 0, 1, 2 and 3 in turn, with type 0 set on entry,
				// after which pattern 3 begins.
				int race_lamp_effect_count = 1;
				race_lamp_index = 0;
				race_lamp_time = 0;
				if (effect_count == race_lamp_effect_count)
				{
					race_lamp_type = 1;
				}
				else if (effect_count == race_lamp_effect_count * 2)
				{
					race_lamp_type = 2;
				}
				else if (effect_count == race_lamp_effect_count * 3)
				{
					race_lamp_type = 3;
				}
				else if (effect_count == race_lamp_effect_count * 4)
				{
					setIdleEffectIndex(3);
				}

				break;
			case 3:
				// The pile fills once upward, then restarts empty and fills downward; after that,
				// effectIndex 4 lets updateLightSta restart the whole idle sequence.
				if (turn_distance)
				{
					turn_distance = false;
					turn_index = lights.Count;
					onType = 0;
					cur_effect_of_stacking_max_value = 0;
					hideAll();
					Debug.LogError("切换方向 ");
				}
				else
				{
					effectIndex = 4;
				}
				break;
			case 4:
				break;
			
		}
	}



	/// <summary>
	/// Optionally moves one step, up or down as next chooses, then wraps into range: with 16
	/// lights, 16 becomes 0 and -1 becomes 15. A negative value gets one Count added.
	/// </summary>
	public int getLegalLight(int index, bool changeValue = true, bool next = true)
	{
		if (changeValue)
		{
			if (next)
			{
				index++;
			}
			else
			{
				index--;
			}
		}

		if (index >= lights.Count)
		{
			index = index % lights.Count;
		}
		if (index < 0)
		{
			index = index + lights.Count;
		}
		return index;
	}

	/// <summary>
	/// Restarts the sweep at type 0 without changing effectIndex, so it shows only while idle
	/// pattern 2 or test_run_race_lamp is driving the sweep.
	/// </summary>
	public void playRaceLampLogic()
	{
		race_lamp_type = 0;
		race_lamp_index = 0;
		race_lamp_time = 0;
	}



	//设置灯光
	public void setLightOfIndex(int index, bool show = true)
	{
		// Out-of-range indices are ignored, which lets the chase use -1 and Count as dark steps.
		if (index >= 0 && index < lights.Count)
		{
			lights[index].SetActive(show);
		}
	}

	public void setLightOfIndexChange(int index)
	{
		if (index >= 0 && index < lights.Count)
		{
			lights[index].SetActive(lights[index].activeSelf);
		}
	}

	#region 堆积效果
	/// <summary>
	/// A light travels toward the far end and stays there, growing a pile by one light per lap
	/// until the pile count equals the number of lights. Going up, curLight is left null when the
	/// light reaches the last free slot, so the next step does not switch it off. That next step
	/// finds the pile edge, increases the count and restarts the lap from -1. With 16 lights, the
	/// first lap leaves light 15 lit, the second leaves 14 lit, and so on.
	/// </summary>
	public void effect_turnLogicOfIdleOfStacking()
	{
		turn_time += Time.deltaTime;
		if (turn_time >= cur_turn_interval_time)
		{
			frontLight = curLight;
			turn_time = 0;
			nextTurnIndex(turn_distance, false);


			if (turn_distance)
			{
				if (cur_effect_of_stacking_max_value == lights.Count)
				{
					//end
					lightEffectOver();
					return;
				}
			}
			else
			{
				if (cur_effect_of_stacking_max_value == lights.Count)
				{
					//end
					lightEffectOver();
					return;
				}
			}

			if (turn_distance)
			{
				if (turn_index >= 0 && turn_index + cur_effect_of_stacking_max_value < lights.Count - 1)
				{
					curLight = lights[turn_index];
				}
				else
				{
					curLight = null;
				}

				if (cur_effect_of_stacking_max_value + turn_index >= lights.Count)
				{
					cur_effect_of_stacking_max_value++;

					setLightOfIndex(turn_index);

					if (turn_distance)
					{
						//开始旋转
						turn_index = -1;
					}
					else
					{
						//开始旋转
						turn_index = lights.Count;
					}
				}
				else
				{

					if (frontLight != null)
					{
						frontLight.SetActive(false);
					}
					setLightOfIndex(turn_index);
				}
			}
			else
			{
				// Going down, the pile grows from index 0: a step whose index falls inside the
				// pile lights that slot, increases the count and restarts the lap from Count.
				if (cur_effect_of_stacking_max_value >= turn_index)
				{
					curLight = null;
				}
				else
				{
					curLight = lights[turn_index];
				}


				if (cur_effect_of_stacking_max_value >= turn_index)
				{
					cur_effect_of_stacking_max_value++;
					setLightOfIndex(turn_index);

					if (turn_distance)
					{
						//开始旋转
						turn_index = -1;
					}
					else
					{
						//开始旋转
						turn_index = lights.Count;
					}
				}
				else
				{
					if (frontLight != null)
					{
						frontLight.SetActive(false);
					}
					setLightOfIndex(turn_index);
				}
			}
		}
	}

	#endregion


	#region 停下动作


	/// <summary>
	/// Enters mode 2 with all lights off. After stop_max_time, updateLightOfStopLogic moves to mode
	/// 3, so idleEffectStopListener is called only once.
	/// </summary>
	public void stopEffect()
	{
		setLightSta(2);
		curStopTime = 0;
		cur_stop_effect_count = 0;
		cur_stop_light_type = false;
		hideAll();
	}

	public void playEffect()
	{
		StartCoroutine(playEffectLogic());
	}
	IEnumerator playEffectLogic()
	{
		stopEffect();
		yield return new WaitForSeconds(0.5f);
		yield break;
	}

	public void updateLightOfStopLogic()
	{
		curStopTime += Time.deltaTime;
		if (curStopTime >= stop_max_time)
		{
			setLightSta(3);
			effectListener.idleEffectStopListener();
		}
	}

	/// <summary>
	/// Flips all lights on or off every stop_max_time and returns to idle pattern 0 after
	/// cur_stop_effect_max_count flips. The first flip inverts whatever value cur_stop_light_type
	/// was left at.
	/// </summary>
	public void updateLightOfStopTurnLogic()
	{
		curStopTime += Time.deltaTime;
		if (curStopTime >= stop_max_time)
		{
			curStopTime = 0;
			cur_stop_effect_count++;
			cur_stop_light_type = !cur_stop_light_type;
			if (cur_stop_light_type)
			{
				showAllLight();
			}
			else
			{
				hideAll();
			}
			if (cur_stop_effect_count >= cur_stop_effect_max_count)
			{
				setLightSta(0);
			}
		}
	}

	#endregion



}
