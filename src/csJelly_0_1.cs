/*
 * Plays a squash-and-rebound scale on the first child when the player collides, and returns itself
 * to the current world's redisc pool.
 */
using UnityEngine;

public class csJelly_0_1 : MonoBehaviour
{
	private bool rebound_active;

	private float timer;
	private float obj_scale;

	private Transform this_pos;
	private Transform this_child_0_pos;

	private void Awake()
	{
		this_pos = transform;
		this_child_0_pos = this_pos.GetChild(0).transform;
	
		rebound_active = false;
		timer = 0.03f;
	}

	private void Update()
	{
		if (rebound_active)
		{
			timer += csObjectBank.time_delta_time;
			// Starting from timer 0.03, the scale runs from about 1.26 down to about 0.97 near
			// 0.26 s, ends near 1.06 and is then set to 1.
			obj_scale = (46f * timer * timer * timer) - (20f * timer * timer) + timer + 1.25f;
			
			if (timer > 0.33f)
			{
				rebound_active = false;
				timer = 0.03f;
				obj_scale = 1f;
			}
			this_child_0_pos.localScale = new Vector3(obj_scale, obj_scale, obj_scale);
		}
	}
	
	private void OnCollisionEnter(Collision colsn)
	{
		if (colsn.collider.CompareTag("PLAYER"))
		{
			rebound_active = true;
		}
	}
	
	private void ReturnObject ()
	{
		rebound_active = false;
		timer = 0.03f;
		this_child_0_pos.localScale = new Vector3(1f, 1f, 1f);

		// This object goes to the redisc pool, not to recube.
		csObjectBank.World_Obj[csMaster.world_num].redisc.Enqueue(gameObject);
		gameObject.SetActive(false);
	}
}
