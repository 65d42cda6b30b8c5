/*
 * Flies a glowing icon from the player's on-screen position to one of three UI destination points.
 * Start_Icon must run first to cache the cameras and the three destination transforms. Active_icon
 * then places the icon, picks a destination and trail effect by kind, and starts the motion.
 * Update steers the icon from a random start direction toward the destination. OnTriggerEnter
 * spawns an arrival effect and destroys the trail when the icon touches the collider with the
 * expected name.
 */
using UnityEngine;

public class csGlowIconMove : MonoBehaviour
{
	private Transform this_pos;
	
	private Transform end_pos;
	
	private Transform time_end_pos;
	private Transform score_end_pos;
	private Transform score_bonus_end_pos;
	
	private Camera worldCam;
	private Camera guiCam;
	
	private bool icon_active;
	
	private int eff_num;
	
	private Vector3 target;
	
	private float timer;
	
	private float distance;
	
	private Vector3 start_direction;
	private Vector3 direction;
	private Vector3 move_direction;
	
	private string target_name;
	
	private GameObject particle_obj;
	
	
	/// <summary>
	/// args must hold three Transforms in the order time, score, bonus score; a cast throws if an
	/// element is of another type.
	/// </summary>
	void Start_Icon(object[] args)
	{
		this_pos = transform;
		
		worldCam = csObjectBank.main_camera_pos.camera;
		guiCam = csObjectBank.sub_ui_pos.FindChild("Camera").camera;
		
		time_end_pos = (Transform)args[0];
		score_end_pos = (Transform)args[1];
		score_bonus_end_pos = (Transform)args[2];
		
		eff_num = 0;
		icon_active = false;
		timer = 0.0f;
		
		target_name = string.Empty;
	} //開始宣告
	
	
	void Update()
	{
		if (icon_active)
		{
			if (timer < 1.0f)
			{
				// timer rises by twice time_delta_time each frame until it reaches 1. Any
				// overshoot past 1 is clamped by Lerp.
				timer += csObjectBank.time_delta_time * 2;
			}
			
			direction = (end_pos.position - this_pos.position).normalized;
			
			move_direction = Vector3.Lerp(start_direction, direction, timer);
			
			// Speed is the remaining distance plus 10, scaled by time_delta_time, so the icon
			// slows as it gets close but never drops below 10. Translate moves in local space by
			// default.
			distance = (Vector3.Distance(end_pos.position, this_pos.position) + 10) * csObjectBank.time_delta_time;
			
			this_pos.Translate(move_direction * distance);
		}
	} //持續移動
	
	void OnTriggerEnter(Collider coler)
	{
		// Only the collider named for this icon's destination counts. eff_num picks the matching
		// arrival effect; a value outside 1 to 3 spawns nothing but still destroys the trail.
		if (coler.name == target_name)
		{
			switch (eff_num)
			{
				case 1:
					Instantiate(csBundleDate.Effect[22], coler.transform.position, coler.transform.rotation);
					break;
				case 2:
					Instantiate(csBundleDate.Effect[20], coler.transform.position, coler.transform.rotation);
					break;
				case 3:
					Instantiate(csBundleDate.Effect[18], coler.transform.position, coler.transform.rotation);
					break;
			}
			
			Destroy(particle_obj);
		}
	} //碰撞
	
	//=============================================
	
	void Active_icon(int temp)
	{
		/*
		1: Time
		2: Score
		3: Bonus_Score
		*/
		
		target = csObjectBank.player_boss_pos.position;
		
		// Projects the player's world position to viewport coordinates with the main camera, then
		// back into world space with the GUI camera. The icon keeps its own z.
		Vector3 obj_pos_vec = guiCam.ViewportToWorldPoint(worldCam.WorldToViewportPoint(target));
		
		this_pos.position = new Vector3(obj_pos_vec.x, obj_pos_vec.y, transform.position.z);
		
		switch (temp)
		{
			case 1:
				target_name = "Time_Pos";
				end_pos = time_end_pos;
				particle_obj = Instantiate(csBundleDate.Effect[21], this_pos.position, this_pos.rotation) as GameObject;
				particle_obj.transform.parent = this_pos;
				break;
			case 2:
				target_name = "Score_Pos";
				end_pos = score_end_pos;
				particle_obj = Instantiate(csBundleDate.Effect[19], this_pos.position, this_pos.rotation) as GameObject;
				particle_obj.transform.parent = this_pos;
				break;
			case 3:
				target_name = "Score_Bonus_Pos";
				end_pos = score_bonus_end_pos;
				particle_obj = Instantiate(csBundleDate.Effect[17], this_pos.position, this_pos.rotation) as GameObject;
				particle_obj.transform.parent = this_pos;
				break;
		}  //依傳入參數設定目的座標
		
		direction = (end_pos.position - this_pos.position).normalized;
		// The integer Random.Range excludes 3, so each axis is -2 to 2. If both axes are 0 the
		// start direction is zero, and the icon moves only as timer blends in the target
		// direction.
		start_direction = new Vector3((float)Random.Range(-2, 3), (float)Random.Range(-2, 3), 0.0f).normalized; //開始方向
		
		eff_num = temp;
		
		timer = 0.0f;
		icon_active = true;
	}
}
