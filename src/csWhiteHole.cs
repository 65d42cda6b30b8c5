/*
 * A pooled object whose ReturnObject re-queues it into whitehole and deactivates it.
 */
using UnityEngine;

public class csWhiteHole : MonoBehaviour {
	
	private Transform this_pos;
	
	void Awake()
	{
		this_pos = transform;
	}

	void ReturnObject()
	{
		csObjectBank.Base_Obj.whitehole.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
}
