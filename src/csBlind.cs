/*
 * Runs an ink trap through a timed cycle. State 1 waits a random 4–6 s, then Up raises the trap
 * and sets state 2, and state 2 waits again before lowering it back to state 1. A PLAYER hit
 * counts only while the trap is raised (active_obj). That hit sends Blind_Active through
 * Switch_Obj unless csMaster's flags block it.
 */
using UnityEngine;
using System.Collections;

public class csBlind : MonoBehaviour
{
	private bool			active_obj;
	
	private int				state_num;
	private int 			timer_gen;
	private float 			timer;

	private Animation		blind_ani;
	private Transform 		this_pos;
	
	void Awake()
	{
		this_pos = transform;
		
		blind_ani = this_pos.GetChild(0).transform.GetChild(0).animation;
		
		state_num = 1;
		timer = 0;
		// Integer Random.Range(4, 7) yields 4, 5 or 6 seconds.
		timer_gen = Random.Range(4, 7);
		
		active_obj = false;
	}
	
	void Update()
	{
		switch (state_num)
		{
			case 1:
				timer += csObjectBank.time_delta_time;
				if (timer >= timer_gen)
				{
					timer = 0.0f;
					// Update ignores state 0, so no timing runs while Up or Switch_Obj is
					// mid-transition.
					state_num = 0;

					StartCoroutine("Up");
				}
				break;
				
			case 2:
				timer += csObjectBank.time_delta_time;
				if (timer >= timer_gen)
				{
					timer = 0.0f;
					state_num = 1;					
					
					blind_ani.Play("Active");
					active_obj = false;
				}				
				break;
		}
	}
	
	void OnCollisionEnter(Collision colsn)
	{
		if (colsn.collider.CompareTag("PLAYER") && active_obj)
		{	
			if (csMaster.CB_no_blind == 0)
			{
				if (!csMaster.SCB_blind_imu)
				{
					StartCoroutine("Switch_Obj");
				}
			}
			
			else
			{
				csObjectBank.sub_ui_pos.SendMessage("Active_Skill", 32);
			}
		}
	}
	
	IEnumerator Up()
	{
		active_obj = true;
		timer = 0;

		blind_ani.Play("Up");
		
		yield return new WaitForSeconds(0.25f);
		blind_ani.Play("Idle");
		
		timer_gen = Random.Range(4, 7);
		state_num = 2;
	}
	
	IEnumerator Switch_Obj()
	{
		StopCoroutine("Up");
		csAudioController.Effect_Control("hellolapiki_eff_inkbress");
		
		active_obj = false;
		timer = 0;
		state_num = 0;
		
		blind_ani.Play("Active");
		csObjectBank.sub_ui_pos.SendMessage("Blind_Active");

		yield return null;
			
		timer_gen = Random.Range(4, 7);
		state_num = 1;
	}
	
	void ReturnObject()
	{
		StopCoroutine("Up");
		StopCoroutine("Switch_Obj");
		
		active_obj = false;
		timer_gen = Random.Range(4, 7);
		state_num = 1;
		// Starting timer at 10, above any timer_gen, makes a reused trap rise on its first Update.
		timer = 10;
		
		csObjectBank.Base_Obj.blind.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
	
}
