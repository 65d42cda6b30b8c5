/*
 * Runs the end-of-round screen: a one-time "relay" offer with a ten-second countdown, then the
 * slide-in result panel and the stage summary. Start_Game caches the UI by path, hides every panel
 * and resets the counters. When the round ends, Result_State either pauses with Time.timeScale at
 * 0 and shows the offer, or goes straight to results. Accepting the offer leads through
 * Relay_Active; declining or timing out leads through Relay_Cancle. Update ticks the countdown and
 * walks state_num through 1, 2, 5 and 8. That ends by starting Money_Exp, which fills in the
 * score, reward and pearls.
 */
using UnityEngine;
using System.Collections;

public class csResult : MonoBehaviour {
	private bool game_over = false;
	private Collider front_col;
	/// <summary>
	/// Static and set in Start_Game, so it holds whichever instance ran Start_Game last.
	/// </summary>
	public static Transform this_pos;
	private GameObject result_obj;
	private GameObject result_obj_move;
	private GameObject result_slide_in_obj;
	/// <summary>
	/// State values: 0 is idle, 1 is the slide-in, 2 tears down gameplay, 3 and 5 show the results,
	/// 8 starts the summary and 10 stops it; 4, 6 and 7 do nothing.
	/// </summary>
	private int state_num = 0;
	private float timer = 0;
	
	private UILabel clear_text;
	/// <summary>
	/// Indices 1 to 3 hold the three pearls; slot 0 stays null.
	/// </summary>
	private Transform[] eff_pos = new Transform[4];
	private UIPanel this_obj_panel;
	
	
	private UISprite[] pearl_sprite = new UISprite[4];
	
	private UILabel label_stage_score;
	private UILabel label_stage_num;
	
	private UILabel reward_text;
	
	
	private UILabel relay_label;
	private UISprite relay_button;
	
	/// <summary>
	/// Counts relay offers this game; Result_State makes an offer only while this is 0.
	/// </summary>
	private int relay_count = 0;
	
	private GameObject relay_obj;
	
	object message(params object[] args){ return args; }
	// Use this for initialization
	void Start_Game () {
		this_pos = this.transform;
		
		relay_obj = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Relay").gameObject;
		relay_obj.SetActive(false);
		
		relay_label = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Relay/Relay_Button/Text_0").GetComponent<UILabel>();
		relay_button = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Relay/Relay_Button/Background").GetComponent<UISprite>();
		
		// Resetting this here lets a new game offer the relay again.
		relay_count = 0;
		
		result_obj = this_pos.FindChild("Camera/Fixed_Anchor/Result_Panel_1").gameObject;
		result_obj_move = this_pos.FindChild("Camera/Fixed_Anchor/Result_Panel_0").gameObject;
		result_slide_in_obj = this_pos.FindChild("Camera/Fixed_Anchor/Result_Pade_In").gameObject;
		
		for (ushort i=1; i<=3; i++) {
			pearl_sprite[i] = result_obj_move.transform.FindChild("Result/Stage_Boss/Stage_Clear_"+i).GetComponent<UISprite>();
			eff_pos[i] = csObjectBank.sub_ui_pos.FindChild("Eff_Camera/Stage_Clear/Stage_Clear_Eff_"+i).transform;
			pearl_sprite[i].spriteName = "image_pearl_1";
		}
		label_stage_score = result_obj_move.transform.FindChild("Result/Stage_Boss/Label_Score").GetComponent<UILabel>();
		label_stage_num = result_obj_move.transform.FindChild("Result/Stage_Boss/Label_Stage").GetComponent<UILabel>();
		
		reward_text = result_obj_move.transform.FindChild("Result/Stage_Boss/Label_Reward").GetComponent<UILabel>();
		
		clear_text = result_obj_move.transform.FindChild("Result/Stage_Boss/Label_Clear").GetComponent<UILabel>();
		
		relay_count_label = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Relay/Stage_Text_3").GetComponent<UILabel>();
		
		label_stage_score.text = string.Empty;
		label_stage_num.text = string.Empty;
		
		clear_text.text = string.Empty;
		
		relay_count_label.text = "10";
		
		front_col = result_obj.transform.FindChild("Result/Front_Blank").collider;
		this_obj_panel = result_obj.GetComponent<UIPanel>();
		
		// Expects a child named Player_Model under Result_Player_Boss with at least three
		// materials. csPlayerResult.Start_Game creates an object of that name under its own
		// transform.
		eye_mat = this_pos.FindChild("Camera/Fixed_Anchor/Result_Panel_0/Result/Result_Player_Boss/Player_Model").renderer.materials[2];
		
		result_obj.SetActive(false);
		result_obj_move.SetActive(false);
		result_slide_in_obj.SetActive(false);
		
		this_obj_panel.enabled = false;
		
		state_num = 0;
		
		relay_active = false;
		
		// Countdown length in seconds, matching the "10" the label starts with.
		relay_time = 10.0f;
		relay_count_label.color = Color.white;
		
		resume_obj = this_pos.FindChild("Camera/Fixed_Anchor/Panel/Resume").gameObject;
	}
	
