/*
 * Manages the player's scale, spin and physics state during the boss stage. Other_Hole sets
 * player_state and resets the shared timers, and LateUpdate animates by state: shrinking in 3,
 * growing back in 4, tap-driven spinning with periodic score effects in 5, and ever faster
 * spinning in 7. Update feeds screen taps into rotate_speed in states 5 and 6. Size_Control and
 * Size_Change apply the level and sizes from csMaster to the models, shadow, eat area and magnetic
 * area, using level_switch and player_level_temp to avoid duplicate or unneeded size-up
 * announcements.
 */
using UnityEngine;

public class csPlayerSize : MonoBehaviour
{
	bool game_start;
	/// <summary>
	/// Cleared while Size_Control runs Size_Change and set again at its end, so one size-up is not
	/// handled twice.
	/// </summary>
	bool level_switch;
	
	/// <summary>
	/// Level seen at the last Size_Change; a size-up is announced only when csMaster.level is
	/// higher.
	/// </summary>
	ushort player_level_temp;
	
	int player_state;
	
	float player_size_timer;
	float player_scale;
	float rotate_speed;
	float rotate_count_timer;

	Transform this_pos;
	Transform eat_ok_pos;
	Transform shadow_pos;
	Transform magnetic_pos;

	void Awake ()
	{
		this_pos = transform;
		
		magnetic_pos = this_pos.FindChild("Magnetic").transform;
		eat_ok_pos = this_pos.FindChild("Player_Sub/Eat_Ok").transform;
		shadow_pos = this_pos.FindChild("Shadow").transform;
	}

	void Start_Player ()
	{
		game_start = false;
		level_switch = true;
		
		player_state = 1;
		
		Size_Control();
		Size_Change();
	}	
		
