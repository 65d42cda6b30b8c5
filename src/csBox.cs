/*
 * A box of three grades, chosen by name, that replays its idle animation on a random timer. On
 * Destroy_Box it opens, throws out pickups and blinks away. Instance_Object always spawns the
 * first of twelve possible items and rolls for the rest; higher grades roll more often and pick
 * higher kinds. It may then add one bonus item, and finally blinks the box ten times before hiding
 * it. Each pickup is an in_game_gizmos launcher sent Instant with a code and a landing point.
 * ReturnObject restores visuals and timers and enqueues the box by grade.
 */
using UnityEngine;
using System.Collections;

public class csBox : MonoBehaviour
{
	private int				box_type;
	private float 			timer;
	private int				time_random;

	private Renderer		box_ren;
	private Renderer 		shadow_ren;
	
	private Animation 		box_ani;
	private Transform 		this_pos;
	
	private ParticleEmitter	star_emit;
	private object message(params object[] args)
	{
		return args;
	}
	
	void Awake()
	{
		this_pos = transform;
		
		star_emit  = this_pos.FindChild("Box_Eff_0").particleEmitter;
		
		box_ani = this_pos.FindChild("m_obj08").animation;
		box_ren = this_pos.FindChild("m_obj08").transform.GetChild(1).renderer;
		shadow_ren = this_pos.FindChild("Obj_Shadow").renderer;
	
		timer = 0;
	}
	
	void Start()
	{
		// Any other name leaves box_type at its default 0.
		if (this_pos.name == "Box_B0")
		{
			box_type = 0;
		}
		
		else if (this_pos.name == "Box_S3")
		{
			box_type = 1;
		}
		
		else if (this_pos.name == "Box_G6")
		{
			box_type = 2;
		}
	}
	
	void Update()
	{
		timer += csObjectBank.time_delta_time; 
		if (timer > time_random)
		{
			timer = 0;
			time_random = Random.Range(3, 8);
			box_ani.Play("Idle");
			box_ani["Idle"].speed = 3;
		}
	}
	
	void Destroy_Box()
	{
		// Raising time_random to 100 stops Update from replaying Idle over the Open animation.
		time_random = 100;
		StartCoroutine("Instance_Object");
	}
	
	IEnumerator Instance_Object()
	{
		collider.enabled = false;
		
		box_ani.Play("Open");
		
		Instantiate(csBundleDate.Effect[4],
					 this_pos.position, this_pos.rotation);
		
		Vector3 temp_pos_0 = new Vector3(this_pos.position.x, 0, this_pos.position.z);
		
		for (int i = 1; i < 13; i++)
		{
			int spawn_roll = 0;
			int kind_roll = 0;

			if (box_type == 0)
			{
				spawn_roll = Random.Range(0, 25);
				kind_roll = Random.Range(1, 5);
			}	
			
			else if (box_type == 1)
			{
				spawn_roll = Random.Range(0, 20);
				kind_roll = Random.Range(2, 6);
			}
			
			if (box_type == 2)
			{
				spawn_roll = Random.Range(0, 15);
				kind_roll = Random.Range(3, 7);
			}
			
			// A spawn_roll of 0–10 spawns, giving odds of 11/25, 11/20 and 11/15 by grade. The
			// code is kind_roll + 20, so 21–24, 22–25 or 23–26 by grade. box_object_pos[i] is each
			// item's landing point.
			if (spawn_roll <= 10 || i == 1)
			{
				GameObject temp  = Instantiate(csObjectBank.in_game_gizmos, temp_pos_0 + csObjectBank.box_object_pos[0],  this_pos.rotation) as GameObject;
				temp.SendMessage("Instant", message(kind_roll + 20, temp_pos_0 + csObjectBank.box_object_pos[i], this_pos.parent.gameObject.transform));
			}
			yield return null;
		}
		
		bool box_item_gen = false;
		
		int item_roll = Random.Range(0, 10);
		
		// Grade 1 adds an item on rolls 1–4 (4 in 10), and grade 2 on rolls 1–6 or 8 (7 in 10).
		// Grade 0 never does. The code is item_roll + 40, so a roll of 3 gives 43.
		if (box_type == 1)
		{
			if (item_roll >= 1 && item_roll <= 4)
			{
				box_item_gen = true;
			}
		}
		
		else if (box_type == 2)
		{
			if (item_roll >= 1 && item_roll <= 8 && item_roll != 7)
			{
				box_item_gen = true;
			}
		}

		if (box_item_gen)
		{
			GameObject temp  = Instantiate(csObjectBank.in_game_gizmos, temp_pos_0 + csObjectBank.box_object_pos[0],
										   this_pos.rotation) as GameObject;
					
			temp.transform.parent = this_pos.parent.gameObject.transform;
			temp.SendMessage("Instant", message(item_roll + 40, temp_pos_0 + csObjectBank.box_object_pos[0], this_pos.parent.gameObject.transform));
		}
		yield return null;
		
		int count = 0;
		float on_time = 0.1f;
		float off_time = 0.03f;
		
		star_emit.emit = false;
		
		for(;;)
		{
			box_ren.enabled = false;
			yield return new WaitForSeconds(off_time);
			
			box_ren.enabled = true;
			yield return new WaitForSeconds(on_time);
			
			count++;
			// Each pass divides on_time by 1.2, so the visible phases last 0.1, about 0.083, about
			// 0.069 s and so on.
			on_time /= 1.2f;
			
			if (count == 10)
			{
				break;
			}
		}
		
		shadow_ren.enabled = false;
		box_ren.enabled = false;
	}
	
	void ReturnObject()
	{
		StopCoroutine("Instance_Object");
		
		star_emit.emit = true;
		shadow_ren.enabled = true;
		collider.enabled = true;
		box_ren.enabled = true;
		
		// Setting timer 2 above time_random 0 makes the next Update replay Idle at once.
		timer = 2;
		time_random = 0;
		
		if (box_type == 0)
		{
			csObjectBank.Base_Obj.box_b.Enqueue(this_pos.gameObject);
		}
		
		else if (box_type == 1)
		{
			csObjectBank.Base_Obj.box_s.Enqueue(this_pos.gameObject);
		}
		
		else if (box_type == 2)
		{
			csObjectBank.Base_Obj.box_g.Enqueue(this_pos.gameObject);
		}

		this_pos.gameObject.SetActive(false);
	}
}
