/*
 * Drives the boss player's look each frame and its scripted flight to a new stage row, using an
 * integer state set by Start_Player, the item messages and Other_Hole. In state 1 it turns the
 * body toward its frame-to-frame movement and swings the tail. In states 2 and 10 it flies the
 * player along fixed time curves toward a target set by Stage_Move_Item or Cannon_Item_Active,
 * then drops back to state 1. Awake caches the transform and rigidbody, then Start_Player finds
 * the child transforms and the pooled cannon that later calls reuse. Stop_Character and
 * Move_Character form a pair that freezes the body and restores its saved velocity.
 */
using UnityEngine;

public class csPlayerBoss : MonoBehaviour {
	
	bool tail_direction;
	bool tail_active;
	int player_state;
	float timer;
	float player_move_stage_speed;
	float tail_angle;
		
	Vector3 this_vec_pos;
	Vector3 target_vec_pos;
	
	Vector3 frame_back_vec_pos;
	Vector3 look_front_dir_vec;
	
	Vector3 this_velocity_vec;

	Rigidbody this_rid;
	Transform this_pos;
	Transform player_sub_pos;
	Transform player_body_pos;
	Transform player_item_pos;
	Transform player_cap_pos;
	Transform player_tail_pos;

	GameObject move_item_cannon_obj;
	GameObject shadow_obj;
	
	void Awake () {
		this_pos = transform;
		this_rid = this_pos.rigidbody;
	}
	
	/// <summary>
	/// Must run before Update can act: player_state starts at 0, which matches no case, and state 1
	/// needs the child transforms found here. The cannon is taken from the pool once and reused by
	/// every later flight.
	/// </summary>
	void Start_Player () {
		move_item_cannon_obj = csObjectBank.Base_Obj.cannon_1.Dequeue();
		shadow_obj = this_pos.Find("Shadow").gameObject;
		player_sub_pos = this_pos.Find("Player_Sub").transform;
		player_body_pos = this_pos.Find("Player_Sub/Player_Pos").transform;
		player_item_pos = this_pos.Find("Player_Sub/Item_Pos").transform;
		player_cap_pos = this_pos.Find("Player_Sub/Item_Pos/Cap_Boss").transform;
		player_tail_pos = this_pos.FindChild("Player_Sub/Item_Pos/Tail_Boss").transform;
		frame_back_vec_pos = this_pos.position;
		
		player_state = 1; 
		timer = 0;
		player_move_stage_speed = 0;
		tail_angle = 0;
		tail_direction = true;
		tail_active = true;
	}
	
	void Update () {
		switch (player_state) {
		case 1 : // 아이템 획득이나 배리얼이 발생하지 않은 상태
			// Heading comes from the position change since the last frame, not from the rigidbody
			// velocity. It is applied only when movement is nonzero and flat (|y| under 0.001),
			// and LookRotation only when the z part exceeds 0.01.
			look_front_dir_vec = (this_pos.position - frame_back_vec_pos).normalized;
			frame_back_vec_pos = this_pos.position;
			if (look_front_dir_vec != Vector3.zero && Mathf.Abs(look_front_dir_vec.y) < 0.001f) {
				Player_Rotation (look_front_dir_vec);
				if (Mathf.Abs(look_front_dir_vec.z) > 0.01f) this_pos.rotation = Quaternion.LookRotation(look_front_dir_vec);
			}
			
			if (tail_active) {
				float speed_control = this_rid.velocity.magnitude;
				if (tail_direction) {
					// The tail swings at 270 deg/s scaled by 0.5 plus 3% of speed. At speed 10 and
					// a 0.02 s frame that is 270 × 0.8 × 0.02 = 4.32 degrees per frame, so a step
					// can pass ±30 before the direction flips.
					tail_angle += csObjectBank.time_delta_time * 270f * (0.5f + speed_control * 0.03f);
					if (tail_angle >= 30f) {
						tail_direction = false;
					}
				}
				else if (!tail_direction) {
					tail_angle -= csObjectBank.time_delta_time * 270f * (0.5f + speed_control * 0.03f);
					if (tail_angle <= -30f) {
						tail_direction = true;
					}
				}
				// Yaw is written around 270, so the tail's local y ranges about 240 to 300, while
				// x and z are kept.
				player_tail_pos.localEulerAngles = new Vector3(player_tail_pos.localEulerAngles.x, 270f + tail_angle, player_tail_pos.localEulerAngles.z);
			}
			break;
			
		case 2 : // 스테이지 클리어 상태
			timer += csObjectBank.time_delta_time;
			// Progress for Lerp is 0.028 at t=0, 0.808 at t=1 and 1.048 at t=2. Lerp clamps values
			// above 1, so the player rests on the target for the last part of the flight.
			player_move_stage_speed = 0.160f * timer * timer * timer - 0.75f * timer * timer + 1.370f * timer + 0.028f;
							
			this_pos.position = Vector3.Lerp(this_vec_pos, target_vec_pos, player_move_stage_speed);
			// The height arc overrides y: 15 × (−0.93t³ + 2.03t² − 0.35t + 0.02) gives 0.3 at t=0,
			// 11.55 at t=1 and 0 at t=2, so the player lands level when the state ends.
			this_pos.position = new Vector3(this_pos.position.x, (-0.93f * timer * timer * timer + 2.03f * timer * timer - 0.35f * timer + 0.02f) * 15f, this_pos.position.z);

			// After 2 seconds control returns to state 1 with x reset to 0. The collider and
			// shadow switched off at launch come back, and the rigidbody is left kinematic.
			if (timer >= 2f) {
				player_state = 1;
				this_pos.position = new Vector3(0f, 0f, this_pos.position.z);
				
				this_pos.collider.enabled = true;
				shadow_obj.SetActive(true);
				this_rid.isKinematic = true;
			} this_pos.eulerAngles += new Vector3(0f, 0f, 40f);
			break;
			
		case 10 : // 대포 사용시 스테이지 클리어 상태
			timer += csObjectBank.time_delta_time;
			// Same flight as state 2; only the state number set by Cannon_Item_Active differs.
			player_move_stage_speed = 0.160f * timer * timer * timer - 0.75f * timer * timer + 1.370f * timer + 0.028f;
							
			this_pos.position = Vector3.Lerp(this_vec_pos, target_vec_pos, player_move_stage_speed);
			this_pos.position = new Vector3(this_pos.position.x, (-0.93f * timer * timer * timer + 2.03f * timer * timer - 0.35f * timer + 0.02f) * 15f, this_pos.position.z);

			if (timer >= 2f) {
				player_state = 1;
				this_pos.position = new Vector3(0f, 0f, this_pos.position.z);
				
				this_pos.collider.enabled = true;
				shadow_obj.SetActive(true);
				this_rid.isKinematic = true;
			} this_pos.eulerAngles += new Vector3(0f, 0f, 40f);
			break;
		}
	}

