/*
 * Pushes the player along the pad while the player is inside its trigger and
 * csTouch.left_bar_active holds, and shows the orange arrow in place of the gray one while that
 * bar holds. Trigger events and Active set acc_active, and FixedUpdate needs both it and the bar
 * to be true. ReturnObject resets the visuals before queueing the pad in accel_left.
 */
using UnityEngine;

public class csAccelLeft : MonoBehaviour
{
	/// <summary>
	/// True while the gray arrow is shown; Update checks it so each arrow swap happens once per
	/// change of the bar rather than every frame.
	/// </summary>
	private bool real_acc_active;
	private bool acc_active;
	private Transform this_pos;
	private Renderer acc_0;
	private Renderer active_ren;

	private int accel_speed = 100;

	void Awake()
	{
		this_pos = transform;
		acc_0 = this_pos.FindChild("arrow_L_gray").renderer;
		active_ren = this_pos.FindChild("arrow_L_orange").renderer;

		acc_0.enabled = true;
		active_ren.enabled = false;
		real_acc_active = true;
		acc_active = false;
	}

	void Active()
	{
		// csObjectGen sends this one frame after spawning, so acc_active matches the bar before
		// any trigger event has happened.
		if(csTouch.left_bar_active)
		{
			acc_active = true;
		}
		else
		{
			acc_active = false;
		}
	}

	void OnTriggerEnter(Collider coler)
	{
		if(coler.CompareTag("PLAYER"))
		{
			csAudioController.Effect_Control("hellolapiki_eff_acceleration001");
			acc_active = true;
		}
	}
	void OnTriggerExit(Collider coler)
	{
		if(coler.CompareTag("PLAYER"))
		{
			acc_active = false;
		}
	}
	void Update()
	{
		if( csTouch.left_bar_active && real_acc_active)
		{
			real_acc_active = false;
			acc_0.enabled = false;
			active_ren.enabled = true;
		}
		else if(!csTouch.left_bar_active && !real_acc_active)
		{
			real_acc_active = true;
			acc_0.enabled = true;
			active_ren.enabled = false;
		}
	}
	void FixedUpdate()
	{
		if(acc_active && csTouch.left_bar_active)
		{
			// side_offset is the player's signed sideways offset from the pad's centre line, measured
			// across its facing.
			float angle_y = -this_pos.localEulerAngles.y;
			Vector3 temp_pos = csObjectBank.player_boss_pos.position - this_pos.position;					
			float side_offset = temp_pos.x * Mathf.Cos(Mathf.Deg2Rad * angle_y) + temp_pos.z * Mathf.Sin(Mathf.Deg2Rad * angle_y);
			
			// Within 0.3 of the centre line the velocity is set to forward times 100. From 0.3 up
			// to 3 a force of 300 steers the player back. At 3 or more the pad lets go until the
			// player enters the trigger again.
			if(Mathf.Abs(side_offset) <= 0.3f)
				csObjectBank.player_boss_pos.rigidbody.velocity = this_pos.forward * accel_speed;
			else if(Mathf.Abs(side_offset) > 0.3f && Mathf.Abs(side_offset) < 3)
			{
				Vector3 addForce=Vector3.zero;
				
				if (side_offset > 0.3f)
				{
					addForce = new Vector3(-Mathf.Cos(Mathf.Deg2Rad * (-angle_y + 45)), 0, Mathf.Sin(Mathf.Deg2Rad * (-angle_y + 45)));
				}
				else if(side_offset < 0.3f)
				{
					addForce = new Vector3(Mathf.Cos(Mathf.Deg2Rad * (-angle_y - 45)), 0, -Mathf.Sin(Mathf.Deg2Rad * (-angle_y - 45)));
				}
				else
				{
					addForce = Vector3.zero;
				}

				csObjectBank.player_boss_pos.rigidbody.AddForce(addForce * accel_speed * 3);
			}
			else if(Mathf.Abs(side_offset) >= 3)
			{
				acc_active = false;
			}
		}
		
	}
	void ReturnObject()
	{
		acc_active = false;
		// Set with the gray arrow shown, so the next Update lights the orange one if the bar is held.
		real_acc_active =true;
		acc_0.enabled = true;
		active_ren.enabled = false;
		csObjectBank.Base_Obj.accel_left.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}

	void Stop_Active()
	{
		acc_active = false;
		real_acc_active=false;
	}
}
