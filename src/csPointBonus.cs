/*
 * A pooled hole object that grabs the player and then throws them off. A player-tagged collider
 * entering while hole_active starts Fire. Fire pulls the player's rigidbody toward the hole for
 * 0.2 s through FixedUpdate, swaps the two particle emitter groups and broadcasts Other_Hole 5.
 * After 2 s it launches the player in a random horizontal direction at speed power. It then sets
 * destroy_active so that Update shrinks and spins the hole. ReturnObject resets every flag,
 * emitter and scale, then queues the object back into pointhole.
 */
using UnityEngine;
using System.Collections;

public class csPointBonus : MonoBehaviour {
	
	private bool suction_active;	// Hole An On
	private bool hole_active;		// Hole Active
	private bool destroy_active;	// Destroy Hole
	
	/// <summary>
	/// The launch direction is normalized, so this is the launch speed: 75 units per second.
	/// </summary>
	private ushort power;			// Ship Impulse Power
	
	private float beat;				// Star Index
	/// <summary>
	/// Starts at 1 and counts down to 0, giving both the shrink scale and the spin angle.
	/// </summary>
	private float timer;			// Destroy Effect
	
	private Transform this_pos;
	private Transform star_pos;
	
	private ParticleEmitter eff_0010;
	private ParticleEmitter eff_0011;
	private ParticleEmitter eff_0012;
	private ParticleEmitter eff_0020;
	private ParticleEmitter eff_0021;
	private ParticleEmitter eff_0022;
	
	private EasyFontTextMesh obj_text;
	
	void Awake()
	{
		this_pos = transform;
		// Set to 1.5 at once so the star starts at the middle of the pulse range used in Update.
		star_pos = this_pos.FindChild("m_obj05").transform;
		star_pos.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		
		eff_0010 = this_pos.FindChild("Polygon_10").particleEmitter;
		eff_0011 = this_pos.FindChild("Polygon_11").particleEmitter;
		eff_0012 = this_pos.FindChild("Polygon_12").particleEmitter;
		eff_0020 = this_pos.FindChild("Polygon_20").particleEmitter;
		eff_0021 = this_pos.FindChild("Polygon_21").particleEmitter;
		eff_0022 = this_pos.FindChild("Polygon_22").particleEmitter;
		
		// The first three emitters run while the hole is idle; the second three run only during
		// the hold phase in Fire.
		eff_0010.emit = true;
		eff_0011.emit = true;
		eff_0012.emit = true;
		eff_0020.emit = false;
		eff_0021.emit = false;
		eff_0022.emit = false;
		
		power = 75;
		timer = 1;
		
		beat = 0;
		suction_active = false;
		hole_active = true;
		destroy_active = false;
		
		obj_text = this_pos.FindChild("Text").GetComponent<EasyFontTextMesh>();
	}
	
	void Name()	// Total Score Text
	{
		obj_text.Text = csMainGameLocal.score_text;
	}
	
	
	void OnTriggerEnter(Collider coler)
	{
		// Fire also disables the collider, so one contact starts Fire only once until ReturnObject
		// turns the collider back on.
		if(coler.CompareTag("PLAYER") && hole_active)
		{
			StartCoroutine("Fire");
		}
	}
	
	void FixedUpdate()
	{
		if(suction_active)	// Hole Suction
		{
			float hole_distance = Vector3.Distance(this_pos.position, csObjectBank.player_boss_pos.position);
			Vector3 hole_dir = this_pos.position - csObjectBank.player_boss_pos.position;
			
			if(hole_distance > 0.1f)
			{
				// The pull speed grows with distance: 2 units away gives 40 units/s toward the
				// hole. It stops overriding velocity within 0.1 units, and it runs only during the
				// 0.2 s window in Fire.
				csObjectBank.player_boss_pos.rigidbody.velocity = hole_dir * 20.0f;
			}
		}
		
	}
	
	void Update()
	{
		if(hole_active)	// Star Index
		{
			// The sine cycles once per second, so 1 ± 0.15 times 1.5 keeps the scale between 1.275
			// and 1.725.
			beat = (Mathf.Sin(Time.time * Mathf.PI * 2) * 0.15f + 1) * 1.5f;
			star_pos.localScale = new Vector3(beat, beat, beat);
		}
		
		if(destroy_active)	// Hole Destroy
		{
			timer -= csObjectBank.time_delta_time;
			this_pos.localScale = new Vector3(timer, timer, timer);
			// With timer at 0.5 the hole is half size and turned 90 degrees; it reaches 0 scale
			// and 0 degrees together.
			this_pos.eulerAngles = new Vector3(0, timer * 180, 0);
			
			// Uses <= because one step can overshoot past zero.
			if(timer <= 0)
			{
				ReturnObject();
			}
		}
	}
	
	IEnumerator Fire()	// Score Zone Active
	{
		if(csMaster.CB_score_bonus != 0)
		{
			csObjectBank.sub_ui_pos.SendMessage("Active_Skill", 4);	// Score Zone Text
		}
		csAudioController.Voice_Control("hellolapiki_voc_scorezone001");
		suction_active = true;
		this_pos.collider.enabled = false;
		yield return new WaitForSeconds(0.2f);
		suction_active = false;
		// Clearing hole_active also freezes the star at its last pulse scale.
		hole_active = false;
		eff_0010.emit = false;
		eff_0011.emit = false;
		eff_0012.emit = false;
		eff_0020.emit = true;
		eff_0021.emit = true;
		eff_0022.emit = true;
		
		csObjectBank.player_boss_pos.BroadcastMessage("Other_Hole", 5);	// Hole Sub Boss On
		
		Vector3 accel_dir = Vector3.zero;
		// Retries only when both components are exactly zero, because that vector normalizes to
		// zero and would launch at zero speed.
		while(true)
		{
			float x = Random.Range(-1.0f, 1.0f);
			float z = Random.Range(-1.0f, 1.0f);
			if( x != 0 || z != 0)
			{
				accel_dir = new Vector3(x, 0, z).normalized;
				break;
			}
		}
		yield return new WaitForSeconds(2.0f);
		csObjectBank.player_boss_pos.BroadcastMessage("Other_Hole", 1);	// Player Up
		csObjectBank.player_boss_pos.rigidbody.velocity = accel_dir * power;
		eff_0010.emit = true;
		eff_0011.emit = true;
		eff_0012.emit = true;
		eff_0020.emit = false;
		eff_0021.emit = false;
		eff_0022.emit = false;
		// Hands control to Update's shrink, which ends in ReturnObject.
		destroy_active = true;
	}
	
	void ReturnObject()
	{
		// Needed when Stop_Active ends the hole early. Stopping by name works because Fire was
		// started by name.
		StopCoroutine("Fire");
		this_pos.collider.enabled = true;
		
		timer = 1;
		beat = 0;
		
		suction_active = false;
		hole_active = true;
		destroy_active = false;
		
		eff_0010.emit = true;
		eff_0011.emit = true;
		eff_0012.emit = true;
		eff_0020.emit = false;
		eff_0021.emit = false;
		eff_0022.emit = false;
		// The shrink left the scale near zero, so a reused instance must start full size.
		this_pos.localScale = new Vector3(1, 1, 1);
		csObjectBank.Base_Obj.pointhole.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
	
	void Stop_Active()	// Skill Score Zone Exit
	{
		ReturnObject();
	}
	
}
