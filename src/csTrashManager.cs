/*
 * Deletes its own children one at a time: after a one-second wait it destroys the first child
 * every two frames until none remain, then restarts the cycle.
 */
using UnityEngine;
using System.Collections;

public class csTrashManager : MonoBehaviour
{
	private Transform this_obj_pos;
	private GameObject temp;

	void Awake()
	{
		this_obj_pos = transform;
	}
	
	void Start ()
	{
		StartCoroutine("Destroyer");
	}

	IEnumerator Destroyer()
	{
		yield return new WaitForSeconds(1);

		while(this_obj_pos.childCount > 0)
		{
			temp = this_obj_pos.GetChild(0).gameObject;

			yield return null;

			DestroyImmediate(temp);

			yield return null;
		}

		StartCoroutine("Destroyer");
	}
}
