/*
 * Reacts to the player's collisions with walls, rebound objects and boxes. It spawns sparks, plays
 * the ball animation, sounds and eye flashes, and reports scores and box results. The eye flash
 * shifts the model's third material for a quarter second, so Start_Player must cache that material
 * first. csPlayerEat's Eye_Change_num message passes a ushort to match this signature.
 */
using UnityEngine;
using System.Collections;

public class csPlayerEffect : MonoBehaviour {
	
	Material player_eye_mat;
	Transform this_pos;
	
	void Awake () {
		this_pos = transform;
	}
	
	void Start_Player () {
		player_eye_mat = this_pos.FindChild("Player_Sub/Player_Pos/Player_Model").renderer.materials[2];
	}
	
	void OnCollisionEnter (Collision colsn) {
		if (colsn.collider.CompareTag ("WALL")) {
			// Impact speed is truncated to a whole number, and only hits of 35 or more react. The
			// spark appears on rolls 6 to 9 of 0 to 9 (40%); it sits 1 unit above the contact and
			// faces away from it.
			ushort dashPower = (ushort)colsn.relativeVelocity.magnitude;
			if (dashPower >= 35) {
				if (Random.Range(0, 10) > 5) {
					ContactPoint thisContactPoint = colsn.contacts[0];
					Vector3 thisContactDir = (this_pos.position - thisContactPoint.point).normalized;
					Instantiate(csBundleDate.Effect[15], thisContactPoint.point + new Vector3(0f, 1f, 0f), Quaternion.FromToRotation(Vector3.forward, thisContactDir));
				}
				animation.Play("Player_Ball");
				Eye_Change_num(1);
				// Rolls 3 to 9 (70%) play the hit sound; rolls 0 to 2 play the character voice.
				if (Random.Range(0, 10) > 2) {
					csAudioController.Effect_Control("hellolapiki_eff_objecthit001");
				} else {
					csAudioController.CVoice_Control("hellolapiki_voc_ch" + csMaster.character_num.ToString("000") + "_objecthit001");
				}
			}
			
		} else if (colsn.collider.CompareTag ("REBOUND_OBJECT")) {
			if (Random.Range(0, 10) > 5) {
				ContactPoint thisContactPoint_2 = colsn.contacts[0];
				Vector3 thisContactDir_2 = (this_pos.position - thisContactPoint_2.point).normalized;
				Instantiate(csBundleDate.Effect[15], thisContactPoint_2.point + new Vector3(0f, 1f, 0f), Quaternion.FromToRotation(Vector3.forward, thisContactDir_2));
			}
			
			// Rebound hits react at any speed; under goal type 1 they cost an impact score.
			if (csMaster.SI[csMaster.stage_num].goal_type == 1) {
				csObjectBank.sub_ui_pos.SendMessage ("Active_Point_Obj", "-" + csMaster.Score_Get_In_Impact());
			}
			animation.Play("Player_Ball");
			Eye_Change_num(1);
			if (Random.Range(0, 10) > 3) {
				csAudioController.Effect_Control("hellolapiki_eff_objecthit002");
			} else {
				csAudioController.CVoice_Control("hellolapiki_voc_ch" + csMaster.character_num.ToString("000") + "_objecthit001");
			}
			
		} else if (colsn.collider.CompareTag ("BOX_OBJECT")) {
			// When the destroyer bonus is 0, the box digit at name index 5 must pass Box_Open_Ok.
			// Otherwise every box opens and skill icon 31 is shown. The stage goal check runs in
			// both cases.
			if (csMaster.CB_box_destroyer == 0) {
				if (csMaster.Box_Open_Ok(int.Parse(colsn.collider.name.Substring(5, 1)))) {
					colsn.collider.SendMessage("Destroy_Box");
					csAudioController.Effect_Control("hellolapiki_eff_boxopen001");
				} else {
					csAudioController.Effect_Control("hellolapiki_eff_objecthit002");
				}
			} else {
				colsn.collider.SendMessage("Destroy_Box");
				csAudioController.Effect_Control("hellolapiki_eff_boxopen001");
				csObjectBank.sub_ui_pos.SendMessage ("Active_Skill", 31);
			}
			if (csMaster.stage_active && csMaster.Stage_Manager(4, (ushort)int.Parse(colsn.collider.name.Substring(5, 1)))) {
				csObjectBank.sub_ui_pos.SendMessage ("Stage_Over");
			}
		}
	}
	
	void Eye_Change_num (ushort eye_num) {
		StopCoroutine("Eye_Change");
		player_eye_mat.mainTextureOffset = new Vector2(0f, 0f);
		StartCoroutine("Eye_Change", eye_num);
	}
	
	IEnumerator Eye_Change (ushort temp) {
		// The offset moves 0.125 per eye number, e.g. 4 gives 0.5, and is held for 0.25 s before
		// returning to the default eye.
		player_eye_mat.mainTextureOffset = new Vector2(temp * 0.125f, 0f);
		yield return new WaitForSeconds(0.25f);
		player_eye_mat.mainTextureOffset = new Vector2(0f, 0f);
	}
}
