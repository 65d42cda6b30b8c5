/*
 * When the player stops touching this object, spawns 1 to 3 pooled eat_1 objects at a point 2
 * units out along its facing. Each object gets csEatObject and csMoveObj_3, and its heading
 * arrives by an Angle_Y message. A 0.5 s Invoke cooldown re-arms the trigger. ReturnObject queues
 * the object back into summons.
 */
using UnityEngine;
using System.Collections;


public class csSummons : MonoBehaviour {
	
	private bool summons_active;
	
	private Transform this_pos;
	
	object message(params object[] args)
	{
		return args;
	}

	void Awake()
	{
		this_pos = transform;
		
		summons_active = true;
		
	}
	
	void OnCollisionExit(Collision colsn)
	{
		if(colsn.collider.CompareTag("PLAYER") && summons_active)
		{
			// Cleared before spawning and restored by Re_Active after 0.5 s, so further contact
			// ends inside that window spawn nothing.
			summons_active = false;
			
			float this_angle = this_pos.eulerAngles.y;
			
			float extern_x = -Mathf.Cos(this_angle * Mathf.Deg2Rad) * 2;
			float extern_z = Mathf.Sin(this_angle * Mathf.Deg2Rad) * 2;
			
			Vector3 extern_pos = this_pos.position + new Vector3(extern_x, 0, extern_z);
			
			// Gives 1 to 3, the number of objects spawned.
			int ran_num = Random.Range(1, 4);
			float set_angle = 0;
			
			
			switch(ran_num)
			{
				case 1:
					// These are absolute headings, not offsets: with a facing of 90, case 2 sends
					// 110 and 70.
					set_angle = 0 + this_angle;
					StartCoroutine("Gen", message(set_angle, extern_pos));
					break;
				case 2:
					set_angle = 20 + this_angle;
					StartCoroutine("Gen", message(set_angle, extern_pos));
					set_angle = -20 + this_angle;
					StartCoroutine("Gen", message(set_angle, extern_pos));
					break;
				case 3:
					set_angle = 25 + this_angle;
					StartCoroutine("Gen", message(set_angle, extern_pos));
					set_angle = 0 + this_angle;
					StartCoroutine("Gen", message(set_angle, extern_pos));
					set_angle = -25 + this_angle;
					StartCoroutine("Gen", message(set_angle, extern_pos));
					break;
			}
			
			Invoke("Re_Active", 0.5f);
		}
		
	}
	
	void Re_Active()
	{
		summons_active = true;
	}
	
	IEnumerator Gen(object[] args)
	{
		yield return new WaitForSeconds(Random.Range(0.0f, 0.4f));
		GameObject temp = csObjectBank.World_Obj[csMaster.world_num].eat_1.Dequeue();
		temp.transform.position = (Vector3)args[1];
		temp.transform.localScale = new Vector3(1, 1, 1);
		temp.transform.parent = this_pos.parent.gameObject.transform;
		temp.gameObject.AddComponent<csEatObject>();
		temp.AddComponent<csMoveObj_3>();
		temp.SetActive(true);
		
		// args[0] holds a boxed float set_angle, so it is unboxed as float.
		temp.SendMessage("Angle_Y", (float)args[0]);
	}
	
	void ReturnObject()
	{
		csObjectBank.World_Obj[csMaster.world_num].summons.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
	
}
