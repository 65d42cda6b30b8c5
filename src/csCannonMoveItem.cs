/*
 * Drives a cannon that is already placed in the scene when Active_Object is called. It resets the
 * barrel and aim state, pins the player as kinematic, and lets Update raise the cannon, aim and
 * fire. Its phases run 2 s later than the other cannons' and it auto-fires at 5.5 s, which still
 * leaves 2.5 s of sweeping. Fire launches the player with the tangent formula and parks the cannon
 * at x -100.
 */
using UnityEngine;
using System.Collections;

public class csCannonMoveItem : MonoBehaviour {

	private bool cannon_active;
	private bool arrow_dir_left;

	private float angle;
	private float arrow_speed;
	private float auto_fire;
	private float timer;

	private Transform this_pos;
	private Transform barrel_pos;
	private Transform eff_pos;

	private GameObject arrow_obj;

	private ushort cannon_power = 100;
	private ushort max_angle = 30;

	private void Awake ()
	{
		this_pos = transform;
		barrel_pos = this_pos.FindChild("m_cannon_a").transform;
		arrow_obj = this_pos.FindChild("m_cannon_a").transform.FindChild("m_mob_0009").gameObject;
		eff_pos = this_pos.FindChild("m_cannon_a").transform.FindChild("Eff_Pos").transform;
	}

	void Active_Object ()
	{
		arrow_obj.SetActive(false);
		
		angle = 0f;
		arrow_speed = 1f;
		// Sweeping starts at timer 3, so it lasts 2.5 s before the automatic shot.
		auto_fire = 5.5f;
		timer = 0f;

		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().isKinematic = true;

		this_pos.eulerAngles = Vector3.zero;
		barrel_pos.eulerAngles = new Vector3(-90f, 0f, 0f);
		
		if (Random.Range(0, 2) == 0)
		{
			arrow_dir_left = true;
		}
		else
		{
			arrow_dir_left = false;
		}
		
		cannon_active = true;

		// The voice plays first here, and the effect follows 0.5 s later.
		StartCoroutine("Eff_Sound_Active");
		
		csObjectBank.sub_ui_pos.SendMessage("Button_Active", 4);
	}

	private IEnumerator Eff_Sound_Active()
	{
		csAudioController.Voice_Control("hellolapiki_voc_touch001");
		yield return new WaitForSeconds(0.5f);
		csAudioController.Effect_Control("hellolapiki_eff_falloff001");
	}

	private void Update ()
	{
		if (cannon_active)
		{
			timer += csObjectBank.time_delta_time;

			if (this_pos.position.y < 0f)
			{
				// While the cannon is below 0, y = 7 × timer - 9, so it is -5.5 at 0.5 s and
				// reaches 0 at about 1.29 s. Only the cannon moves here, not the player.
				this_pos.position = new Vector3(this_pos.position.x, -7f + (7f * timer - 2f), this_pos.position.z);
			}
			else if (this_pos.position.y > 0f)
			{
				this_pos.position = new Vector3(this_pos.position.x, 0f, this_pos.position.z);
			}
			
			// Phase windows: the player is turned at 2..2.5 s, the barrel is levelled at 2.5..3 s,
			// and the sweep runs from 3 s on.
			if (timer >= 2f && timer < 2.5f)
			{
				csObjectBank.player_boss_pos.SendMessage("Player_Rotation", Vector3.forward);
			}
			else if (timer >= 2.5f && timer < 3f)
			{
				if (barrel_pos.eulerAngles.x >= 270f)
				{
					// Pitch climbs 200 degrees per second from 270 and reaches level at timer
					// 2.95.
					barrel_pos.eulerAngles = new Vector3((200f * (timer - 2.5f)) + 270f, 0f, 0f);
				}
				else if (barrel_pos.eulerAngles.x > 0f)
				{
					barrel_pos.eulerAngles = Vector3.zero;
				}
			}
			else if (timer >= 3f)
			{
				if (!arrow_obj.activeSelf)
				{
					arrow_obj.SetActive(true);
				}
				
				if (arrow_dir_left)
				{
					angle = -60f;
					// This nested test uses the same bands: a left sweep flips in yaw 300..330 and
					// a right sweep in 30..60, and each flip adds 0.5 to the speed.
					if (barrel_pos.eulerAngles.y <= 360 - max_angle)
					{
						if (barrel_pos.eulerAngles.y >= 360 - max_angle - 30)
						{
							arrow_speed += 0.5f;
							arrow_dir_left = false;
						}
					}
				}
				else if (!arrow_dir_left)
				{
					angle = 60f;
					if (barrel_pos.eulerAngles.y >= max_angle)
					{
						if (barrel_pos.eulerAngles.y <= max_angle + 30)
						{
							arrow_speed += 0.5f;
							arrow_dir_left = true;
						}
					}
				}
				
				barrel_pos.Rotate (0f, angle * csObjectBank.time_delta_time * arrow_speed, 0f);
				
				if (timer >= auto_fire)
				{
					Fire();
				}
				else if (Input.touchCount > 0)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						Fire();
					}
				}
				else if (Input.GetKeyDown (KeyCode.UpArrow))
				{
					Fire();
				}
			}
		}
	}

	private void Fire ()
	{
		cannon_active = false;
		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().isKinematic = false;
		csObjectBank.player_boss_pos.GetComponent<Collider>().enabled = true;

		float barrel_angle_y = barrel_pos.eulerAngles.y;
		// With z fixed at 1, the forward speed stays 100 while the sideways part is 100 ×
		// tan(yaw), so yaw 15 gives about 26.8.
		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Tan(Mathf.Deg2Rad * barrel_angle_y), 0f, 1f) * cannon_power;
		
		Quaternion rotation = Quaternion.Euler(0f, barrel_pos.eulerAngles.y, 0f);
		Instantiate(csBundleDate.Effect[6], eff_pos.position, rotation);

		csObjectBank.sub_ui_pos.SendMessage("Button_Active", 1);
		
		transform.position = new Vector3(-100f, 0f, 0f);

		csAudioController.Effect_Control("hellolapiki_eff_firelapiki001");
		csAudioController.Voice_Control("hellolapiki_voc_fire001");
		csObjectBank.main_ui_pos.SendMessage("Emergency_Escape_Active", true);
	}
}
