/*
 * Unpacks a wrapper that holds a hide button and the object it hides. It initialises both, moves
 * them to the wrapper's parent, hides the object, hands it to the button and then destroys the
 * wrapper, with the steps spread over frames by yield return null.
 */
using UnityEngine;
using System.Collections;

public class csHideButtonBoss : MonoBehaviour
{
	void Starting ()
	{
		StartCoroutine("Active_Object");
	}
	
	IEnumerator Active_Object ()
	{
		Transform this_pos = gameObject.transform;
		Transform hide_button = null;
		Transform hide_object = null;
		
		// The child named Button_Hide is the button and the other of the first two children is the
		// hidden object, so at least two children are required.
		if (this_pos.GetChild(0).name == "Button_Hide")
		{
			hide_button = this_pos.GetChild(0).transform;
			hide_object = this_pos.GetChild(1).transform;
		}
		else if (this_pos.GetChild(0).name != "Button_Hide")
		{
			hide_button = this_pos.GetChild(1).transform;
			hide_object = this_pos.GetChild(0).transform;
		}
		
		yield return null;
		
		hide_button.SendMessage("Starting");
		hide_object.SendMessage("Starting");
		
		yield return null;
		
		// The children are looked up again after both have run Starting.
		if (this_pos.GetChild(0).name == "Button_Hide")
		{
			hide_button = this_pos.GetChild(0).transform;
			hide_object = this_pos.GetChild(1).transform;
		}
		else if (this_pos.GetChild(0).name != "Button_Hide")
		{
			hide_button = this_pos.GetChild(1).transform;
			hide_object = this_pos.GetChild(0).transform;
		}
		
		yield return null;
		
		// Reparenting must come before DestroyImmediate, which would otherwise destroy both
		// children along with the wrapper.
		hide_button.transform.parent = this_pos.parent.transform;
		hide_object.transform.parent = this_pos.parent.transform;
		
		hide_object.gameObject.SetActive(false);
		hide_button.SendMessage("Hide_Object", hide_object.gameObject);
		
		hide_button = null;
		hide_object = null;
		
		DestroyImmediate(this_pos.gameObject);
	}
}
