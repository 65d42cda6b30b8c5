/*
 * Runs a cannon that rises from below the map with the player loaded, lets the player aim, and
 * then fires. Active_Object places the cannon and the kinematic player at y -7 and z cannon_pos +
 * 5.1. Update then lifts both at 7 units per second and runs the same timed turn, level and sweep
 * phases as the trigger cannon. Fire restores player physics, tells the manager and parks the
 * cannon at x -100 instead of pooling it.
 */
using UnityEngine;
using System.Collections;

public class csCannonMapDown : MonoBehaviour {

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
		eff_pos = this_pos.FindChild("m_cannon_a").transform.FindChild("Eff_Pos").transform;
		arrow_obj = this_pos.FindChild("m_cannon_a").transform.FindChild("m_mob_0009").gameObject;
	}

	/// <summary>
	/// For example, cannon_pos 40 places the cannon and the player at (0, -7, 45.1).
	/// </summary>
	void Active_Object (ushort cannon_pos)
	{
		arrow_obj.SetActive(false);

		angle = 0f;
		arrow_speed = 1f;
		auto_fire = 3.5f;
		timer = 0f;

		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().isKinematic = true;

		this_pos.position = new Vector3(0f, -7f, cannon_pos + 5.1f);
		csObjectBank.player_boss_pos.position = this_pos.position;
		this_pos.eulerAngles = Vector3.zero;
		// The barrel starts pointing straight up, at pitch -90.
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

		StartCoroutine("Touch_Sound");

		csObjectBank.sub_ui_pos.SendMessage("Button_Active", 4);
	}

	private IEnumerator Touch_Sound()
	{
		csAudioController.Effect_Control("hellolapiki_eff_enterlapiki001");
		yield return new WaitForSeconds(0.5f);
		csAudioController.Voice_Control("hellolapiki_voc_touch001");
	}

	private void Update ()
	{
		// The clock and all motion pause while the player object is inactive.
		if (cannon_active && csObjectBank.player_boss_pos.gameObject.activeSelf)
		{
			timer += csObjectBank.time_delta_time;

			if (this_pos.position.y < 0f)
			{
				// y = -7 + 7 × timer gives -3.5 at 0.5 s and 0 at 1 s. The player is moved with
				// the cannon only while it rises, and an overshoot is snapped to 0 by the next
				// branch.
				this_pos.position = new Vector3(this_pos.position.x, -7f + 7f * timer, this_pos.position.z);
				csObjectBank.player_boss_pos.position = this_pos.position;
			}
			else if (this_pos.position.y > 0f)
			{
				this_pos.position = new Vector3(this_pos.position.x, 0f, this_pos.position.z);
			}

			// The world yaw read here lies in 0..360, which is the range the turn bands 300..330
			// and 30..60 below rely on.
			float barrel_angle_y = barrel_pos.eulerAngles.y;

			if (timer >= 0f && timer < 0.5f)
			{
				csObjectBank.player_boss_pos.SendMessage("Player_Rotation", Vector3.forward);
			}
			else if (timer >= 0.5f && timer < 1f)
			{
				if (barrel_pos.eulerAngles.x >= 270f)
				{
					barrel_pos.eulerAngles = new Vector3((200f * (timer - 0.5f)) + 270f, 0f, 0f);
				}
				else if (barrel_pos.eulerAngles.x > 0f)
				{
					barrel_pos.eulerAngles = Vector3.zero;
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
		// x is tan(yaw) while z stays 1, so the forward speed is always 100 and the side speed
		// grows with the angle. For example, yaw 30 gives about (57.7, 0, 100) and yaw 330 gives
		// about (-57.7, 0, 100).
		csObjectBank.player_boss_pos.GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Tan(Mathf.Deg2Rad * barrel_angle_y), 0f, 1f) * cannon_power;

		csObjectBank.manager_pos.SendMessage("Cannon_Active");
		
		Quaternion rotation = Quaternion.Euler(0f, barrel_pos.eulerAngles.y, 0f);
		Instantiate(csBundleDate.Effect[6], eff_pos.position, rotation);

		csObjectBank.sub_ui_pos.SendMessage("Button_Active", 1);
		
		// Moves the spent cannon out of play at x -100 instead of deactivating it.
		transform.position = new Vector3(-100f, 0f, 0f);

		csAudioController.Effect_Control("hellolapiki_eff_firelapiki001");
		csAudioController.Voice_Control("hellolapiki_voc_fire001");
		csObjectBank.main_ui_pos.SendMessage("Emergency_Escape_Active", true);
	}
}
