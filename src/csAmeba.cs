/*
 * A pooled bumper: Active_Obj arms it and starts an idle animation loop, and the first PLAYER hit
 * after that boosts the ball, disarms it and runs Active. Active plays a sound, spawns two child
 * objects and then calls ReturnObject. Awake sets type_num from the clone name, and type_num picks
 * the sound and the pool queue; type 4 also gets a trigger collider and no children. ReturnObject
 * stops both coroutines, restores the visuals and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class csAmeba : MonoBehaviour
{
	private bool	active_amaba = false;
	private ushort	type_num;
	
	private int		accel_speed = 60;
	
	private Transform		this_pos;
	private Collider		this_col;
	private Animation		this_ani;
	private Renderer		shadow_ren;
	
	private GameObject		ren_obj;
	private Animation		ani_obj;
	
	
	private object message(params object[] args)
	{
		return args;
	}
	
	void Awake()
	{
		this_pos = transform; 
		this_col = this_pos.collider;
		
		this_col.enabled = false;
		this_ani = this_pos.animation;
		
		// A name outside these five leaves type_num at its default 0, so that clone behaves as
		// type 0.
		if (this_pos.name == "BO_40(Clone)")
		{
			type_num = 0;
		}
		else if (this_pos.name == "BO_41(Clone)")
		{
			type_num = 1;
		}
		else if (this_pos.name == "BO_42(Clone)")
		{
			type_num = 2;
		}
		else if (this_pos.name == "BO_43(Clone)")
		{
			type_num = 3;
		}
		else if (this_pos.name == "BO_44(Clone)")
		{
			type_num = 4;
			this_col.isTrigger = true;
		}

		ren_obj		= this_pos.FindChild("m_stgitem00/m_stgitem00").gameObject;
		ani_obj		= this_pos.FindChild("m_stgitem00/m_stgitem00").animation;
		shadow_ren	= this_pos.FindChild("Obj_Shadow").renderer;
	}
	
	void Active_Ani()
	{
		ani_obj.Play("stage_mode_item");
	}
	
	void Active_Obj()
	{
		active_amaba = true;
		this_col.enabled = true;
		
		// Stops any Active still running, then starts the idle loop. The loop restarts itself
		// after each random 0.5–2 s wait until ReturnObject stops it.
		StopCoroutine("Active");
		StartCoroutine("Idle_Active");
	}
	
	IEnumerator Idle_Active()
	{
		float ran_time = Random.Range(0.5f, 2);
		
		yield return new WaitForSeconds(ran_time);
		
		this_ani.Play("Amabe_Idle");
		
		StartCoroutine("Idle_Active");
	}
	
	void OnCollisionEnter(Collision colsn)
	{
		if (colsn.collider.tag == "PLAYER" && active_amaba)
		{
			// Keeps the ball's direction but sets its speed to accel_speed. For example, a
			// velocity of (3,0,4) becomes (36,0,48).
			Vector3 temp = colsn.rigidbody.velocity.normalized;
			colsn.rigidbody.velocity = temp * accel_speed;
			
			active_amaba = false;
			this_col.enabled = false;
			shadow_ren.enabled = false;
			
			StartCoroutine("Active");
		}
	}
	
	IEnumerator Active()
	{
		int[] pos_num = new int[2];
		// Integer Random.Range excludes its upper bound, so pos_num[0] is 1–6 and pos_num[1] is
		// 7–12, one value for each spawned child.
		pos_num[0] = Random.Range(1, 7);
		pos_num[1] = pos_num[0] + 6;
		
		Vector3 this_vec = this_pos.position;
		
		ren_obj.SetActive(false);
		
		Instantiate(csBundleDate.Effect[29],
					this_pos.position, this_pos.rotation);
		
		switch (type_num)
		{
			case 0:
				csAudioController.Effect_Control("hellolapiki_eff_moai01");
				break;	
			case 1:
				csAudioController.Effect_Control("hellolapiki_eff_moai02");
				break;	
			case 2:
				csAudioController.Effect_Control("hellolapiki_eff_moai03");
				break;	
			case 3:
				csAudioController.Effect_Control("hellolapiki_eff_moai04");
				break;	
		}
		
		if (type_num != 4)
		{
			// Spawns two children 0.25 s apart under this object's parent, each yawed by −15 to
			// +15 degrees and sent the spawn position captured before the first yield.
			for (int i = 0; i <= 1; i++)
			{
				GameObject temp = Instantiate(csObjectBank.in_ameba_gizmos, 
											this_pos.position, this_pos.rotation) as GameObject;
				
				temp.transform.parent = this_pos.parent.gameObject.transform;
				temp.transform.eulerAngles = new Vector3(this_pos.eulerAngles.x, 
												this_pos.eulerAngles.y + Random.Range(-15, 16), this_pos.eulerAngles.z);
								
				temp.SetActive(true);
				temp.SendMessage("Active", message(type_num, this_vec, pos_num[i]));
				
				yield return new WaitForSeconds(0.25f);
			}
		}
		ReturnObject();
	}
	
	void ReturnObject()
	{
		switch (type_num)
		{
			case 0:	
				csObjectBank.Base_Obj.amaba_0.Enqueue(gameObject);
				break;
			case 1:
				csObjectBank.Base_Obj.amaba_1.Enqueue(gameObject);
				break;
			case 2:
				csObjectBank.Base_Obj.amaba_2.Enqueue(gameObject);
				break;
			case 3:
				csObjectBank.Base_Obj.amaba_3.Enqueue(gameObject);
				break;
			case 4:
				csObjectBank.Base_Obj.amaba_4.Enqueue(gameObject);
				break;
		}
		
		StopCoroutine("Idle_Active");
		StopCoroutine("Active");
		
		shadow_ren.enabled = true;
		ren_obj.SetActive(true);
		
		this_pos.gameObject.SetActive(false);
	}
	
	void DeActiveObject()
	{
		ReturnObject();
	}
	
}
