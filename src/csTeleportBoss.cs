/*
 * When Active_Object is received, wakes the BlackHole and WhiteHole children. It waits two frames,
 * then finds both again and moves them up to its own parent. After one more frame it sends the
 * white transform to the black hole as a WhiteHole message, then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class csTeleportBoss : MonoBehaviour {

	void Active_Object()
	{
		StartCoroutine("Starting");
	}
	
	IEnumerator Starting()
	{
		Transform this_pos = transform;
	
		Transform black = this_pos.FindChild("BlackHole").transform;
		Transform white = this_pos.FindChild("WhiteHole").transform;
		
		white.SendMessage("Active_Object");
		black.SendMessage("Active_Object");
		
		yield return null;
		yield return null;
		
		black = this_pos.FindChild("BlackHole").transform;
		white = this_pos.FindChild("WhiteHole").transform;
		
		black.parent = this_pos.parent.transform;
		white.parent = this_pos.parent.transform;
		
		yield return null;
		
		black.SendMessage("WhiteHole", white);
		
		black = null;
		white = null;
		
		// Both holes were reparented earlier, so destroying this object does not take them with
		// it.
		DestroyImmediate(this.gameObject);
	}
	
}
