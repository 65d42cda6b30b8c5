/*
 * A target that loops Idle until the player bounces off it. On collision exit while active, it
 * checks which half-turn it faces and which side of it the player is on, by the z sign of the
 * player's offset. A hit from one side runs Active, which disables it for about 10 s while Active
 * plays. A hit from the other side only plays Back. ReturnObject stops Active, restores the flags
 * and the collider, and re-pools the target.
 */
using UnityEngine;
using System.Collections;

public class csTarget : MonoBehaviour {
	
	private bool animation_idle;
	private bool target_active;
	private bool target_direction;
	
	private Animation target_ani;
	
	private Transform this_pos;
	
	void Awake()
	{
		this_pos = transform;
		target_ani = this_pos.GetChild(0).animation;
		animation_idle = true;
		target_active = true;
	}
	
	void Update()
	{
		if(animation_idle)
		{
			// Called every frame while idle; it is cleared on the first valid hit and turned back
			// on only by ReturnObject.
			target_ani.Play("Idle");
		}
	}
	
	void OnCollisionExit(Collision colsn)
	{
		if(colsn.collider.CompareTag("PLAYER") && target_active)
		{
			
			csAudioController.Effect_Control("hellolapiki_eff_targethit001");
			
			animation_idle = false;
			
			float rotate_y = this_pos.eulerAngles.y;
			// Facings from 270 to 360 and from 0 to 90 count as true; 90 to 270 count as false.
			if( rotate_y >= 270 || rotate_y < 90)
			{
				target_direction = true;
			}
			else if( rotate_y >= 90 && rotate_y < 270)
			{
				target_direction = false;
			}
			
			float hit_distance = Vector3.Distance(colsn.collider.transform.position, this_pos.position);
			Vector3 hit_dir = colsn.collider.transform.position - this_pos.position;
			// Asin of z over distance, times 180/π, gives -90 to 90 degrees with the sign of the z
			// offset: an offset of (0, 0, -3) gives -90.
			float hit_angle = Mathf.Asin(hit_dir.z / hit_distance) * 57.29578f;
			
			if(target_direction)
			{
				// Facing true: a player on the negative-z side activates the target, and the
				// positive side plays Back. Facing false reverses this.
				if(hit_angle <= 0)
				{
					StartCoroutine("Active");
				}
				else if(hit_angle > 0)
				{
					target_ani.Play("Back");
				}
			}
			else if(!target_direction)
			{
				if(hit_angle >= 0)
				{
					StartCoroutine("Active");
				}
				else if(hit_angle < 0)
				{
					target_ani.Play("Back");
				}
			}
			
		}
	}
	
	IEnumerator Active()
	{
		animation_idle = false;
		
		// Waits one frame before disabling the collider and the target.
		yield return null;
		
		target_active = false;
		collider.enabled = false;
		
		target_ani.Play("Active");
		
		// 9.8 s plus the 0.2 s below gives 10 s before the target can be hit again.
		yield return new WaitForSeconds(9.8f);
		
		target_ani.Play("Up");
		
		yield return new WaitForSeconds(0.2f);
		
		target_active = true;
		collider.enabled = true;
	}
	
	void ReturnObject()
	{
		StopCoroutine("Active");
		animation_idle = true;
		target_active = true;
		collider.enabled = true;
		csObjectBank.Base_Obj.target.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
}
