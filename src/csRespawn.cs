/*
 * Spawner that fires a fan of pooled eat_3 objects every 10 s of csObjectBank time. The first
 * volley comes 5 s after activation because timer starts at 5. Each object goes through its own
 * Gen coroutine with a random 0–0.4 s delay. Gen places it 2 units out from the spawner, turns it
 * by its spread angle, and adds csEatObject and csMoveObj_2. ReturnObject restores the 5 s head
 * start and re-pools the spawner.
 */
using UnityEngine;
using System.Collections;


public class csRespawn : MonoBehaviour {
	
	private float timer;
	
	private Transform this_pos;
	
	/// <summary>
	/// StartCoroutine by name takes a single argument, so the angle and position are packed into
	/// one object array.
	/// </summary>
	object message(params object[] args)
	{
		return args;
	}
	
	void Awake()
	{
		this_pos = transform;
		timer = 5.0f;
	}
	
	void Update()
	{
		timer += csObjectBank.time_delta_time;
		
		if(timer >= 10)
		{
			// Resets to 0 rather than subtracting 10, so any time past 10 is dropped.
			timer = 0;
			
			float this_angle = this_pos.eulerAngles.y;
			
			float extern_x = -Mathf.Cos(this_angle * Mathf.Deg2Rad) * 2;
			// The offset is 2 units along the facing: a Y angle of 0 gives (-2, 0, 0), and 90
			// gives about (0, 0, 2).
			float extern_z = Mathf.Sin(this_angle * Mathf.Deg2Rad) * 2;
			
			Vector3 extern_pos = this_pos.position + new Vector3(extern_x, 0, extern_z);
			
			// Gives 1 to 5, the number of objects; each fan is symmetric around the spawner's own
			// heading.
			int ran_num = Random.Range(1, 6);
			
			switch(ran_num)
			{
				case 1:
					StartCoroutine("Gen", message(0, extern_pos));
					break;
				case 2:
					StartCoroutine("Gen", message(15, extern_pos));
					StartCoroutine("Gen", message(-15, extern_pos));
					break;
				case 3:
					StartCoroutine("Gen", message(15, extern_pos));
					StartCoroutine("Gen", message(0, extern_pos));
					StartCoroutine("Gen", message(-15, extern_pos));
					break;
				case 4:
					StartCoroutine("Gen", message(25, extern_pos));
					StartCoroutine("Gen", message(10, extern_pos));
					StartCoroutine("Gen", message(-10, extern_pos));
					StartCoroutine("Gen", message(-25, extern_pos));
					break;
				case 5:
					StartCoroutine("Gen", message(30, extern_pos));
					StartCoroutine("Gen", message(15, extern_pos));
					StartCoroutine("Gen", message(0, extern_pos));
					StartCoroutine("Gen", message(-15, extern_pos));
					StartCoroutine("Gen", message(-30, extern_pos));
					break;
			}
			
		}
		
	}
	
	IEnumerator Gen(object[] args)
	{
		Quaternion my_rot = Quaternion.identity;	// Dynamic Object Spread
		// The angle arrives as a boxed int from the literals in Update, so it must be unboxed as
		// int; here it is a relative offset.
		my_rot.eulerAngles = this_pos.eulerAngles + new Vector3(0, (int)args[0], 0);

		// The random delay staggers objects from the same volley.
		yield return new WaitForSeconds(Random.Range(0.0f, 0.4f));
		GameObject temp = csObjectBank.World_Obj[csMaster.world_num].eat_3.Dequeue();
		temp.transform.rotation = my_rot;
		temp.transform.position = (Vector3)args[1];
		temp.transform.localScale = new Vector3(1, 1, 1);
		temp.transform.parent = this_pos.parent.transform;
		temp.AddComponent<csEatObject>();
		temp.AddComponent<csMoveObj_2>();
		temp.SetActive(true);
	}
	
	void ReturnObject()
	{
		timer = 5.0f;
		csObjectBank.World_Obj[csMaster.world_num].respawn.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
}
