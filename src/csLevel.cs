using UnityEngine;
using System.Collections;

/// <summary>
/// Returns every child of this level to its pool, a few per frame.
/// </summary>
public class csLevel : MonoBehaviour
{
	void ReturnObject(ushort return_speed)
	{
		// return_speed sets both the start delay and how many children are returned each frame.
		StartCoroutine("Destroyer",return_speed);
	}

	IEnumerator Destroyer(ushort return_speed)
	{
		Transform this_pos = transform;

		// For example, return_speed 3 waits 0.9 seconds before returning starts.
		yield return new WaitForSeconds(return_speed*0.3f);

		int len = this_pos.childCount;
		// The array has one slot more than needed; the last slot is never filled.
		GameObject[] temp_obj = new GameObject[len+1];

		
		for(int i = 0; i < len; i++)
		{
			temp_obj[i] = this_pos.GetChild(i).gameObject;
			// Inactive children are switched on so they can handle ReturnObject, since SendMessage
			// skips inactive objects.
			if(temp_obj[i].activeSelf == false)
				temp_obj[i].SetActive(true);
		}

		len--;

		// The loop keeps running after len drops below zero, so the coroutine lives until the
		// object is disabled or destroyed.
		while(true)
		{
			yield return null;

			for(ushort i =0; i < return_speed; i++)
			{
				// Children are returned from last to first; once all are done each frame does
				// nothing.
				if(len < 0) break;


				if(temp_obj[len] != null && temp_obj[len].activeSelf == false)
					temp_obj[len].SetActive(true);
				// Children already destroyed since the snapshot are skipped by the null checks.
				if(temp_obj[len] != null) temp_obj[len].SendMessage("ReturnObject");
				len--;
			}
		}
	}
}
