/*
 * Handles what the player's trigger touches: eaten objects, pickup items and field objects. Eaten
 * objects and items are identified by digits in their names. Score text and sounds are chosen from
 * the stage's goal type and a counter. Results go out by SendMessage to the sub UI, the magnet
 * child and the touched object. Each eat or item restarts a short mouth animation on the model's
 * second material, which Start_Player must cache first. Recent field objects are kept in an array
 * so ReSet_Obj can stop them.
 */
using UnityEngine;
using System.Collections;

public class csPlayerEat : MonoBehaviour {
	
	ushort eat_count;
	ushort last_obj_num;
	
	Material player_mouth_mat;
	Transform this_pos;
	Transform magnetic_pos;
	
	GameObject[] last_obj = new GameObject[5];
	
	void Awake () {
		this_pos = transform;
		magnetic_pos = this_pos.FindChild("Magnetic");
	}
	
	void Start_Player () {
		player_mouth_mat = this_pos.FindChild("Player_Sub/Player_Pos/Player_Model").renderer.materials[1];
	}
	
	void OnTriggerEnter (Collider coler) {
		if (coler.CompareTag ("EAT_OBJECT")) {
			if (csMaster.SI[csMaster.stage_num].goal_type == 1) {
				// Eat object names carry a two-digit item number at index 4; int.Parse throws if
				// those characters are not digits. With goal type 1 every eat shows a minus score;
				// with goal type 2 only the stage's chosen item shows a plus score.
				csObjectBank.sub_ui_pos.SendMessage ("Active_Point_Obj", "-" + csMaster.Score_Get_In_Eat(int.Parse(coler.name.Substring(4, 2))));
			} else if (csMaster.SI[csMaster.stage_num].goal_type == 2) {
				if (csMaster.SI[csMaster.stage_num].item == int.Parse(coler.name.Substring(4, 2))) {
					csObjectBank.sub_ui_pos.SendMessage ("Active_Point_Obj", "+" + csMaster.Score_Get_In_Eat(int.Parse(coler.name.Substring(4, 2))));
				}
			}
			this_pos.SendMessage ("Size_Control");
			Eat_Ok ();
			
			// The counter rises once per eat and again in the non-jewel sound branch. From 0,
			// non-jewel eats raise it to 2, then 4, then at 5 they play the character voice and
			// reset it, so with no jewels the voice plays on every third eat.
			eat_count++;
			if (int.Parse(coler.name.Substring(4, 2)) == 10) { // 보석
				// Random.Range(0, 10) returns 0 to 9, so > 6 spawns the sparkle about 30% of the
				// time.
				if (Random.Range(0, 10) > 6) Instantiate(csBundleDate.Effect[14], this_pos.position, this_pos.rotation);
				csAudioController.Effect_Control("hellolapiki_eff_eatjewel");
			} else {
				if (Random.Range(0, 10) > 6) Instantiate(csBundleDate.Effect[13], this_pos.position, this_pos.rotation);
				if (eat_count < 5) {
					csAudioController.Effect_Control("hellolapiki_eff_eatobject001");
					eat_count++;
				} else {
					// The character number is padded to three digits, e.g. 7 becomes 007, to build
					// the voice clip name.
					csAudioController.CVoice_Control("hellolapiki_voc_ch" + csMaster.character_num.ToString("000") + "_eatobject001");
					eat_count = 0;
				}
			}

			this_pos.SendMessage("Eye_Change_num", (ushort)4);
			if (coler.gameObject.activeSelf) {
				coler.SendMessage ("DeActiveObject");
			}
			// Stage_Manager with 2 and the item number decides whether this eat finishes the
			// stage.
			if (csMaster.stage_active && csMaster.Stage_Manager(2, (ushort)int.Parse(coler.name.Substring(4, 2)))) {
				csObjectBank.sub_ui_pos.SendMessage ("Stage_Over");
			}

		} else if (coler.CompareTag ("ITEM_OBJECT")) {
			// Item type is the first character of the name. Types 1 and 2 differ only in the
			// magnet duration passed. Any other type skips the switch and still gets the shared
			// steps after it.
			switch (int.Parse(coler.name.Substring(0, 1))) {
			case 1 : // 자석
				magnetic_pos.SendMessage ("Active_Magnetic", csMaster.magnetic_short);
				csAudioController.Effect_Control("hellolapiki_eff_eatitem001");
				csAudioController.Voice_Control("hellolapiki_voc_itemmagnetic001");
				if (csMaster.CB_magnetic_bonus) {
					csObjectBank.sub_ui_pos.SendMessage ("Active_Skill", 11);
				}
				if (csMaster.stage_active && csMaster.Stage_Manager(2, 7)) {
					csObjectBank.sub_ui_pos.SendMessage ("Stage_Over");
				}
				break;
				
			case 2 : // 자석
				magnetic_pos.SendMessage ("Active_Magnetic", csMaster.magnetic_long);
				csAudioController.Effect_Control("hellolapiki_eff_eatitem001");
				csAudioController.Voice_Control("hellolapiki_voc_itemmagnetic001");
				if (csMaster.CB_magnetic_bonus) {
					csObjectBank.sub_ui_pos.SendMessage ("Active_Skill", 11);
				}
				if (csMaster.stage_active && csMaster.Stage_Manager(2, 7)) {
					csObjectBank.sub_ui_pos.SendMessage ("Stage_Over");
				}
				break;
				
			case 7 : // 폭탄
				// Bomb: every eat or item collider within 5 units gets a csEatBomb component.
				Collider[] nearbyArry = Physics.OverlapSphere(this_pos.position, 5f);
				foreach (Collider bombSphare in nearbyArry) {
					if (bombSphare.tag == "EAT_OBJECT") {
						bombSphare.gameObject.AddComponent<csEatBomb>();
					} else if (bombSphare.tag == "ITEM_OBJECT") {
						bombSphare.gameObject.AddComponent<csEatBomb>();
					}
				}
				csAudioController.Effect_Control("hellolapiki_eff_eatitem001");
				csAudioController.Voice_Control("hellolapiki_voc_itembomber001");
				break;
				
			case 8 : // 잼
				this_pos.gameObject.AddComponent<csChangeField>();
				Instantiate(csBundleDate.Effect[7], this_pos.position, this_pos.rotation);
				csAudioController.Effect_Control("hellolapiki_eff_changejewel");
				csAudioController.Voice_Control("hellolapiki_voc_itemdiamond001");
				break;
			}
			
			Eat_Ok();
			csObjectBank.sub_ui_pos.SendMessage("Active_Icon", int.Parse(coler.name.Substring(0, 1)));
			Instantiate(csBundleDate.Effect[16], this_pos.position, this_pos.rotation);
			csObjectBank.sub_ui_pos.SendMessage("Fever_Point");
			if (coler.gameObject.activeSelf) {
				coler.SendMessage ("ReturnObject");
			}
		} else if (coler.CompareTag ("FIELD_OBJECT")) {
			// Ring of recent field objects; the index wraps to 0 on reaching 4.
			last_obj[last_obj_num] = coler.gameObject;
			last_obj_num += 1;
			if (last_obj_num >= 4) last_obj_num = 0;
		}
	}
	
