/*
 * Builds a single character preview from the body, head and rear prefabs for the number passed to
 * Active. Each call replaces the preview shown before. The parts are placed under Body_Pos with
 * the same offsets the menu cards use.
 */
using UnityEngine;

public class csMenuCharacterPop : MonoBehaviour
{
	private Transform		this_pos;

	private Transform		body_pos;
	private GameObject		body_obj;
	private GameObject		head_obj;
	private GameObject		rear_obj;

	void Awake ()
	{
		this_pos			= transform;

		body_pos			= this_pos.FindChild("Character_Boss/Body_Pos").transform;

		body_obj			= null;
		head_obj			= null;
		rear_obj			= null;
	}

	void Active (int temp)
	{
		// The old parts are destroyed first so repeated calls leave only one preview.
		if(body_obj != null) { Destroy(body_obj); }
		if(head_obj != null) { Destroy(head_obj); }
		if(rear_obj != null) { Destroy(rear_obj); }

		// The int argument from the message is narrowed to ushort and used as the index into all
		// three prefab arrays.
		ushort char_num					= (ushort)temp;
		
		body_obj						= Instantiate(csBundleDate.CB_Body[char_num],		body_pos.position, body_pos.rotation) as GameObject;
		body_obj.transform.parent		= body_pos;
		body_obj.transform.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
		body_obj.transform.localPosition= new Vector3(0.0f, 0.0f, 0.0f);

		head_obj						= Instantiate(csBundleDate.CB_Head[char_num],		body_pos.position, body_pos.rotation) as GameObject;
		head_obj.transform.parent		= body_pos;
		head_obj.transform.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
		// The head sits 0.5 above the body, and the rear sits 0.5 behind it on z.
		head_obj.transform.localPosition= new Vector3(0.0f, 0.5f, 0.0f);
		
		rear_obj						= Instantiate(csBundleDate.CB_Rear[char_num],		body_pos.position, body_pos.rotation) as GameObject;
		rear_obj.transform.parent		= body_pos;
		rear_obj.transform.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
		rear_obj.transform.localPosition= new Vector3(0.0f, 0.0f, -0.5f);
	}
}