	private bool relay_active = false;
	
	private float relay_time = 0;
	/// <summary>
	/// Step subtracted from relay_time each frame. It is taken once from
	/// csObjectBank.time_delta_time when the offer opens, not per frame.
	/// </summary>
	private float relay_time_temp;
	private UILabel relay_count_label;
	
	
	private Material eye_mat;
	
	// Update is called once per frame
	void Update () {
		
		if (relay_active) {
			relay_time -= relay_time_temp;
			// CeilToInt rounds up: 9.2 seconds left shows 10, and 0.4 shows 1.
			relay_count_label.text = Mathf.CeilToInt(relay_time).ToString();
			
			// At 2.4 seconds the label reads 3 and turns red; it stays red until Start_Game resets
			// the colour.
			if (relay_time <= 3.0f) {
				relay_count_label.color = Color.red;
			}
			
			// The offer lapses only below zero, not at zero, and Relay_Cancle then opens the
			// results.
			if (relay_time < 0) {
				relay_active = false;
				Relay_Cancle();
			}
		}
		
		switch (state_num) {
		case 1:
			timer += csObjectBank.time_delta_time;
			// Moves the slide-in panel from x -1900 to 0 over one second; timer 0.5 gives -950.
			// The state only changes once timer exceeds 1.0, so the last frame can overshoot
			// slightly (1.02 gives 38).
			result_slide_in_obj.transform.localPosition = new Vector3(-1900 + timer*1900,0,0);
			if (timer < 0.2f) {
				csAudioController.Alarm_Control(false);
			}
			if (timer > 1.0f) {
				timer = 0;
				state_num = 2;
			}
			
			// game_over makes this fire once. The time-up voice plays only when the stage was not
			// cleared and csMaster.timer is still positive.
			if (timer > 0.5f && game_over == false) {
				game_over = true;
				
				if (csMaster.stage_clear == false) {
					if (csMaster.timer > 0) {
						csAudioController.Voice_Control("hellolapiki_voc_timeup001");
					}
				}
			}
			break;
		// Resets the player, then turns off the gameplay player, the main camera, the event player
		// and the sub UI camera before the results show.
		case 2:
			(csObjectBank.player_boss_pos).SendMessage("ReSet_Obj");
			csObjectBank.player_boss_pos.gameObject.SetActive(false);
			csObjectBank.main_camera_pos.gameObject.SetActive(false);
			csObjectBank.event_player_boss_pos.gameObject.SetActive(false);
			csObjectBank.sub_ui_pos.FindChild("Camera").gameObject.SetActive(false);
				state_num = 5;
				csObjectBank.no_click_col.enabled = false;
			break;
		case 3:
			state_num = 5;
			break;
		case 4:
			break;
		case 5:
			result_obj.SetActive(true);
			
			// The result player's Result_Player_Move is sped up to 1.5 and played alongside the
			// panel's Result_Move.
			result_obj_move.animation.Play("Result_Move");
			csAudioController.Effect_Control("hellolapiki_eff_resultbgm001");
			(csObjectBank.result_player_boss_pos).animation["Result_Player_Move"].speed = 1.5f;
			(csObjectBank.result_player_boss_pos).animation.Play("Result_Player_Move");
			
			
			state_num = 8;
			break;
		case 6:
			break;
		case 7:
			break;
		case 8:
			state_num = 0;
			// Setting state 0 first keeps the coroutine from starting again on the next frame.
			StartCoroutine("Money_Exp");
			break;
			
		case 10:
			state_num = 0;
			StopCoroutine("Money_Exp");
			break;
		}
	}
	
	
	
	
	
