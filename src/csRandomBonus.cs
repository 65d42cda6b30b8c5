/*
 * Handles an Active_Object message by rolling a number from 1 to 10. Only a roll of 1 has a case:
 * it places a pooled time hole at this object's pose, under the same parent. So about one call in
 * ten spawns anything. On every roll, this object is then moved under csObjectBank.trash.
 */
using UnityEngine;

public class csRandomBonus : MonoBehaviour {

	
	void Active_Object()	// Random Bonus Call
	{
		Transform this_pos = transform;
		Transform temp_out = null;
		
		int ran_num = Random.Range(1, 11);	// Random Select Bonus
		
		switch(ran_num)
		{
			case 1:			// Time zone
				temp_out = csObjectBank.Base_Obj.timehole.Dequeue().transform;
				temp_out.position = this_pos.position;
				temp_out.rotation = this_pos.rotation;
				temp_out.localScale = new Vector3(1, 1, 1);
				temp_out.parent = this_pos.parent.gameObject.transform;
				temp_out.gameObject.SetActive(true);
				temp_out = null;
				break;
		}
		
		this_pos.parent = csObjectBank.trash;
	}
	
	
	void OnDrawGizmos()	// Editor View
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 3.0f);
		// Renames the object on every editor gizmo redraw.
		this.gameObject.name = "Random_Time_Bonus";
	}
}