	/// <summary>
	/// Turns off the magnet and sends Stop_Active to each remembered field object that is still
	/// active, skipping empty slots.
	/// </summary>
	void ReSet_Obj () {
		magnetic_pos.SendMessage ("De_Active");
		for (ushort temp = 0; temp < 5; temp++) {
			if (last_obj[temp] != null && last_obj[temp].activeSelf) {
				last_obj[temp].SendMessage ("Stop_Active");
			}
		}
	}
	
	void Eat_Ok () {
		// Restarting by name makes a new eat replay the motion from its first frame instead of
		// running two at once.
		StopCoroutine("Eat_Motion");
		StartCoroutine("Eat_Motion");
	}
	
	/// <summary>
	/// Steps the mouth texture offset through 0.25, 0.5, 0.75, 0.5, 0.25 and 0 at 0.04 s intervals,
	/// about 0.24 s in all, then stops.
	/// </summary>
	IEnumerator Eat_Motion () {
		player_mouth_mat.mainTextureOffset = new Vector2(0, 0);
		
		ushort temp_num = 0;
		float temp = 0;
		while (true) {
			if (temp_num < 3) {
				temp += 0.25f;
			} if (temp_num >= 3 && temp_num < 6) {
				temp -= 0.25f;
			} if (temp_num == 6) {
				break;
			}
			player_mouth_mat.mainTextureOffset = new Vector2(temp, 0);
			yield return new WaitForSeconds(0.04f);
			temp_num++;
		}
	}
}