	private void Result_State () {
		// front_col is on only for the span of this call. no_click_col stays on only on the paths
		// that open results.
		front_col.enabled = true;
		csObjectBank.no_click_col.enabled = true;
		
		if (relay_count == 0) {
			// The relay is offered only when csMaster.timer has gone below zero; otherwise results
			// open straight away.
			if (csMaster.timer < 0) {
				relay_count++;
				
				csAudioController.Volume_Control(0.2f);
				relay_obj.SetActive(true);
				// Game time stops while the offer is shown; Relay_Active_Buy and Relay_Cancle both
				// set it back to 1.
				Time.timeScale = 0;
				
				// relay_free of 0 selects the first label with the yellow button; any other value
				// selects the second label with the purple button.
				if (csMaster.PI.relay_free == 0) {
					relay_label.text = "免费";
					relay_button.spriteName = "button_yellow";
				}else {
					relay_label.text = "1元";
					relay_button.spriteName = "button_puple";
				}
				
				relay_active = true;
				relay_time_temp = csObjectBank.time_delta_time;
				csObjectBank.no_click_col.enabled = false;
			} else {
				relay_obj.SetActive(false);
				
				csAudioController.Volume_Control(1.0f);
								
				Time.timeScale = 1;
				
				csMaster.game_over = true;
				
				csObjectBank.sub_ui_pos.SendMessage("Button_Active", 1);
				
				csAudioController.Music_Control(100);
				csAudioController.Alarm_Control(false);
				
				this_obj_panel.enabled = true;
				
				result_obj_move.SetActive(true);
				result_slide_in_obj.SetActive(true);
				
				timer = 0;
				state_num = 1;
				resume_obj.SetActive(false);
			}
		}else {
			relay_obj.SetActive(false);
			
			csAudioController.Volume_Control(1.0f);
								
			Time.timeScale = 1;
			
			csMaster.game_over = true;
			
			csObjectBank.sub_ui_pos.SendMessage("Button_Active", 1);
			if (csMaster.timer < 0) {
				csAudioController.Effect_Control("hellolapiki_eff_gameover");
			}
			
			csAudioController.Music_Control(100);
			csAudioController.Alarm_Control(false);
			
			this_obj_panel.enabled = true;
			
			result_obj_move.SetActive(true);
			result_slide_in_obj.SetActive(true);
			
			timer = 0;
			state_num = 1;
			resume_obj.SetActive(false);
		}
		
		front_col.enabled = false;
	}
	
	
	private void Relay_Active () {
		// Same relay_free test as the button label: 0 continues at once, and any other value
		// requests billing with code 6.
		if (csMaster.PI.relay_free == 0) {
			csAudioController.Voice_Control("hellolapiki_voc_thankyou001");
			Relay_Active_Buy();
		} else {
			Send_Bill(6);
		}
	}
	
	private void Send_Bill (int bill_num) {
		// Pauses the countdown during billing; Relay_Active_Cancle resumes it from the time left.
		relay_active = false;
		// Finds the scene object named BillingSystem by name on every call.
		GameObject temp_obj = GameObject.Find ("BillingSystem").gameObject;
		temp_obj.SendMessage("Billing", bill_num);
	}
	
	private void Relay_Active_Cancle () {
		relay_active = true;
	}
	
	private void Relay_Active_Buy () {
		// Leaves state_num unchanged, so the result screen does not open on this path and play
		// resumes.
		csMaster.Relay_Active();
		relay_active = false;
		relay_obj.SetActive(false);
		
		csAudioController.Volume_Control(1.0f);
		csAudioController.Alarm_Control(false);
		
		Time.timeScale = 1;
		
		csObjectBank.player_boss_pos.SendMessage("ReSet_Obj");
		csObjectBank.player_boss_pos.SendMessage("Other_Hole", 1);
		
		csObjectBank.manager_pos.SendMessage("Active_Cannon");
		csObjectBank.sub_ui_pos.GetComponent<csTimerManager>().enabled = true;
	}
	
