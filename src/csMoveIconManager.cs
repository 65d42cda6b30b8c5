/*
 * Drives the in-game HUD pop-ups: the Ready/Go and Fever/Clear text, the icon and skill text, and
 * pooled number and particle objects under the camera. Awake caches each child by a fixed path and
 * hides the three text renderers. Start_Game then gathers the particle children, hands each one
 * the three end-point transforms and starts the Ready_Go sequence. None of the private handlers is
 * called from inside the class, so other objects reach them by name; most forward one value with
 * SendMessage to a cached child. The point, time and particle pools are reused round-robin through
 * cursors that wrap to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csMoveIconManager : MonoBehaviour {

	
	private Transform this_pos;
	
	private Animation fever_ani;
	private Renderer clear_ren;
	private Renderer ready_ren;
	private Renderer go_ren;
	private Transform icon_pos;
	
	private int point_num = 0;
	private int point_num_max;
	/// <summary>
	/// Ten fixed slots; Awake fills one slot per child of Point_Boss, so that object is expected to
	/// have at most ten children.
	/// </summary>
	private Transform[] number_point_pos = new Transform[10];
	
	private int time_num = 0;
	private int time_num_max;
	private Transform[] number_time_pos = new Transform[10];
	
	private Transform size_icon_move_pos;
	private Transform score_bonus_pos;
	
	private int particle_num = 0;
	private int particle_num_max;
	private Transform[] number_particle_pos = new Transform[10];
	
	private Transform time_end_pos;
	private Transform score_end_pos;
	private Transform score_bonus_end_pos;
	/// <summary>
	/// Packs any number of arguments into one object[], so a single SendMessage call can carry
	/// several values that the receiver reads back by index.
	/// </summary>
	object message(params object[] args){ return args; }
	// Use this for initialization
	void Awake () {
		this_pos = this.transform;
		
		fever_ani = this_pos.FindChild("Camera/MoveText_Boss/MoveText_Sub_Fever").GetComponent<Animation>();
		clear_ren = this_pos.FindChild("Camera/MoveText_Boss/MoveText_Sub_Fever/Clear").renderer;
		
		ready_ren = this_pos.FindChild("Camera/MoveText_Boss/MoveText_Sub_Ready/Ready").renderer;
		go_ren = this_pos.FindChild("Camera/MoveText_Boss/MoveText_Sub_Go/Go").renderer;
		clear_ren.enabled = false;
		ready_ren.enabled = false;
		go_ren.enabled = false;
		icon_pos = this_pos.FindChild("Camera/Icon_Boss/Icon_Text").transform;
		
		Transform point_pos = this_pos.FindChild("Camera/Point_Boss").transform;
		
		point_num = 0;
		point_num_max = point_pos.childCount;
		for (int i=0; i<point_num_max; i++)
		{
			// Children are found by numbered name rather than by order, so they must be named from
			// 0 to childCount-1 with no gaps.
			number_point_pos[i] = point_pos.FindChild("Number_Point_"+i).transform;
		}
		Transform time_pos = this.transform.FindChild("Camera/Time_Boss").transform;
		
		time_num = 0;
		time_num_max = time_pos.childCount;
		for (int i=0; i<time_num_max; i++)
		{
			number_time_pos[i] = time_pos.FindChild("Number_Time_"+i).transform;
		}
		size_icon_move_pos = this_pos.FindChild("Camera/Size_Icon_Boss/Size_Icon").transform;
		score_bonus_pos = this_pos.FindChild("Camera/Score_Bonus_Boss/Bonus_Message").transform;
		
		time_end_pos = this_pos.FindChild("Camera/Particle_Boss/Time_Pos").transform;
		score_end_pos = this_pos.FindChild("Camera/Particle_Boss/Score_Pos").transform;
		score_bonus_end_pos = this_pos.FindChild("Camera/Particle_Boss/Score_Bonus_Pos").transform;
	}
	
	private void Start_Game () {
		Transform particle_pos = this.transform.FindChild("Camera/Particle_Boss/Particle_Move").transform;
		particle_num = 0;
		particle_num_max = particle_pos.childCount;
		for (int i=0; i<particle_num_max; i++)
		{
			number_particle_pos[i] = particle_pos.FindChild("Particle_"+i).transform;
			// Each particle receives the time, score and score-bonus end positions together as one
			// object[].
			number_particle_pos[i].SendMessage("Start_Icon", message(time_end_pos, score_end_pos, score_bonus_end_pos));
		}
		
		StartCoroutine("Ready_Go");
	}
	
	private void Tutorial_Start_Game () {
		// Skips the particle setup that Start_Game does and only runs the Ready/Go sequence.
		StartCoroutine("Ready_Go");
	}
	
	/// <summary>
	/// Timeline in scaled seconds from the start: sound at 0.2, Ready shown at 1.2 and hidden at
	/// 2.6, Go shown at 2.7 and hidden at 3.4. After that the main UI gets Emergency_Escape_Active
	/// true.
	/// </summary>
	IEnumerator Ready_Go (){
		
		yield return new WaitForSeconds(0.2f);
		
		csAudioController.Effect_Control("hellolapiki_eff_falloff001");
		
		yield return new WaitForSeconds(1.0f);
		
		ready_ren.enabled = true;
		go_ren.enabled = false;
		
		csAudioController.Voice_Control("hellolapiki_voc_ready001");
		
		yield return new WaitForSeconds(1.4f);

		ready_ren.enabled = false;
		yield return new WaitForSeconds(0.1f);
		go_ren.enabled = true;
		
		
		csAudioController.Voice_Control("hellolapiki_voc_go001");
		
		yield return new WaitForSeconds(0.7f);
		go_ren.enabled = false;
		csObjectBank.main_ui_pos.SendMessage("Emergency_Escape_Active", true);
	}
	
	private void Fever_Text () {
		fever_ani.Play();
		// Fever_Text and Clear_Text share this 2 s end callback, which only hides the Clear
		// renderer.
		Invoke("Fever_Text_End", 2.0f);
	}
	
	private void Fever_Text_End () {
		clear_ren.enabled = false;
	}
	
	private void Clear_Text () {
		clear_ren.enabled = true;
		fever_ani.Play();
		Invoke("Fever_Text_End", 2.0f);
	}
	
	
	//icon text /effct
	
	private void Active_Icon (int temp) {
		icon_pos.SendMessage("Active", temp);
	}
	
	private void Active_Skill (int temp) {
		// Unlike icon_pos, the skill text is looked up by path on every call.
		this_pos.FindChild("Camera/Icon_Boss/Skill_Text").SendMessage("Active", temp);
	}
	
	private void Active_Point_Obj (string temp) {
		number_point_pos[point_num].SendMessage("Get_Number", temp);
		point_num++;
		// With three pooled numbers the cursor runs 0, 1, 2, 0, so each new number reuses the
		// oldest slot.
		if (point_num >= point_num_max) {
			point_num = 0;
		}
	}
	
	private void Active_Time_Obj (ushort temp) {
		number_time_pos[time_num].SendMessage("Get_Number", temp);
		time_num++;
		if (time_num >= time_num_max) {
			time_num = 0;
		}
	}
	
	private void Size_Up () {
		size_icon_move_pos.SendMessage("Get_Number");
	}
	
	private void Score_Bonus (int temp) {
		score_bonus_pos.SendMessage("Get_Number", temp);
		// Each bonus also asks the sub UI for a particle of kind 3.
		csObjectBank.sub_ui_pos.SendMessage("Particle_Icon", 3);
	}
	
	private void Particle_Icon (int temp) {
		number_particle_pos[particle_num].SendMessage("Active_icon", temp);
		
		particle_num++;
		if (particle_num >= particle_num_max) {
			particle_num = 0;
		}
	}
}
