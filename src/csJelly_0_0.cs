/*
 * Plays a squash-and-rebound scale on the first child when the player collides, then resets it and
 * returns it to the current world's recube pool.
 */
using UnityEngine;

public class csJelly_0_0 : MonoBehaviour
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
		// The curve is sampled from 0.03 upward, so every rebound starts at about 1.26.
		timer = 0.03f;
	}

	private void Update()
	{
		if (rebound_active)
		{
			timer += csObjectBank.time_delta_time;
			// This cubic over timer 0.03..0.33 starts near 1.26, dips to about 0.97 near 0.26 s
			// and ends near 1.06, after which the scale is snapped to 1.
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

		csObjectBank.World_Obj[csMaster.world_num].recube.Enqueue(gameObject);
		gameObject.SetActive(false);
	}
}
