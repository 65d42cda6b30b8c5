/*
 * Turns a pooled cannon into a launcher for the player object. When the player enters the trigger,
 * Active_Cannon drags it to the cannon's centre for 0.5 s through FixedUpdate, then pins it there
 * as kinematic and starts the aiming sequence that Update runs off one shared timer. Fire launches
 * the player along the barrel and hands the timer to two return stages. Those stages sink the
 * cannon, raise it back and then re-enable the trigger. ReturnObject clears every flag and puts
 * the object back in the pool.
 */
using UnityEngine;
using System.Collections;

public class csCannon : MonoBehaviour {

	private bool suction_active;
	private bool return_cannon_1;
	private bool return_cannon_2;
	private bool cannon_active;
	private bool arrow_dir_left;

	/// <summary>
	/// Holds the cannon's yaw on entry; while aiming it is overwritten with the signed sweep rate
	/// of -60 or +60 degrees per second.
	/// </summary>
	private float angle;
	/// <summary>
	/// Sweep multiplier: it starts at 0.8 and grows by 0.5 at each turn, so the second sweep runs
	/// at 1.3 × 60 = 78 degrees per second.
	/// </summary>
	private float arrow_speed;
	private float auto_fire;
	/// <summary>
	/// One clock shared by the aiming phase and both return stages; each stage resets it to 0 when
	/// it hands over.
	/// </summary>
	private float timer;

	private Collider this_col;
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
		eff_pos = this_pos.FindChild("m_cannon_a").transform.FindChild("Eff_Pos").transform;
		arrow_obj = this_pos.FindChild("m_cannon_a").transform.FindChild("m_mob_0009").gameObject;

		// The collider is disabled while the cannon is in use, so a second entry cannot restart
		// Active_Cannon.
		this_col = this_pos.collider;

