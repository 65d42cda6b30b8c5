/*
 * Spawns one of four amaba objects at a start point and glides it toward an offset target over
 * about 1.33 seconds, then moves this generator under csObjectBank.trash.
 */
using UnityEngine;
using System.Collections;

public class csAmabaGen : MonoBehaviour
{
	private bool move_active;
	private float timer;
	private float move_time;
	
	private Transform this_pos;
	private Vector3 this_vec;
	private Vector3 target_vec;
	private GameObject move_obj;

	void Active(object[] args)
	{
		StartCoroutine("Active_Co", args);
	}
	IEnumerator Active_Co(object[] args)
	{
		this_pos = transform;
		GameObject temp = null;
		ushort num = (ushort)args[0];
		this_vec = (Vector3)args[1];
		// args holds a ushort pool index, a start Vector3 and an int index into box_object_pos;
		// the offset scale falls from 0.8 at num 0 to 0.5 at num 3.
		target_vec = (Vector3)args[1] +  csObjectBank.box_object_pos[(int)args[2]] * (-0.1f * num + 0.8f) ;
		
		switch(num)
		{
		case 0:
			temp = csObjectBank.Base_Obj.amaba_1.Dequeue();
			break;
		case 1:
			temp = csObjectBank.Base_Obj.amaba_2.Dequeue();
			break;
		case 2:
			temp = csObjectBank.Base_Obj.amaba_3.Dequeue();
			break;
		case 3:
			temp = csObjectBank.Base_Obj.amaba_4.Dequeue();
			break;
		}
		
		temp.transform.position  = this_vec;
		temp.transform.rotation = this_pos.rotation;
		temp.transform.localScale = new Vector3(1,1,1);
		temp.transform.parent = this_pos.parent.gameObject.transform;
		temp.SetActive(true);
		move_obj = temp;
		move_active = true;
		
		temp.SendMessage("Active_Ani");
		yield return new WaitForSeconds(0.5f);
		
		temp.SendMessage("Active_Obj");
	}
	void Update()
	{
		if(move_active)
		{
			timer += csObjectBank.time_delta_time * 0.75f;
			// The cubic gives about 0.91 at timer 0.25, 1.0 at 0.5 and 2.5 at 1, so the object
			// arrives about halfway through, and Vector3.Slerp clamps values above 1 to the
			// target.
			move_time = 10 * timer*timer*timer - 14 * timer* timer + 6.5f*timer;
			move_obj.transform.position = Vector3.Slerp(this_vec, target_vec, move_time);
			if(timer >= 1)
			{
				ReturnObject();
			}
		}
	}
	void ReturnObject()
	{
		StopCoroutine("Active_Co");
		move_obj = null;
		move_active = false;
		this_pos.parent = csObjectBank.trash.transform;

	}
}
