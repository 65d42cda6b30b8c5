/*
 * While the player is inside the trigger, damps the player's velocity on each physics step
 * whenever its speed is 12 or more. When CB_reducer_time_stop is non-zero, entering pauses the
 * master timer and exiting resumes it.
 */
using UnityEngine;

public class csReducer : MonoBehaviour {
	
	private int limit_speed = 12;
	private float reduc_power = 7.0f;
	
	private bool redu_active;
	private float player_speed;
	
	private Transform this_pos;
	
	void Awake()
	{
		this_pos = transform;
	}
	
	void FixedUpdate()
	{
		if(redu_active)
		{
			player_speed = csObjectBank.player_boss_pos.rigidbody.velocity.magnitude;	// Player Speed
			
			if(player_speed >= limit_speed)	// Player Velocity ==> Zero
			{
				// Scales velocity by 1 - dt*7. At dt 0.02 the factor is 0.86, so a speed of 20
				// becomes 17.2. This repeats each step until the speed drops below 12.
				csObjectBank.player_boss_pos.rigidbody.velocity = csObjectBank.player_boss_pos.rigidbody.velocity * (1 - (csObjectBank.time_delta_time * reduc_power));
			}
		}
	}
	
	void OnTriggerEnter(Collider coler)
	{
		if(coler.CompareTag("PLAYER"))
		{
			redu_active = true;
			
			if(csMaster.CB_reducer_time_stop != 0)	// Time Reducer On
			{
				csMaster.timer_switch(false);
				csObjectBank.sub_ui_pos.SendMessage("Active_Skill", 35);	// Reducer Text
			}
		}
	}
	
	void OnTriggerExit(Collider coler)
	{
		if(coler.CompareTag("PLAYER"))
		{
			redu_active = false;
			
			if(csMaster.CB_reducer_time_stop != 0)
			{
				csMaster.timer_switch(true);	// Time On
			}
		}
	}
	
	void ReturnObject()
	{
		redu_active = false;
		csObjectBank.Base_Obj.reducer.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
	
	void Stop_Active()	// Skill Reduce Exit
	{
		// Ends only the damping; the object stays active.
		redu_active = false;
	}
	
}