	void Player_Rotation (Vector3 look) {
		// Heading angle in the ground plane from atan(z/x), between −90 and 90 degrees. The sign
		// of x then picks one of two mirrored local setups for body, item and cap. When x is 0 the
		// float division gives infinity and the angle is ±90.
		float temp_angle = (180f / Mathf.PI) * Mathf.Atan(look.z / look.x);

		player_sub_pos.eulerAngles = new Vector3(300, 180, -temp_angle);
		if (look.x < 0) {
			player_body_pos.localEulerAngles = new Vector3(0f, 60f, 0f);
			player_item_pos.localEulerAngles = new Vector3(0f, 180f, 0f);
			player_cap_pos.localEulerAngles = new Vector3(0f, 240f, 0f);
		} else if (look.x >= 0) {
			player_body_pos.localEulerAngles = new Vector3(0f, 300f, 0f);
			player_item_pos.localEulerAngles = new Vector3(0f, 0f, 0f);
			player_cap_pos.localEulerAngles = new Vector3(0f, 300f, 0f);
		}
	}
	
	/// <summary>
	/// Starts the state 2 flight. It records the start at ground height, aims at (0, 0, temp_pos +
	/// 5.1) and faces along that line with atan(dx/dz). It hides the shadow and disables the
	/// collider until Update lands the player, and raises the pooled cannon 7 units below the
	/// target.
	/// </summary>
	void Stage_Move_Item (int temp_pos) {
		this_pos.collider.enabled = false;
		timer = 0;
		this_vec_pos = new Vector3(this_pos.position.x, 0f, this_pos.position.z);
		target_vec_pos = new Vector3(0, 0, temp_pos + 5.1f);
		player_state = 2;
		shadow_obj.SetActive(false);

		Vector3 dir_pos = (target_vec_pos - this_vec_pos).normalized;
		float target_yaw = ((180f / Mathf.PI) * Mathf.Atan(dir_pos.x / dir_pos.z));
		this_pos.eulerAngles = new Vector3(0f, target_yaw, 0f);

		move_item_cannon_obj.transform.position = new Vector3(0f, -7f, temp_pos + 5.1f);
		move_item_cannon_obj.SetActive(true);
		move_item_cannon_obj.SendMessage("Active_Object");
	}
	
	/// <summary>
	/// Same setup as Stage_Move_Item, but it enters state 10.
	/// </summary>
	void Cannon_Item_Active(int temp_pos) {
		this_pos.collider.enabled = false;
		timer = 0;
		this_vec_pos = new Vector3(this_pos.position.x, 0f, this_pos.position.z);
		target_vec_pos = new Vector3(0, 0, temp_pos + 5.1f);
		player_state = 10;
		shadow_obj.SetActive(false);

		Vector3 dir_pos = (target_vec_pos - this_vec_pos).normalized;
		float target_yaw = ((180f / Mathf.PI) * Mathf.Atan(dir_pos.x / dir_pos.z));
		this_pos.eulerAngles = new Vector3(0f, target_yaw, 0f);

		move_item_cannon_obj.transform.position = new Vector3(0f, -7f, temp_pos + 5.1f);
		move_item_cannon_obj.SetActive(true);
		move_item_cannon_obj.SendMessage("Active_Object");
	}
	
	/// <summary>
	/// Sets the state directly, mapping 6 to 1. Values other than 1, 2 and 10 match no case in
	/// Update, which then does nothing each frame.
	/// </summary>
	void Other_Hole (int temp) {
		player_state = temp;
		if (temp == 6) {
			player_state = 1;
		}
	}
	
	/// <summary>
	/// Saves the current velocity and freezes the body. Move_Character restores that velocity, so
	/// calls must come in this order, or the restored velocity is whatever was last saved.
	/// </summary>
	void Stop_Character () {
		this_velocity_vec = this_rid.velocity;
		this_pos.collider.enabled = false;
		this_rid.isKinematic = true;
	}
	
	void Move_Character () {
		this_pos.collider.enabled = true;
		this_rid.isKinematic = false;
		this_rid.velocity = this_velocity_vec;
	}
}
