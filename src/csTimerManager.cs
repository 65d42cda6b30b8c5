using UnityEngine;

/// <summary>
/// Stage clock on Sub_UI: runs csMaster.Game_Timer each frame while enabled, shows time and score,
/// and hands over to Main_UI's Result_State on time over or on Stage_Over.
/// </summary>
public class csTimerManager : MonoBehaviour {

	private bool hurry_up = false;
	private bool stage_over = false;
	private bool fever_active = false;
	
	private Transform this_pos;
	
	private EasyFontTextMesh time_text;
	private EasyFontTextMesh score_text;
	
	private void Start_Game () {
		this_pos = transform;
		
		csMaster.stage_clear = false;
		
		time_text = this_pos.FindChild("Camera/Time_Text").GetComponent<EasyFontTextMesh>();
		score_text = this_pos.FindChild("Camera/Score_Text").GetComponent<EasyFontTextMesh>();
		
		stage_over = false;
		fever_active = false;
	}
	
	void OnEnable () {
		// Re-armed when a continue switches the clock back on with a full timer.
		hurry_up = false;
	}
	
	void Update () {
		bool time_end = csMaster.Game_Timer(csObjectBank.time_delta_time);
		
		Show_Time();
		score_text.Text = csMaster.score.ToString();
		
		// The last 10 seconds: the alarm and the hurry-up voice, once.
		if (!hurry_up && csMaster.timer <= 10) {
			hurry_up = true;
			csAudioController.Alarm_Control(true);
			csAudioController.Voice_Control("hellolapiki_voc_hurryup001");
		}
		
		if (time_end) {
			enabled = false;
			csObjectBank.main_ui_pos.SendMessage("Result_State");
		}
	}
	
	private void Stage_Over () {
		if (!stage_over) {
			stage_over = true;
			csMaster.stage_clear = true;
			csMaster.timer_switch(false);
			
			SendMessage("Clear_Text");
			
			if (fever_active) {
				this_pos.FindChild("Camera/Edge_Color").SendMessage("Active", 5);
			}
			
			enabled = false;
			csObjectBank.main_ui_pos.SendMessage("Result_State");
		}
	}
	
	private void Show_Time () {
		if (csMaster.timer > 0) {
			time_text.Text = Mathf.CeilToInt(csMaster.timer).ToString();
		} else {
			time_text.Text = "0";
		}
	}
	
	private void Time_Bonus (int temp) {
		SendMessage("Active_Time_Obj", (ushort)temp);
		SendMessage("Particle_Icon", 1);
	}
	
	private void Dead_Penalty () {
		// csMaster.Dead_Penalty has already taken the time off.
		Show_Time();
	}
	
	private void Bonus_Score (int temp) {
		int bonus = csMaster.Score_Bonus(temp);
		
		// Score_Bonus gives 1 when the switches were not lit in order.
		if (bonus > 1) {
			SendMessage("Score_Bonus", bonus);
		}
	}
	
	private void Fever_Point () {
		if (!fever_active) {
			// Same progress measure as csEdgeColorBoss's glow: 0 at three quarters of the goal.
			float force_temp = 0;
			
			if (csMaster.SI[csMaster.stage_num].goal_type == 1) {
				force_temp = (4f*csMaster.score/csMaster.SI[csMaster.stage_num].goal_count)-3;
			} else {
				force_temp = (4f*csMaster.stage_goal_count/csMaster.SI[csMaster.stage_num].goal_count)-3;
			}
			
			if (force_temp >= 0) {
				fever_active = true;
				SendMessage("Fever_Text");
				this_pos.FindChild("Camera/Edge_Color").SendMessage("Active", 4);
			}
		}
	}
}
