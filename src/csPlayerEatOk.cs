/*
 * Tells the boss player to replay its mouth motion whenever an eat object enters this trigger.
 */
using UnityEngine;

public class csPlayerEatOk : MonoBehaviour {
	
	void OnTriggerEnter (Collider coler) {
		if (coler.CompareTag ("EAT_OBJECT")) {
			csObjectBank.player_boss_pos.SendMessage("Eat_Ok");
		}
	}
}
