/*
 * A breakable block that resets the ball's speed to accel_speed on each PLAYER hit and loses hit
 * points. It shows its remaining hp through one of five materials. Active sets the starting hp.
 * Each hit subtracts csMaster.level, or 1 when level is 0 or less. While hp remains the block
 * flashes block_mat[5] for 0.05 s. At 0 or below it spawns an effect, may send Stage_Over, and
 * returns to its pool.
 */
using UnityEngine;
using System.Collections;

public class csBlock : MonoBehaviour
{
	private short		block_hp;
	
	private int			accel_speed = 60;
	
	private Renderer 	this_ren;
	private GameObject	this_obj;
	
	void Awake()
	{
		this_obj = gameObject;
		this_ren = this_obj.transform.FindChild("Block").renderer;
	}
	
	void Active(int temp)
	{
		block_hp = (short) temp;
		Color_Change();
	}
	
	IEnumerator Color_Change_Co()
	{
		this_ren.material = csObjectBank.block_mat[5];
		
		yield return new WaitForSeconds(0.05f);
		
		Color_Change();
	}
	
	/// <summary>
	/// Materials change every two hp. For example, hp 3–4 uses block_mat[1], 9 or more uses
	/// block_mat[4], and 2 or less, negatives included, uses block_mat[0].
	/// </summary>
	void Color_Change()
	{
		if (block_hp <= 2)
		{
			this_ren.material = csObjectBank.block_mat[0];
		}
		
		else if (block_hp > 2 && block_hp <= 4)
		{
			this_ren.material = csObjectBank.block_mat[1];
		}
		
		else if (block_hp > 4 && block_hp <= 6)
		{
			this_ren.material = csObjectBank.block_mat[2];
		}
		
		else if (block_hp > 6 && block_hp <= 8)
		{
			this_ren.material = csObjectBank.block_mat[3];
		}
		
		else if (block_hp > 8)
		{
			this_ren.material = csObjectBank.block_mat[4];
		}
	}
	
	void OnCollisionEnter(Collision colsn)
	{
		if (colsn.collider.tag == "PLAYER")
		{
			Color_Change();
			
			Vector3 temp = colsn.rigidbody.velocity.normalized;
			colsn.rigidbody.velocity = temp * accel_speed;
		
			if (csMaster.level > 0)
			{
				block_hp -= (short) csMaster.level;
			}

			if (csMaster.level <= 0)
			{
				block_hp--;
			}

			if (block_hp > 0)
			{	
				StopCoroutine("Color_Change_Co");
				StartCoroutine("Color_Change_Co");
				
				csAudioController.Effect_Control("hellolapiki_eff_objecthit002");	
			}
			
			else
			{
				if (csMaster.stage_active && csMaster.Stage_Manager(4, 4))
				{
					csObjectBank.sub_ui_pos.SendMessage("Stage_Over");
				}
				
				Instantiate(csBundleDate.Effect[4], 
						this_obj.transform.position, this_obj.transform.rotation);
			
				csAudioController.Effect_Control("hellolapiki_eff_boxopen001");
			
				ReturnObject();
			}
		}
	}
	
	void ReturnObject()
	{
		csObjectBank.Base_Obj.block.Enqueue(this_obj);
		this_obj.SetActive(false);
	}
	
}
