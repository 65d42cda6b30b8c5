/*
 * Builds the player figure for the result screen from four prefabs passed as one object[]. The
 * body goes at this transform and is named Player_Model, an optional item goes under Cap_Boss, and
 * two optional items go under Tail_Boss. Player_Jump plays one clip on this object's Animation.
 */
using UnityEngine;

public class csPlayerResult : MonoBehaviour {

	private Transform this_pos;
	
	private void Start_Game (object[] args) {
		this_pos = this.transform;
		
		Transform pos = this_pos;
		Transform cap_pos = this_pos.FindChild("Player_Sub/Item_Pos/Cap_Boss").transform;
		Transform tail_pos = this_pos.FindChild("Player_Sub/Item_Pos/Tail_Boss").transform;
		
		GameObject temp = null;
		
		// Only args[0] is used without a null check, and args must hold at least four entries.
		temp = Instantiate((GameObject)args[0],pos.position,pos.rotation) as GameObject;
		temp.transform.parent = this_pos;
		temp.transform.localEulerAngles = Vector3.zero;
        // Spawning at the parent's pose and then parenting leaves a zero local offset. Rotation
        // and scale are then forced to identity, because reparenting keeps the world scale.
        temp.transform.localScale = new Vector3(1f,1f,1f);
		temp.name = "Player_Model";
		
		if ((GameObject)args[1] != null) {
			temp = Instantiate((GameObject)args[1],cap_pos.position,cap_pos.rotation) as GameObject;
			temp.transform.parent = cap_pos;
			temp.transform.localEulerAngles = Vector3.zero;
			temp.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		if ((GameObject)args[2] != null) {
			temp = Instantiate((GameObject)args[2],tail_pos.position,tail_pos.rotation) as GameObject;
			temp.transform.parent = tail_pos;
			temp.transform.localEulerAngles = Vector3.zero;
			temp.transform.localScale = new Vector3(1f,1f,1f);
		}
		
		if ((GameObject)args[3] != null) {
			temp = Instantiate((GameObject)args[3],tail_pos.position,tail_pos.rotation) as GameObject;
			temp.transform.parent = tail_pos;
			temp.transform.localEulerAngles = Vector3.zero;
			temp.transform.localScale = new Vector3(1f,1f,1f);
		}
	}
	
	private void Player_Jump () {
		GetComponent<Animation>().Play("Result_Player_Jump");
	}
}
