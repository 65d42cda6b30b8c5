/*
 * Drives the right flipper as a mirror of the left one: its hinge spring targets −30 at rest and
 * 30 while csTouch.right_bar_active is set or Active(true) arrives. Awake hands the flipper to the
 * manager through Get_Bar. OnEnable returns it to rest, requests Bar_Size_Change only while the
 * manager is active, and disables the collider until Collider_Active. ReturnObject moves it to the
 * bank position, enqueues it and deactivates it.
 */
using UnityEngine;

public class csBar_Right : MonoBehaviour
{
	private bool		bar_at_rest = false;
	
	private int			swing_speed = 7000;
	private int 		back_speed = 25;
	
	private Collider 	this_col;
	private Transform	this_pos;
	
	private GameObject	this_obj;
	
	private JointSpring	spring = new JointSpring();
	
	void Awake()
	{
		this_obj = gameObject;
		this_pos = this_obj.transform;
		
		this_col = this_obj.collider;
		
		// The spring struct is kept in a field and reassigned whole to hingeJoint.spring, because
		// editing a copy alone would not move the joint.
		spring.spring = swing_speed;
		spring.damper = back_speed;
		
		csObjectBank.manager_pos.SendMessage("Get_Bar", this_obj);
	}
	
	
	void OnEnable()
	{
		spring.targetPosition = -30;
		hingeJoint.spring = spring;
		
		if (csObjectBank.manager_pos.gameObject.activeSelf)
		{
			csObjectBank.manager_pos.SendMessage("Bar_Size_Change");
		}
		
		this_col.enabled = false; // 2회 이상 충돌 문제 해결
	}
	
	
	void Update()
	{
		// The bar_at_rest flag makes the spring update only on a change of touch state rather than
		// every frame.
		if (bar_at_rest)
		{
			if (csTouch.right_bar_active)
			{
				spring.targetPosition = 30;
				hingeJoint.spring = spring;
				bar_at_rest = false;
			}
		}
		if (!bar_at_rest)
		{
			if (!csTouch.right_bar_active)
			{
				spring.targetPosition = -30;
				hingeJoint.spring = spring;
				bar_at_rest = true;
			}		
		}
	}
	
	void Active(bool temp)
	{
		if (temp)
		{
			spring.targetPosition = 30;
		}
		else if (!temp)
		{
			spring.targetPosition = -30;
		}
		
		hingeJoint.spring = spring;
	}
	
	void Size_Change(float temp_size)
	{
		this_pos.localScale = new Vector3(temp_size, temp_size, temp_size);
	}
	
	void Collider_Active()
	{
		this_col.enabled = true;
	}
	
	void OnCollisionExit(Collision colsn)
	{
		if (colsn.collider.CompareTag("PLAYER"))
		{
			// Casting to ushort drops the fraction. A speed of 55.4 therefore counts as 55 and
			// stays in the middle band.
			ushort impact_speed = (ushort) colsn.relativeVelocity.magnitude;

			if (colsn.contacts.Length > 0)
			{
				ContactPoint contact = colsn.contacts[0];
					
				if(impact_speed > 30 && impact_speed <= 50)
				{
					Instantiate(csBundleDate.Effect[1], 
									contact.point, this_pos.rotation);
					
					csAudioController.Voice_Control("hellolapiki_voc_pang001");
				}
				
				else if(impact_speed > 50 && impact_speed <= 55)
				{
					Instantiate(csBundleDate.Effect[2], 
									contact.point, this_pos.rotation);
					
					csAudioController.Voice_Control("hellolapiki_voc_pang002");
					
					// The score popup is shown only for stages whose goal_type is 1, and only for
					// the two stronger bands.
					if (csMaster.SI[csMaster.stage_num].goal_type == 1)
					{
						csObjectBank.sub_ui_pos.SendMessage("Active_Point_Obj", "-" + csMaster.Score_Get_In_Impact());
					}
				}
				
				else if(impact_speed > 55)
				{
					Instantiate(csBundleDate.Effect[3], 
									contact.point, this_pos.rotation);
					
					csAudioController.Voice_Control("hellolapiki_voc_pang003");
					
					if (csMaster.SI[csMaster.stage_num].goal_type == 1)
					{	
						csObjectBank.sub_ui_pos.SendMessage("Active_Point_Obj", "-" + csMaster.Score_Get_In_Impact());
					}
				}	
			}
		}
	}
	
	void ReturnObject()
	{
		csObjectBank.Bar_Obj.right_bar.Enqueue(this_obj);
		
		this_pos.position = csObjectBank.object_bank.position;
		
		this_obj.SetActive(false);
		this_col.enabled = false;
	}
		
}
