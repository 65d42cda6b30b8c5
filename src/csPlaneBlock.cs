/*
 * On contact it sets the player's speed to 60 while keeping its direction; ReturnObject pools the
 * block.
 */
using UnityEngine;

public class csPlaneBlock : MonoBehaviour
{
	private GameObject this_obj;

	private int accel_speed = 60;
	
	private void Awake()
	{
		this_obj = gameObject;
	}

	private void OnCollisionEnter(Collision colsn)
	{
		if (colsn.collider.tag == "PLAYER")
		{
			// A zero velocity normalizes to zero, so a player at rest stays at rest.
			Vector3 dir = colsn.rigidbody.velocity.normalized;
			colsn.rigidbody.velocity = dir * accel_speed;
		}
	}

	private void ReturnObject ()
	{
		csObjectBank.Base_Obj.plane_block.Enqueue(this_obj);
		this_obj.SetActive(false);
	}
}
