using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Flipper input on the Manager object: *_Up raises that side's flipper and *_Down drops it; also
/// passes the size and collider messages on to every registered bar.
/// </summary>
public class csTouch : MonoBehaviour
{
	public static bool left_bar_active;
	public static bool right_bar_active;
	
	private List<GameObject> bar_list = new List<GameObject>();
	
	void Left_Up()
	{
		left_bar_active = true;
	}
	
	void Left_Down()
	{
		left_bar_active = false;
	}
	
	void Right_Up()
	{
		right_bar_active = true;
	}
	
	void Right_Down()
	{
		right_bar_active = false;
	}
	
	void Get_Bar(GameObject temp_bar)
	{
		bar_list.Add(temp_bar);
	}
	
	void Bar_Size_Change()
	{
		for (int i=0; i<bar_list.Count; i++)
		{
			bar_list[i].SendMessage("Size_Change", csMaster.bar_size);
		}
	}
	
	void Bar_Collider_Active()
	{
		for (int i=0; i<bar_list.Count; i++)
		{
			bar_list[i].SendMessage("Collider_Active");
		}
	}
}
