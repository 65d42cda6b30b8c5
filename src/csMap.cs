/*
 * Activates a pooled map's level pieces a few per frame, then tells its bar pieces to enable
 * colliders once Bar_Active arrives. On ReturnObject it sends the level away and pools the map
 * again. Starting sets gen_end, Bar_Active clears it, and Bar_Active_Co waits for it to clear.
 */
using UnityEngine;
using System.Collections;

public class csMap : MonoBehaviour
{
	private GameObject this_obj;
	private bool gen_end;

	private ushort map_num;
	private ushort obj_gen_speed;

	
	private object message(params object[] args) 
	{
		return args;
	}
	void Awake()
	{
		this_obj = gameObject;
		gen_end = false;
	}
	void Active_Object(ushort temp)
	{
		StartCoroutine("Starting",temp);
	}
	IEnumerator Starting(ushort temp)
	{
		gen_end = true;
		map_num = temp;

		// The number of pieces per frame follows the hundreds of the map number; 200 and 300 match
		// the lower band, and a number outside 100 to 400 keeps the previous speed.
		if(map_num >= 100 && map_num <= 200)
		{
			obj_gen_speed = 3;
		}
		else if(map_num >= 200 && map_num <= 300)
		{
			obj_gen_speed = 4;
		}
		else if(map_num >= 300 && map_num <= 400)
		{
			obj_gen_speed = 5;
		}

		Transform level_pos = this_obj.transform.FindChild("Level").transform;

		yield return null;

	
		int len = level_pos.childCount;
		Transform[] obj_temp = new Transform[len];

		yield return null;

		
		for(int i = 0; i < len; i++)
		{
			obj_temp[i] = level_pos.GetChild(i).gameObject.transform;
		}

		len--;

		bool gen_done = false;
		while(!gen_done)
		{
			yield return null;

			// Children are walked from last to first; for example, 10 pieces at speed 3 take four
			// frames of 3, 3, 3 and 1.
			for(int i =0; i < obj_gen_speed; i++)
			{
				obj_temp[len].SendMessage("Active_Object");
				len--;
				if(len < 0)
				{
					gen_done = true;
					break;
				}
			}
		}


		StartCoroutine("Bar_Active_Co");

	}
	void Bar_Active()
	{
		gen_end = false;
	}

	IEnumerator Bar_Active_Co()
	{
		while(gen_end)
		{
			yield return null;
		}

		yield return null;
		yield return null;
		Transform level_pos = this_obj.transform.FindChild("Level").transform;
		int len = level_pos.childCount;
		string name = string.Empty;

		yield return null;

		for(int i = 0; i < len; i++)
		{
			name = level_pos.GetChild(i).gameObject.name;

			if(name == "Right_Bar" || name == "Left_Bar")
			{
				level_pos.GetChild(i).gameObject.SendMessage("Collider_Active");
			}
		}

	}
	void ReturnObject()
	{
		
		// Setting gen_end again keeps a waiting Bar_Active_Co from enabling bar colliders on a map
		// that is being returned.
		gen_end = true;
		Transform level_pos = this_obj.transform.FindChild("Level").transform;
		this_obj.transform.position = new Vector3(-100,0,0);
		level_pos.parent = csObjectBank.obj_re;
		// obj_gen_speed also sets how fast the level is cleared: csLevel's ReturnObject takes a
		// ushort and uses it both as the start delay and as the number of pieces returned per
		// frame.
		level_pos.SendMessage("ReturnObject",obj_gen_speed);
		level_pos = null;

		// Only the listed map numbers go back into a queue, and only into the current world's
		// queue; any other map is moved aside and stays out of every queue.
		switch(map_num)
		{
		case 101:
			csObjectBank.World_Map[csMaster.world_num].map_101.Enqueue(this_obj);
			break;
		case 102:
			csObjectBank.World_Map[csMaster.world_num].map_102.Enqueue(this_obj);
			break;
		case 103:
			csObjectBank.World_Map[csMaster.world_num].map_103.Enqueue(this_obj);
			break;
		case 104:
			csObjectBank.World_Map[csMaster.world_num].map_104.Enqueue(this_obj);
			break;
		case 201:
			csObjectBank.World_Map[csMaster.world_num].map_201.Enqueue(this_obj);
			break;
		case 202:
			csObjectBank.World_Map[csMaster.world_num].map_202.Enqueue(this_obj);
			break;
		case 203:
			csObjectBank.World_Map[csMaster.world_num].map_203.Enqueue(this_obj);
			break;
		case 204:
			csObjectBank.World_Map[csMaster.world_num].map_204.Enqueue(this_obj);
			break;
		case 301:
			csObjectBank.World_Map[csMaster.world_num].map_301.Enqueue(this_obj);
			break;
		case 302:
			csObjectBank.World_Map[csMaster.world_num].map_302.Enqueue(this_obj);
			break;
		case 303:
			csObjectBank.World_Map[csMaster.world_num].map_303.Enqueue(this_obj);
			break;
		case 304:
			csObjectBank.World_Map[csMaster.world_num].map_304.Enqueue(this_obj);
			break;
		case 305:
			csObjectBank.World_Map[csMaster.world_num].map_305.Enqueue(this_obj);
			break;

		
		}
	}
}
