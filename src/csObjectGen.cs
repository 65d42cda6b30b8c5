/*
 * When csMap sends Active_Object, takes one pooled object chosen by num and gives it this
 * generator's position, rotation, uniform size and parent, then activates it. A frame later it
 * sends the object a setup message that depends on num, and finally moves the generator under
 * csObjectBank.trash.
 */
using UnityEngine;
using System.Collections;

public class csObjectGen : MonoBehaviour
{
	/// <summary>
	/// Chooses both the source pool in Starting and the setup message that follows.
	/// </summary>
	public int num;
	/// <summary>
	/// Passed to Move_Start for kinds 22, 23, 62 and 63 and to Active for kind 71; other kinds
	/// ignore it.
	/// </summary>
	public int move_dis;
	/// <summary>
	/// Applied to all three scale axes, so a value of 2 gives localScale (2, 2, 2).
	/// </summary>
	public float size = 1.0f;

	void Active_Object()
	{
		StartCoroutine("Starting");
	}
	IEnumerator Starting()
	{
		GameObject temp = null;
		Transform this_pos = transform;

		// Pools under World_Obj are taken from the current csMaster.world_num, so the same num
		// gives that world's variant; Base_Obj and Bar_Obj pools are not indexed by world.
		switch (num)
		{
		case 1:
			temp = csObjectBank.Bar_Obj.left_bar.Dequeue();
			break;
		case 2:
			temp = csObjectBank.Bar_Obj.right_bar.Dequeue();
			break;
		case 3:
			temp = csObjectBank.Base_Obj.accelerator.Dequeue();
			break;
		case 4:
			temp = csObjectBank.Base_Obj.reducer.Dequeue();
			break;
		case 5:
			temp = csObjectBank.Base_Obj.pointhole.Dequeue();
			break;
		case 6:
			break;
		case 7:
			temp = csObjectBank.Base_Obj.target.Dequeue();
			break;
		case 8:
			temp = csObjectBank.World_Obj[csMaster.world_num].recube.Dequeue();
			break;
		case 9:
			temp = csObjectBank.World_Obj[csMaster.world_num].redisc.Dequeue();
			break;
		case 10:
			temp = csObjectBank.Base_Obj.blind.Dequeue();
			break;
		case 11:
			temp = csObjectBank.World_Obj[csMaster.world_num].summons.Dequeue();
			break;
		case 12:
			temp = csObjectBank.World_Obj[csMaster.world_num].respawn.Dequeue();
			break;
		case 13:
			temp = csObjectBank.Base_Obj.button_single.Dequeue();
			break;
		case 14:
			break;
		case 15:
			temp = csObjectBank.Base_Obj.button_set.Dequeue();
			break;
		case 16:
			temp = csObjectBank.Base_Obj.blackhole.Dequeue();
			break;
		case 17:
			temp = csObjectBank.Base_Obj.whitehole.Dequeue();
			break;
		case 18:
			temp = csObjectBank.Base_Obj.timehole.Dequeue();
			break;
		case 19:
			break;
		case 20:
			temp = csObjectBank.Base_Obj.button_hide.Dequeue();
			break;
		case 21:
			// Kinds 21 to 26 add csEatObject to the pooled eat object, and 22 and 23 also add
			// csMoveObj_4 or csMoveObj_1 before Move_Start is sent.
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_1.Dequeue();
			temp.AddComponent<csEatObject>();
			break;
		case 22:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_2.Dequeue();
			temp.AddComponent<csEatObject>();
			temp.AddComponent<csMoveObj_4>();
			break;
		case 23:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_3.Dequeue();
			temp.AddComponent<csEatObject>();
			temp.AddComponent<csMoveObj_1>();
			break;
		case 24:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_4.Dequeue();
			temp.AddComponent<csEatObject>();
			break;
		case 25:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_5.Dequeue();
			temp.AddComponent<csEatObject>();
			break;
		case 26:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_6.Dequeue();
			temp.AddComponent<csEatObject>();
			break;
		case 27:
			break;
		case 28:
			break;
		case 29:
			break;
		case 30:
			break;
		case 31:
			break;
		case 32:
			break;
		case 33:
			break;
		case 34:
			break;
		case 35:
			break;
		case 36:
			break;
		case 37:
			temp = csObjectBank.Base_Obj.hide_teleport.Dequeue();
			break;
		case 38:
			temp = csObjectBank.Base_Obj.box_b.Dequeue();
			break;
		case 39:
			temp = csObjectBank.Base_Obj.box_s.Dequeue();
			break;
		case 40:
			temp = csObjectBank.Base_Obj.box_g.Dequeue();
			break;
		case 41:
			temp = csObjectBank.Base_Obj.magnetic_s.Dequeue();
			break;
		case 42:
			temp = csObjectBank.Base_Obj.magnetic_l.Dequeue();
			break;
		case 43:
			temp = csObjectBank.Base_Obj.timebonus_s.Dequeue();
			break;
		case 44:
			temp = csObjectBank.Base_Obj.timebonus_l.Dequeue();
			break;
		case 47:
			temp = csObjectBank.Base_Obj.bomb.Dequeue();
			break;
		case 48:
			temp = csObjectBank.Base_Obj.change.Dequeue();
			break;
		case 49:
			break;
		case 50:
			break;
		case 51:
			break;
		case 52:
			break;
		case 53:
			break;
		case 54:
			break;
		case 55:
			break;
		case 56:
			break;
		case 57:
			break;
		case 58:
			break;
		case 59:
			break;
		case 60:
			break;
		case 61:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_1.Dequeue();
			// Kinds 61 to 66 draw from the same six eat pools as 21 to 26 but add csGenObject
			// instead, with the same movers on 62 and 63.
			temp.AddComponent<csGenObject>();
			break;
		case 62:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_2.Dequeue();
			temp.AddComponent<csGenObject>();
			temp.AddComponent<csMoveObj_4>();
			break;
		case 63:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_3.Dequeue();
			temp.AddComponent<csGenObject>();
			temp.AddComponent<csMoveObj_1>();
			break;
		case 64:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_4.Dequeue();
			temp.AddComponent<csGenObject>();
			break;
		case 65:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_5.Dequeue();
			temp.AddComponent<csGenObject>();
			break;
		case 66:
			temp = csObjectBank.World_Obj[csMaster.world_num].eat_6.Dequeue();
			temp.AddComponent<csGenObject>();
			break;
		case 67:
			break;
		case 68:
			break;
		case 69:
			break;
		case 70:
			break;
		case 71:
			temp = csObjectBank.Base_Obj.block.Dequeue();
			break;
		case 72:
			temp = csObjectBank.Base_Obj.accel_left.Dequeue();
			break;
		case 73:
			temp = csObjectBank.Base_Obj.accel_right.Dequeue();
			break;
		case 74:
			temp = csObjectBank.Base_Obj.goal.Dequeue();
			break;
		case 75:
			temp = csObjectBank.Base_Obj.plane_block.Dequeue();
			break;
		case 76:
			temp = csObjectBank.Base_Obj.cannon.Dequeue();
			break;
		case 77:
			temp = csObjectBank.Base_Obj.amaba_0.Dequeue();
			break;
		case 78:
			temp = csObjectBank.Base_Obj.amaba_1.Dequeue();
			break;
		case 79:
			temp = csObjectBank.Base_Obj.amaba_2.Dequeue();
			break;
		case 80:
			temp = csObjectBank.Base_Obj.amaba_3.Dequeue();
			break;
		case 81:
			temp = csObjectBank.Base_Obj.amaba_4.Dequeue();
			break;
		}

		temp.transform.position = this_pos.position;
		temp.transform.rotation = this_pos.rotation;
		temp.transform.localScale = new Vector3(size,size,size);
		// The object takes the generator's parent, which is the map's Level child when csMap
		// started it, so a later return pass over that parent's children reaches it.
		temp.transform.parent = this_pos.parent.gameObject.transform;
		temp.SetActive(true);

		// Waiting one frame lets the freshly activated object run its Start before it gets the
		// setup message below.
		yield return null;

		if (num == 5 || num == 16 ||
			num == 18)
		{
			temp.SendMessage("Name");
		}
		else if (num == 22 || num == 23)
		{
			temp.SendMessage("Move_Start",move_dis);
		}
		else if (num == 62 || num == 63)
		{
			temp.SendMessage("Move_Start",move_dis);
		}
		else if (num == 71)
		{
			temp.SendMessage("Active",move_dis);
		}
		else if (num == 72 || num == 73)
		{
			// The side accelerator pads set acc_active from the current bar state when they
			// receive Active.
			temp.SendMessage("Active");
		}
		else if (num>= 77 && num<=81)
		{
			// Sent to the five amaba kinds 77 to 81; csAmabaGen sends the same message to its
			// pooled amaba objects after its own delay.
			temp.SendMessage("Active_Obj");
		}

		temp = null;

		// Each generator is used once: after handing off the object it leaves its parent and moves
		// under csObjectBank.trash.
		this_pos.parent = csObjectBank.trash;
	}
}