	void Update ()
	{
		switch(player_state)
		{
		case 5:

			if(Input.touchCount > 0)
			{
				for(int i=0; i<Input.touchCount; ++i)
				{
					Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began)
					{
						// Other_Hole sets rotate_speed to 1, so each tap from then on adds 0.15:
						// six taps take it from 1 to 1.9.
						if(rotate_speed < 1)
						{
							rotate_speed += 0.3f;
						}
						else
						{
							rotate_speed += 0.15f;
						}
					}
				}
			}

			break;
			
		case 6:

			if(Input.touchCount > 0)
			{
				for(int i=0; i<Input.touchCount; ++i)
				{
					Touch touch = Input.GetTouch(i);
					if(touch.phase == TouchPhase.Began)
					{
						if(rotate_speed < 1)
						{
							rotate_speed += 0.3f;
						}
						else
						{
							rotate_speed += 0.15f;
						}
					}
				}
			}
		
			break;
		}
	}
	
	void LateUpdate ()
	{
		switch(player_state)
		{
		case 3:
		
			player_size_timer += csObjectBank.time_delta_time*2;
			// Works out to character_size × (1 - t/2), with t growing by 2 per unit of
			// time_delta_time, so the scale reaches zero after one unit and is then held at 0.01.
			// The spin per frame grows with t.
			player_scale = ((player_size_timer*-csMaster.character_size)*0.5f)+csMaster.character_size;
				
			this_pos.eulerAngles += new Vector3(0,player_size_timer*30,0);
				
			if(player_scale > 0)
			{
				this_pos.localScale = new Vector3(player_scale,player_scale,player_scale);
			}
			else
			{
				this_pos.localScale = new Vector3(0.01f,0.01f,0.01f);
			}
					
			break;
			
		case 4:
		
			player_size_timer += csObjectBank.time_delta_time*2;
			// Grows from zero at half the character size per unit of t; once it reaches
			// csMaster.cs_temp_this, the scale snaps to character_size.
			player_scale = (player_size_timer*csMaster.character_size)*0.5f;
				
			this_pos.eulerAngles += new Vector3(0,player_size_timer*30,0);
				
			if(csMaster.cs_temp_this > player_scale)
			{
				this_pos.localScale = new Vector3(player_scale,player_scale,player_scale);
			}
			else if(csMaster.cs_temp_this <= player_scale)
			{
				this_pos.localScale = new Vector3(csMaster.character_size,csMaster.character_size,csMaster.character_size);
			}
		
			break;
			
		case 5:
		
			player_size_timer += csObjectBank.time_delta_time;
			this_pos.eulerAngles += new Vector3(0,rotate_speed*15,0);

			rotate_count_timer += csObjectBank.time_delta_time;
				
			if(rotate_speed < 1.85f)
			{
				// Below 1.85 the gap between ticks is 2 - rotate_speed: 1 gives 1 unit and 1.6
				// gives 0.4. At 1.85 or more the gap is a fixed 0.15.
				if(rotate_count_timer > (2-rotate_speed))
				{
					rotate_count_timer = 0;

					csAudioController.Effect_Control("hellolapiki_eff_scorezone001");
						
					// Only goal_type 1 shows a score drop; the particle icon and camera shake
					// happen on every tick.
					if(csMaster.SI[csMaster.stage_num].goal_type == 1)
					{
						csObjectBank.sub_ui_pos.SendMessage("Active_Point_Obj","-"+csMaster.Score_Get_In_Rotate());
					}
							
					csObjectBank.sub_ui_pos.SendMessage("Particle_Icon",2);
						
					csObjectBank.main_camera_pos.SendMessage("Shake");
				}
			}
			else if(rotate_speed >= 1.85f && rotate_count_timer > 0.15f)
			{
				rotate_count_timer = 0;

				csAudioController.Effect_Control("hellolapiki_eff_scorezone001");
					
				if(csMaster.SI[csMaster.stage_num].goal_type == 1)
				{
					csObjectBank.sub_ui_pos.SendMessage("Active_Point_Obj","-"+csMaster.Score_Get_In_Rotate());
				}
						
				csObjectBank.sub_ui_pos.SendMessage("Particle_Icon",2);
					
				csObjectBank.main_camera_pos.SendMessage("Shake");
			}
		
			break;
			
		case 6:
			
			break;
			
		case 7:
		
			// Detects a wrap past 360°: with yaw 350 before and a 20° step, yaw after is 10 and 10
			// - 290 = -280 ≤ 0. Without a wrap the difference is step + 60 > 0, so rotate_speed
			// rises by 0.3 once per turn while the step is 300° or less.
			float yaw_before_minus_60 = transform.eulerAngles.y-60;

			player_size_timer += csObjectBank.time_delta_time;
			this_pos.eulerAngles += new Vector3(0,rotate_speed*30,0);
			
			float yaw_after = transform.eulerAngles.y;

			if(yaw_after-yaw_before_minus_60 <= 0)
			{
				rotate_speed += 0.3f;
			}

			break;
		}
	}

	void Size_Control ()
	{
		csMaster.size_gauge_UI_active();
		
		if(level_switch)
		{			
			if(csMaster.Size_Up_Is_Ok())
			{
				level_switch = false;
				
				Size_Change();
				
				if(csMaster.CB_size_up_time_bonus != 0)
				{
					csObjectBank.sub_ui_pos.SendMessage("Time_Bonus",csMaster.Size_Up_Time_Bonus());
					
					csObjectBank.sub_ui_pos.SendMessage("Active_Skill",14);
				}
			}
		}
		
		csMaster.size_gauge_UI_active();
	}
	
	void Size_Change ()
	{
		ushort stage_level = csMaster.level;
		float character_size = csMaster.character_size;
		
		// game_start is false on the first call from Start_Player, so the initial sizing plays no
		// voice and sends no Size_Up.
		if(game_start && player_level_temp < stage_level)
		{
			// The character number is padded to three digits, so 7 becomes ch007 in the clip name.
			csAudioController.CVoice_Control("hellolapiki_voc_"+"ch"+csMaster.character_num.ToString("000")+"_"+"eatlevel001");
		
			csObjectBank.sub_ui_pos.SendMessage("Size_Up");
		}
	
		game_start = true;
		
		csObjectBank.player_boss_pos.localScale = new Vector3(character_size,character_size,character_size);
		csObjectBank.event_player_boss_pos.localScale = new Vector3(character_size,character_size,character_size);
		
		// Inverse of character_size: size 2 gives 0.6 and size 1 gives 1.2.
		float eat_ok_size = 1.2f/character_size;
		eat_ok_pos.localScale = new Vector3(eat_ok_size,eat_ok_size,eat_ok_size);
		
		shadow_pos.localPosition = new Vector3(0,-1.9f/character_size,0);
		
		// Grows by 10% per level: level 5 gives 1.5.
		float shadow_size = 1+(stage_level*0.1f);
		shadow_pos.localScale = new Vector3(shadow_size,shadow_size,1);
		
		float magnetic_size = csMaster.magnetic_size;
		magnetic_pos.localScale = new Vector3(magnetic_size,magnetic_size,magnetic_size);
		
		
		csObjectBank.manager_pos.SendMessage("Bar_Size_Change");
		
		player_level_temp = stage_level;
		
		level_switch = true;
	}
	
	void Dead_Penalty ()
	{
		magnetic_pos.SendMessage("De_Active");
		
		// A level that is now the same or lower fails the < check in Size_Change, so this resizes
		// without an announcement.
		Size_Change();
	}
	
	void Other_Hole (int temp)
	{
		// States 1 and 100 make the body non-kinematic so physics moves it again; every other
		// state makes it kinematic.
		if(temp == 1)
		{
			this_pos.rigidbody.isKinematic = false;
			csAudioController.Voice_Control("hellolapiki_voc_pass001");
		}
		else if(temp == 100)
		{
			this_pos.rigidbody.isKinematic = false;
		}
		else
		{
			this_pos.rigidbody.isKinematic = true;
		}
		
		if(temp == 1)
		{
			this_pos.localScale = new Vector3(csMaster.character_size,csMaster.character_size,csMaster.character_size);
		}
		else if(temp == 4)
		{
			this_pos.localScale = Vector3.zero;
		}
		else if(temp == 5)
		{
			if(csMaster.SI[csMaster.stage_num].goal_type == 1)
			{
				csObjectBank.sub_ui_pos.SendMessage("Active_Point_Obj","-"+csMaster.Score_Get_In_Start());
			}

			csObjectBank.sub_ui_pos.SendMessage("Particle_Icon",2);
				
			csObjectBank.main_camera_pos.SendMessage("Shake");

			csObjectBank.sub_ui_pos.SendMessage("Button_Active",2);
		}
		
		csObjectBank.manager_pos.SendMessage("Bar_Size_Change");
		
		// Reset before player_state changes so the LateUpdate branch for the new state starts from
		// zero time and a speed of 1.
		rotate_speed = 1;
		rotate_count_timer = 0;
		player_size_timer = 0;
		player_scale = 0;
		
		player_state = temp;
	}
}