	private void Relay_Cancle () {
		// Reached when the countdown runs out; unlike the paths in Result_State, it always plays
		// the game-over effect.
		relay_active = false;
		csObjectBank.no_click_col.enabled = true;
		
		front_col.enabled = true;
		relay_obj.SetActive(false);
	
		csAudioController.Volume_Control(1.0f);
	
		Time.timeScale = 1;
	
		csMaster.game_over = true;
	
		csObjectBank.sub_ui_pos.SendMessage("Button_Active", 1);
	
		csAudioController.Effect_Control("hellolapiki_eff_gameover");
	
		csAudioController.Music_Control(100);
		csAudioController.Alarm_Control(false);
		
		this_obj_panel.enabled = true;
		
		result_obj_move.SetActive(true);
		result_slide_in_obj.SetActive(true);
		
		timer = 0;
		state_num = 1;
		resume_obj.SetActive(false);
	}
	
	private GameObject resume_obj;
	
	IEnumerator Money_Exp () {
	
		// Called before stage_result_info is read below.
		csMaster.Stage_Result_Get();
		
		label_stage_num.text = "第"+csMaster.stage_num+"关";
		
		if (csMaster.stage_result_info.clear_ok == 1) {
			
			// Eye texture offset by pearl count: 0 or 1 pearls give 0.0, and 2 or 3 give 0.5. A
			// failed stage uses 0.625.
			switch (csMaster.stage_result_info.pearl_count) {
			case 0:
				eye_mat.mainTextureOffset = new Vector2(0.0f, 0);
				break;
			case 1:
			eye_mat.mainTextureOffset = new Vector2(0.0f, 0);
				break;
			case 2:
			eye_mat.mainTextureOffset = new Vector2(0.5f,0);
				break;
			case 3:
			eye_mat.mainTextureOffset = new Vector2(0.5f,0);
				break;
			}
			
			// this_time is scaled by 0.1 and shown with one decimal, so 123 becomes 12.3.
			label_stage_score.text = (csMaster.stage_result_info.this_time*0.1f).ToString("N1")+"秒";
			
			
			reward_text.text = csMaster.stage_result_info.reward_count.ToString();
			
			// Pearls light up 0.2 s apart, each spawning effect 29 under its matching anchor. With
			// 2 pearls this loop runs for 1 and 2, and the next loop resets pearl 3.
			for (int i=1; i<=csMaster.stage_result_info.pearl_count; i++) {
				yield return new WaitForSeconds(0.2f);
				pearl_sprite[i].spriteName = "image_pearl_2";
				GameObject temp = Instantiate(csBundleDate.Effect[29], this_pos.position, this_pos.rotation) as GameObject;
				temp.transform.parent = eff_pos[i];
				temp.transform.localPosition = new Vector3(0,0,0);
				temp.transform.localScale = new Vector3(1,1,1);
				csAudioController.Effect_Control("hellolapiki_eff_bubbleup001");
			}
			
			for (int i=(csMaster.stage_result_info.pearl_count+1); i<=3; i++) {
				
				pearl_sprite[i].spriteName = "image_pearl_1";
			}
		} else if (csMaster.stage_result_info.clear_ok == 0) {
			
			eye_mat.mainTextureOffset = new Vector2(0.625f, 0);
			
			label_stage_score.text = "0.0"+"秒";
			
			reward_text.text = "0";
			
			for (int i=1; i<=3; i++) {
				pearl_sprite[i].spriteName = "image_pearl_1";
			}
		}
		
		// A clear_ok value other than 0 or 1 leaves the clear text empty as Start_Game set it.
		yield return new WaitForSeconds(0.4f);
		if (csMaster.stage_result_info.clear_ok == 1) {
			clear_text.text = "任务成功";
		} else if (csMaster.stage_result_info.clear_ok == 0) {
			clear_text.text = "任务失败";
		}
		
		// Both colliders are turned off only after the whole summary has shown.
		front_col.enabled = false;
		csObjectBank.no_click_col.enabled = false;
	}
	
	
	
	private void Main_Menu () {
		front_col.enabled = false;
	}
	
	private void Close_level_up () {
		// Re-enters the state machine: state 3 passes to 5, which shows the results and replays
		// their animations.
		state_num = 3;
	}
	
	private void Close_Rank_Up () {
		state_num = 5;
	}
}
