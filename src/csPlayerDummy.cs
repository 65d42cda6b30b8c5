/*
 * Plays the opening drop of a display copy of the player, then hands the view to the main camera.
 * Start_Game builds the model from five prefabs in args and sets state 1. Update then runs two
 * phases, told apart by game_start: the dummy falls while the event camera tracks it, then the
 * event camera blends into the main camera's pose. At the end it swaps cameras, starts the master
 * timer and moves to state 0, which no case handles.
 */
using UnityEngine;

public class csPlayerDummy : MonoBehaviour {
	
	bool game_start;
	int state_num;
	float timer;
	
	Vector3 camera_vec_pos;
	Vector3 camera_vec_rot;
	
	Transform this_pos;
	GameObject body_obj;
	GameObject head_obj;
	GameObject rear_obj;
	GameObject rear_eff_obj;
	Transform body_pos;
	Transform cap_pos;
	Transform tail_pos;
	Transform rear_eff_pos;
	
	/// <summary>
	/// args[0] is the body prefab and is always instantiated. args[1] to args[4] are skipped when
	/// null or not a GameObject. Each copy is parented, given zero local rotation and unit scale.
	/// </summary>
	void Start_Game (object[] args) {
		this_pos = transform;
		body_pos = this_pos;
		cap_pos = this_pos.FindChild("Player_Sub/Item_Pos/Cap_Boss").transform;
		tail_pos = this_pos.FindChild("Player_Sub/Item_Pos/Tail_Boss").transform;
		rear_eff_pos = this_pos.FindChild("Player_Sub/Item_Pos/Tail_Eff").transform;
		
		body_obj = Instantiate(args[0] as GameObject, body_pos.position, body_pos.rotation) as GameObject;
		body_obj.transform.parent = body_pos;
		body_obj.transform.localEulerAngles = Vector3.zero;
		body_obj.transform.localScale = new Vector3(1f, 1f, 1f);
		body_obj.name = "Player_Model";
		
		if ((args[1] as GameObject) != null) {
			head_obj = Instantiate(args[1] as GameObject, cap_pos.position, cap_pos.rotation) as GameObject;
			head_obj.transform.parent = cap_pos;
			head_obj.transform.localEulerAngles = Vector3.zero;
			head_obj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		
		if ((args[2] as GameObject) != null) {
			rear_obj = Instantiate(args[2] as GameObject, tail_pos.position, tail_pos.rotation) as GameObject;
			rear_obj.transform.parent = tail_pos;
			rear_obj.transform.localEulerAngles = Vector3.zero;
			rear_obj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		
		if ((args[3] as GameObject) != null) {
			// args[2] and args[3] both go under the tail point; rear_obj keeps only the last one
			// made.
			rear_obj = Instantiate(args[3] as GameObject, tail_pos.position, tail_pos.rotation) as GameObject;
			rear_obj.transform.parent = tail_pos;
			rear_obj.transform.localEulerAngles = Vector3.zero;
			rear_obj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		
		if ((args[4] as GameObject) != null) {
			rear_eff_obj = Instantiate(args[4] as GameObject, rear_eff_pos.position, rear_eff_pos.rotation) as GameObject;
			rear_eff_obj.transform.parent = rear_eff_pos;
			rear_eff_obj.transform.localEulerAngles = Vector3.zero;
			rear_eff_obj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		
		game_start = true;
		state_num = 1;
	}

	void Update () {
		switch (state_num) {
		case 1 :
			if (game_start) {
				timer += csObjectBank.time_delta_time;
				// Falls from y 70 at 30 units per second, so it reaches −5 after 2.5 seconds.
				this_pos.position = new Vector3(0f, 70f - timer * 30f, 5.1f);
				// While the dummy is above the event camera, the camera holds y 22, drifting in z
				// and pitching up. The dummy passes 22 at t = 1.6. After that the camera follows
				// at y 50 − 15t, and the gap to the dummy, 20 − 15t, stays negative, so this
				// branch holds.
				if (this_pos.position.y > csObjectBank.event_camera_pos.position.y) {
					csObjectBank.event_camera_pos.eulerAngles = new Vector3(270f + timer * 10f, 180f, 0f);
					csObjectBank.event_camera_pos.position = new Vector3(0f, 22f, 0f + timer * 5f);
				} else if (this_pos.position.y <= csObjectBank.event_camera_pos.position.y) {
					csObjectBank.event_camera_pos.position = new Vector3(0f, 50f - timer * 15f, 4.1f);
					csObjectBank.event_camera_pos.eulerAngles = new Vector3(90f, 0f, 0f);
				}
				// At the end of the drop the dummy is parked out of view at y −50, the click
				// blocker is lifted and the manager is told to start the cannon. The camera pose
				// is captured as the start of the blend, and timer resets so the blend runs on its
				// own clock.
				if (this_pos.position.y <= -5f) {
					timer = 0f;
					game_start = false;
					this_pos.position = new Vector3(0f, -50f, 5.1f);
					csObjectBank.no_click_col.enabled = false;
					csObjectBank.main_camera_pos.position = new Vector3(0f, 22f, -4f);
					csObjectBank.manager_pos.SendMessage("Start_Cannon_Active");
					camera_vec_pos = csObjectBank.event_camera_pos.position;
					camera_vec_rot = csObjectBank.event_camera_pos.eulerAngles;
				}
			} else if (!game_start) {
				timer += csObjectBank.time_delta_time;
				// Lerp clamps its fraction at 1, so the event camera reaches the main camera's
				// pose after one second and holds it until timer passes 1.
				csObjectBank.event_camera_pos.position = Vector3.Lerp(camera_vec_pos, csObjectBank.main_camera_pos.position, timer);
				csObjectBank.event_camera_pos.eulerAngles = Vector3.Lerp(camera_vec_rot, csObjectBank.main_camera_pos.eulerAngles, timer);
				if (timer > 1f) {
					game_start = true;
					csObjectBank.event_camera_pos.camera.enabled = false;
					csObjectBank.main_camera_pos.camera.enabled = true;
					csMaster.timer_switch(true);
					state_num = 0;
				}
			}
			break;
		}
	}
}
