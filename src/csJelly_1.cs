/*
 * Briefly squashes the first child when the player collides; it has no pool return.
 */
using UnityEngine;

public class csJelly_1 : MonoBehaviour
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
			// A milder curve: about 1.01 at 0.03 s, down to about 0.92 near 0.26 s, then snapped
			// to 1 once timer passes 0.33.
			obj_scale = (15.5f * timer * timer * timer) - (7.1f * timer * timer) + (0.5f * timer) + 1f;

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
}
