/*
 * Acts as a trigger that, on contact with a PLAYER, pulls the player toward its centre for 0.2 s,
 * then broadcasts Other_Hole states 3, 4 and 1. Between those states it teleports the player to
 * the transform given by WhiteHole and launches it along that transform's forward direction. The
 * collider stays off during the sequence; Stop_Active and ReturnObject turn it back on.
 */
using UnityEngine;
using System.Collections;

public class csBlackHole : MonoBehaviour
{
	private bool	suction_active;
	private bool	hole_active;
	
	private float	power = 75;
	
	private Transform this_pos;
	private Transform white_hole_pos;
	
	private EasyFontTextMesh		obj_text;
	
	void Awake()
	{
		this_pos = transform;
		
		obj_text = this_pos.FindChild("Text").GetComponent<EasyFontTextMesh>();
	}
	
	void Name()
	{
		obj_text.Text = csMainGameLocal.black_text;
	}
	
	void OnTriggerEnter(Collider coler)
	{
		if (coler.CompareTag("PLAYER"))
		{
			StartCoroutine("Fire");
		}
	}
	
	void FixedUpdate()
	{
		if (suction_active)
		{
			float dist = Vector3.Distance(this_pos.position, csObjectBank.player_boss_pos.position);
			Vector3 dire = this_pos.position - csObjectBank.player_boss_pos.position;
			
			if (dist > 0.1f)
			{
				// The velocity scales with the offset, so the pull weakens near the centre. At 2
				// units away the speed is 40.
				csObjectBank.player_boss_pos.rigidbody.velocity = dire * 20;
			}
		}
	}
	
	IEnumerator Fire()
	{
		suction_active = true;
		yield return new WaitForSeconds(0.2f);
		
		suction_active = false;
		this_pos.collider.enabled = false;
		
		csAudioController.Effect_Control("hellolapiki_eff_blackhole001");
		csAudioController.Voice_Control("hellolapiki_voc_wormhole001");
		
		csObjectBank.player_boss_pos.BroadcastMessage("Other_Hole", 3);
		
		yield return new WaitForSeconds(1);
		// white_hole_pos must have been set through WhiteHole before a player enters; ReturnObject
		// clears it.
		csObjectBank.player_boss_pos.position = white_hole_pos.position;
		
		csObjectBank.player_boss_pos.BroadcastMessage("Other_Hole", 4);
		
		csAudioController.Voice_Control("hellolapiki_voc_warp001");
		
		yield return new WaitForSeconds(1);
		
		csAudioController.Effect_Control("hellolapiki_eff_whitehole001");
		
		csObjectBank.player_boss_pos.BroadcastMessage("Other_Hole", 1);
		csObjectBank.player_boss_pos.rigidbody.velocity = white_hole_pos.forward.normalized * power;
		
		yield return null;
		
		this_pos.collider.enabled = true;
	}
	
	void WhiteHole(Transform temp)
	{
		white_hole_pos = temp;
	}
	
	void ReturnObject()
	{
		suction_active = false;
		this_pos.collider.enabled = true;
		
		white_hole_pos = null;
		
		csObjectBank.Base_Obj.blackhole.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
	
	void Stop_Active()
	{
		StopCoroutine("Fire");
		
		suction_active = false;
		this_pos.collider.enabled = true;
	}
}