		this_col.enabled = true;
		suction_active = false;
		return_cannon_1 = false;
		return_cannon_2 = false;
		cannon_active = false;
	}

	private void OnTriggerEnter (Collider coler)
	{
		if (coler.CompareTag("PLAYER"))
		{
			angle = this_pos.localEulerAngles.y;
			StartCoroutine("Active_Cannon");
		}
	}

	private void FixedUpdate ()
	{
		if (suction_active)
		{
			float dis = Vector3.Distance(this_pos.position, csObjectBank.player_boss_pos.position);
			Vector3 offset = this_pos.position - csObjectBank.player_boss_pos.position;

			// Pull speed is 20 times the offset, so at 1 unit away the player moves at 20 units
			// per second toward the centre; inside 0.1 no velocity is set.
			if (dis > 0.1f)
			{
				csObjectBank.player_boss_pos.GetComponent<Rigidbody>().velocity = offset * 20f;
			}
		}
	}

	private IEnumerator Active_Cannon ()
	{
		this_col.enabled = false;

		csObjectBank.main_ui_pos.SendMessage("Emergency_Escape_Active", false);

		float angle_y = this_pos.localEulerAngles.y;
		float pos_z = this_pos.position.z;

		// A yaw above 270 or below 90 means the cannon faces the +z half. The camera target is
		// then 5 units behind it instead of 20, truncated to int, so z 42.7 gives 37.
		if (angle_y > 270f || angle_y < 90f)
		{
			csObjectBank.main_camera_pos.SendMessage("Cannon_Object_Active", (int)(pos_z - 5f));
		}
		else
		{
			csObjectBank.main_camera_pos.SendMessage("Cannon_Object_Active", (int)(pos_z - 20f));
		}

		suction_active = true;

		yield return new WaitForSeconds(0.5f);

		suction_active = false;

		arrow_obj.SetActive(false);

		arrow_speed = 0.8f;
		auto_fire = 3.5f;
		timer = 0f;

		// Kinematic mode plus a direct position copy holds the player at the cannon during aiming;
		// Fire turns physics back on.
		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().isKinematic = true;
		csObjectBank.player_boss_pos.position = this_pos.position;
		
		// Random.Range(0, 2) yields 0 or 1, so the first sweep direction is an even coin toss.
		if (Random.Range(0, 2) == 0)
		{
			arrow_dir_left = true;
		}
		else
		{
			arrow_dir_left = false;
		}

		cannon_active = true;

		StartCoroutine("Touch_Sound");
	}

	private IEnumerator Touch_Sound()
	{
		csAudioController.Effect_Control("hellolapiki_eff_enterlapiki001");
		yield return new WaitForSeconds(0.5f);
		csAudioController.Voice_Control("hellolapiki_voc_touch001");
	}

	private void Update ()
	{
		if (cannon_active)
		{
			timer += csObjectBank.time_delta_time;

			float barrel_angle_y = barrel_pos.localEulerAngles.y;

			if (timer >= 0f && timer < 0.5f)
			{
				csObjectBank.player_boss_pos.SendMessage("Player_Rotation", Vector3.forward);
			}
			else if (timer >= 0.5f && timer < 1f)
			{
				if (barrel_pos.localEulerAngles.x >= 270f)
				{
					// Pitch climbs 200 degrees per second from 270 and reaches 360, which is
					// level, at timer 0.95. Once it wraps and reads below 270, the next branch
					// snaps it to exactly zero.
					barrel_pos.localEulerAngles = new Vector3((200f * (timer - 0.5f)) + 270f, 0f, 0f);
				}
				else if (barrel_pos.localEulerAngles.x > 0f)
				{
					barrel_pos.localEulerAngles = Vector3.zero;
				}
			}
			else if (timer >= 1f)
			{
				if (!arrow_obj.activeSelf)
				{
					arrow_obj.SetActive(true);
				}

				if (arrow_dir_left)
				{
					angle = -60f;
					// A left sweep turns when the yaw lands in 300..330, and a right sweep turns
					// in 30..60; each turn also speeds the sweep up.
					if (barrel_angle_y <= 360 - max_angle && barrel_angle_y >= 360 - max_angle - 30)
					{
						arrow_speed += 0.5f;
						arrow_dir_left = false;
					}
				}
				else if (!arrow_dir_left)
				{
					angle = 60f;
					if (barrel_angle_y >= max_angle && barrel_angle_y <= max_angle + 30)
					{
						arrow_speed += 0.5f;
						arrow_dir_left = true;
					}
				}

				// The yaw step per frame is angle × frame time × arrow_speed, for example 60 ×
				// 0.02 × 0.8 = 0.96 degrees.
				barrel_pos.Rotate(0f, angle * csObjectBank.time_delta_time * arrow_speed, 0f);

				// Fire resets the timer and clears cannon_active; the checks are chained, so only the
				// first of them fires in a given frame.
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

		if (return_cannon_1)
		{
			timer += csObjectBank.time_delta_time;

			if (timer < 1f)
			{
				// Stage 1: the cannon sinks at 6 units per second, so it is at -3 at timer 0.5 and
				// near -6 at timer 1.
				this_pos.localPosition = new Vector3(this_pos.localPosition.x, -timer * 6f, this_pos.localPosition.z);
			}
			else
			{
				return_cannon_1 = false;
				return_cannon_2 = true;
				timer = 0f;

				// Tilts the barrel back up to pitch -90 before the cannon rises again.
				barrel_pos.localEulerAngles = new Vector3(-90f, angle, 0f);
			}
		}

		if (return_cannon_2)
		{
			timer += csObjectBank.time_delta_time;

			if (timer <= 2f)
			{
				// Stage 2 starts with timer at 0; (timer - 1) is clamped to 0..1, so the cannon stays at
				// -6 for 1 s and then rises. It reaches 0 at 2 s, and y is then fixed to 0.
				this_pos.localPosition = new Vector3(this_pos.localPosition.x, -6f + Mathf.Clamp(timer - 1f, 0f, 1f) * 6f, this_pos.localPosition.z);
			}
			else
			{
				// The trigger is re-armed only here, so it cannot fire while the cannon is down or
				// rising.
				this_col.enabled = true;

				return_cannon_2 = false;
				timer = 0f;
				this_pos.localPosition = new Vector3(this_pos.localPosition.x, 0f, this_pos.localPosition.z);
			}
		}
	}

	private void Fire ()
	{
		csObjectBank.main_camera_pos.SendMessage("Active_Camera");

		timer = 0f;
		return_cannon_1 = true;

		arrow_obj.SetActive(false);

		cannon_active = false;
		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().isKinematic = false; 
		csObjectBank.player_boss_pos.GetComponent<Collider>().enabled = true;
		// Launch speed is 100 units per second along the barrel's world forward.
		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().velocity = barrel_pos.forward.normalized * cannon_power;

		Quaternion rotation = Quaternion.Euler(0f, barrel_pos.eulerAngles.y, 0f);
		Instantiate(csBundleDate.Effect[6], eff_pos.position, rotation);

		csAudioController.Effect_Control("hellolapiki_eff_firelapiki001");
		csAudioController.Voice_Control("hellolapiki_voc_fire001");
		csObjectBank.main_ui_pos.SendMessage("Emergency_Escape_Active", true);
	}

	private void ReturnObject ()
	{
		StopCoroutine("Active_Cannon");

		this_col.enabled = true;

		timer = 0f;
		return_cannon_1 = false;
		return_cannon_2 = false;

		arrow_obj.SetActive(false);

		cannon_active = false;
		suction_active = false;

		// The object goes back into the shared cannon pool, and deactivating it stops Update and
		// FixedUpdate.
		csObjectBank.Base_Obj.cannon.Enqueue(gameObject);
		gameObject.SetActive(false);
	}
}
