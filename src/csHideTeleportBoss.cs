/*
 * Unpacks a wrapper that holds a hide button and a BlackHole and WhiteHole pair. It activates all
 * three and moves them to the wrapper's parent, then links the black hole to the white one and
 * gives both to the button. One frame later it hides both holes and destroys the wrapper.
 */
using UnityEngine;
using System.Collections;

public class csHideTeleportBoss : MonoBehaviour
{
	/// <summary>
	/// Packs its arguments into one object array, so the single SendMessage argument can carry both
	/// holes.
	/// </summary>
	object message (params object [] args)
	{
		return args;
	}

	void Starting ()
	{
		StartCoroutine("Active_Object");
	}
	
	IEnumerator Active_Object ()
	{
		Transform this_pos = gameObject.transform;
		
		Transform hide_button = null;
		Transform hide_object_0 = null;
		Transform hide_object_1 = null;
		
		hide_button = this_pos.FindChild("Button_Hide");
		hide_object_0 = this_pos.FindChild("BlackHole");
		hide_object_1 = this_pos.FindChild("WhiteHole");
		
		yield return null;
		
		hide_button.SendMessage("Active_Object");
		hide_object_0.SendMessage("Active_Object");
		hide_object_1.SendMessage("Active_Object");
		
		yield return null;
		
		// The children are resolved by name again after the Active_Object messages.
		hide_button = this_pos.FindChild("Button_Hide");
		hide_object_0 = this_pos.FindChild("BlackHole");
		hide_object_1 = this_pos.FindChild("WhiteHole");
		
		yield return null;
		
		// This is done before DestroyImmediate, so the three objects survive the wrapper.
		hide_button.parent = this_pos.parent.transform;
		hide_object_0.parent = this_pos.parent.transform;
		hide_object_1.parent = this_pos.parent.transform;

		hide_object_0.SendMessage("WhiteHole", hide_object_1);
		hide_button.SendMessage("Hide_Object", message (hide_object_0.gameObject, hide_object_1.gameObject));

		yield return null;

		hide_object_0.gameObject.SetActive(false);
		hide_object_1.gameObject.SetActive(false);
		
		hide_button = null;
		hide_object_0 = null;
		hide_object_1 = null;
		
		DestroyImmediate(this_pos.gameObject);
	}
}
