/*
 * Builds the player's boss-stage model by instantiating the body, head, rear and rear effect
 * prefabs chosen by csMaster.character_num and attaching each under its mount point. It then packs
 * the resulting objects into one array with message and sends them to the event and result player
 * objects through Start_Game.
 */
using UnityEngine;

public class csPlayerStart : MonoBehaviour
{
	Transform this_pos;
	Transform My_CB_pos;
	Transform My_CH_pos;
	Transform My_CR_pos;
	Transform My_CRE_pos;

	GameObject body_obj;
	GameObject head_obj;
	GameObject rear_obj;
	GameObject rear_acc_obj;
	GameObject rear_eff_obj;

	/// <summary>
	/// SendMessage takes a single argument, so params packs several objects into one object[] for
	/// the receiver to read by position.
	/// </summary>
	object message(params object[] args)
	{
		return args;
	}

	void Start_Game ()
	{
		this_pos = transform;

		My_CB_pos = this_pos.FindChild("Player_Sub/Player_Pos").transform;
		My_CH_pos = this_pos.FindChild("Player_Sub/Item_Pos/Cap_Boss").transform;
		My_CR_pos = this_pos.FindChild("Player_Sub/Item_Pos/Tail_Boss").transform;
		My_CRE_pos = this_pos.FindChild("Eff_Pos/Tail_Eff").transform;

		// Spawned at the mount's position and parented to it, then the local rotation is zeroed so
		// the model lines up with the mount.
		body_obj = Instantiate(csBundleDate.CB_Body[csMaster.character_num],My_CB_pos.position,this_pos.rotation) as GameObject;
		body_obj.transform.parent = My_CB_pos;
		body_obj.transform.localEulerAngles = Vector3.zero;
		body_obj.name = "Player_Model";

		head_obj = Instantiate(csBundleDate.CB_Head[csMaster.character_num],My_CH_pos.position,this_pos.rotation) as GameObject;
		head_obj.transform.parent = My_CH_pos;
		head_obj.transform.localEulerAngles = Vector3.zero;

		rear_obj = Instantiate(csBundleDate.CB_Rear[csMaster.character_num],My_CR_pos.position,this_pos.rotation) as GameObject;
		rear_obj.transform.parent = My_CR_pos;
		rear_obj.transform.localEulerAngles = Vector3.zero;

		/// Eff_Pos To My_CRE_pos
		rear_eff_obj = Instantiate(csBundleDate.CE_Rear[csMaster.character_num],My_CRE_pos.position,this_pos.rotation) as GameObject;
		rear_eff_obj.transform.parent = My_CRE_pos;
		rear_eff_obj.transform.localPosition = Vector3.zero;
		rear_eff_obj.transform.localEulerAngles = Vector3.zero;


		// Both receivers get the same instances, in the order body, head, rear, rear_acc_obj, rear
		// effect.
		csObjectBank.event_player_boss_pos.SendMessage("Start_Game",message(body_obj,head_obj,rear_obj,rear_acc_obj,rear_eff_obj));
		csObjectBank.result_player_boss_pos.SendMessage("Start_Game",message(body_obj,head_obj,rear_obj,rear_acc_obj,rear_eff_obj));
	}
}
