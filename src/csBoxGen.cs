/*
 * A one-shot launcher for an item thrown from a box. Instant takes [code, landing position,
 * parent], dequeues the matching pooled object, places it here and flags it to move. Update then
 * carries the item along a slerp toward the landing point while adding a vertical arc, until it
 * drops below y 0. Three seconds after a successful Instant, ReturnObject moves this launcher
 * under csObjectBank.trash.
 */
using UnityEngine;

public class csBoxGen : MonoBehaviour
{
	private bool		active_move;
	private float		timer;
	private float		move_time;
	
	private Vector3		start_vec_pos;
	private Vector3		end_vec_pos;
	
	private Transform	obj_move;
	private Transform	this_pos;
	
	void Awake()
	{
		active_move = false;
		
		this_pos = transform;
	}	
	
	void Update()
	{
		if (active_move && obj_move.gameObject != null)
		{
			timer += csObjectBank.time_delta_time * 0.5f;
			
			float Pos_y = timer * 2;
			
			// move_time is a cubic in timer: 0 at the start, about 0.61 at timer 0.125 and about
			// 0.91 at 0.25. Vector3.Slerp clamps it to 0–1.
			move_time = 10.0f * timer * timer * timer
						- 14.0f * timer * timer
						+ 6.5f * timer;
						
			obj_move.position = Vector3.Slerp(start_vec_pos, end_vec_pos, move_time);
			
			// The arc is 0 at Pos_y 0 and peaks near Pos_y 0.25 at about 5 units after the ×5. It
			// turns negative past about 0.5, so the item sinks until the y < 0 check ends the
			// move.
			float arc_height = -15.9f * Pos_y * Pos_y + 8.0f * Pos_y;
			
			obj_move.position += new Vector3(0.0f, arc_height * 5.0f, 0.0f);
			
			if (obj_move.position.y < 0)
			{
				active_move = false;
				obj_move.position = new Vector3(obj_move.position.x, 0, obj_move.position.z);
			}
		}	
	}

	void Instant(object[] args)
	{
		timer = 0;
		start_vec_pos = this_pos.position;
		end_vec_pos = (Vector3) args[1];
		
		int temp = (int) args[0];
		int code_group = temp;
		
		GameObject temp_obj = null;
		
		Transform temp_tran = (Transform) args[2];
		
		// Codes 21–40 use group 1, the world eat pools, and 41–60 use group 2, the base pools. Any
		// other code, or an unlisted one such as 45, leaves temp_obj null.
		if (temp > 20 && temp <= 40)
		{
			code_group = 1;
		}
		
		else if (temp > 40 && temp <= 60)
		{
			code_group = 2;
		}
		
		switch(code_group)
		{
			case 1:
				if (temp == 21)
				{
					temp_obj = csObjectBank.World_Obj[csMaster.world_num].eat_1.Dequeue();
					temp_obj.gameObject.AddComponent<csEatObject>();
				}
				
				else if (temp == 22)
				{
					temp_obj = csObjectBank.World_Obj[csMaster.world_num].eat_2.Dequeue();
					temp_obj.gameObject.AddComponent<csMoveObj_6>();
					temp_obj.gameObject.AddComponent<csEatObject>();
				}
				
				else if (temp == 23)
				{
					temp_obj = csObjectBank.World_Obj[csMaster.world_num].eat_3.Dequeue();
					temp_obj.gameObject.AddComponent<csMoveObj_5>();
					temp_obj.gameObject.AddComponent<csEatObject>();
				}
				
				else if (temp == 24)
				{
					temp_obj = csObjectBank.World_Obj[csMaster.world_num].eat_4.Dequeue();
					temp_obj.gameObject.AddComponent<csEatObject>();
				}
				
				else if (temp == 25)
				{
					temp_obj = csObjectBank.World_Obj[csMaster.world_num].eat_5.Dequeue();
					temp_obj.gameObject.AddComponent<csEatObject>();
				}
				
				else if (temp == 26)
				{
					temp_obj = csObjectBank.World_Obj[csMaster.world_num].eat_6.Dequeue();
					temp_obj.gameObject.AddComponent<csEatObject>();
				}
				break;
			
			case 2:
				if (temp == 41)
				{
					temp_obj = csObjectBank.Base_Obj.magnetic_s.Dequeue();
				}
				
				else if (temp == 42)
				{
					temp_obj = csObjectBank.Base_Obj.magnetic_l.Dequeue();
				}
				
				else if (temp == 43)
				{
					temp_obj = csObjectBank.Base_Obj.timebonus_s.Dequeue();
				}
				
				else if (temp == 44)
				{
					temp_obj = csObjectBank.Base_Obj.timebonus_l.Dequeue();
				}
				
				else if (temp == 47)
				{
					temp_obj = csObjectBank.Base_Obj.bomb.Dequeue();
				}
				
				else if (temp == 48)
				{
					temp_obj = csObjectBank.Base_Obj.change.Dequeue();
				}
				
				break;
			
		}
		
		if (temp_obj == null)
		{
			ReturnObject();
			return;
		}
		
		temp_obj.transform.position = this_pos.position;
		temp_obj.transform.eulerAngles = new Vector3(0, 0, 0);
		temp_obj.transform.localScale = new Vector3(1, 1, 1);
		
		temp_obj.transform.parent = temp_tran;
		
		temp_obj.SetActive(true);
		
		// Only codes 22 and 23, which were given csMoveObj_6 or csMoveObj_5, get Move_Start, and
		// only after activation.
		if (temp == 22 || temp == 23)
		{
			temp_obj.SendMessage("Move_Start");
		}
		
		obj_move = temp_obj.transform;
		active_move = true;
		temp_obj = null;
		// ReturnObject only reparents this launcher. The carried item keeps the parent set above.
		Invoke("ReturnObject", 3);
	}
	
	void ReturnObject()
	{
		this_pos.parent = csObjectBank.trash;
	}
}
