/*
 * Pushes the player along a pad for as long as the player stays inside its trigger, with no bar
 * input needed, and shows active_ren while the player is inside. Its idle look is one of two
 * renderers chosen by acc_type. ReturnObject resets it to the first renderer before queueing the
 * pad in the accelerator pool.
 */
using UnityEngine;

public class csAccelerator : MonoBehaviour
{
	private bool acc_active;
	/// <summary>
	/// True when acc_0 is the idle renderer and false after Hide_Acc_Color has switched to acc_1;
	/// trigger enter and exit hide and restore whichever one it names.
	/// </summary>
	private bool acc_type;
	private Transform this_pos;
	private Renderer acc_0;
	private Renderer acc_1;
	private Renderer active_ren;
	private int accel_speed = 100;
	
	void Awake()
	{
		this_pos = transform;
		acc_0 = this_pos.FindChild("m_mob_0007").renderer;
		acc_1 = this_pos.FindChild("m_mob_0029").renderer;
		active_ren = this_pos.FindChild("m_mob_0028").renderer;
		acc_0.enabled = true;
		acc_1.enabled = false;
		active_ren.enabled = false;
		acc_type = true;
	}
	
	void OnTriggerEnter(Collider coler)
	{
		if(coler.CompareTag("PLAYER"))
		{
			csAudioController.Effect_Control("hellolapiki_eff_acceleration001");
			acc_active = true;
			if(acc_type)
			{
				acc_0.enabled = false;
				active_ren.enabled = true;
			}
			else
			{
				acc_1.enabled = false;
				active_ren.enabled = true;
			}
		}
		
		
		
	}
	void OnTriggerExit(Collider coler)
	{
		if(coler.CompareTag("PLAYER"))
		{
			acc_active = false;
			if(acc_type)
			{
				acc_0.enabled = true;
				active_ren.enabled = false;
			}
			else
			{
				acc_1.enabled = true;
				active_ren.enabled = false;
			}
		}
	}
	
	void FixedUpdate()
	{
		if(acc_active)
		{
			float angle_y = -this_pos.localEulerAngles.y;
			Vector3 temp_pos = csObjectBank.player_boss_pos.position - this_pos.position;					
			// side_offset is the player's signed sideways offset from the pad's centre line, measured
			// across its facing.
			float side_offset = temp_pos.x * Mathf.Cos(Mathf.Deg2Rad * angle_y) + temp_pos.z * Mathf.Sin(Mathf.Deg2Rad * angle_y);
			
			// Same three bands as the side pads: locked to forward times 100 within 0.3, steered
			// by a force of 300 below 3, and released at 3 or beyond. A player 1.5 to the side
			// falls in the middle band.
			if(Mathf.Abs(side_offset) <= 0.3f)
				csObjectBank.player_boss_pos.rigidbody.velocity = this_pos.forward * accel_speed;
			else if(Mathf.Abs(side_offset) > 0.3f && Mathf.Abs(side_offset)< 3)
			{
				Vector3 addForce=Vector3.zero;
				
				if (side_offset> 0.3f)
				{
					addForce = new Vector3(-Mathf.Cos(Mathf.Deg2Rad * (-angle_y + 45)), 0, Mathf.Sin(Mathf.Deg2Rad * (-angle_y + 45)));
				}
				else if(side_offset< 0.3f)
				{
					addForce = new Vector3(Mathf.Cos(Mathf.Deg2Rad * (-angle_y - 45)), 0, -Mathf.Sin(Mathf.Deg2Rad * (-angle_y - 45)));
				}
				else
				{
					addForce = Vector3.zero;
				}

				csObjectBank.player_boss_pos.rigidbody.AddForce(addForce * accel_speed*3);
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
		acc_0.enabled = true;
		acc_1.enabled = false;
		active_ren.enabled = false;
		acc_type = true;
		csObjectBank.Base_Obj.accelerator.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
	/// <summary>
	/// acc_type stays false until ReturnObject, so later trigger events toggle acc_1 instead of
	/// acc_0.
	/// </summary>
	void Hide_Acc_Color()
	{
		acc_0.enabled = false;
		acc_1.enabled = true;
		acc_type = false;
	}
	void Stop_Active()
	{
		acc_active = false;
	}
}
