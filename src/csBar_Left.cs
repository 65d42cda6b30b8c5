/*
 * Drives the left flipper through a hinge joint spring whose target angle is 30 at rest and −30
 * while csTouch.left_bar_active is set or Active(true) arrives. Awake registers the flipper with
 * the manager through Get_Bar. OnEnable resets it to rest, asks for a bar resize and keeps the
 * collider off until Collider_Active. OnCollisionExit grades PLAYER hits by speed into effects and
 * voices.
 */
using UnityEngine;

public class csBar_Left : MonoBehaviour
{
	private bool	bar_at_rest = false;
	
	private int		swing_speed = 7000;
	private int 	back_speed = 25;
	
	private Collider 	this_col;
	private Transform	this_pos;
	
	private GameObject	this_obj;
	
	private JointSpring	spring = new JointSpring();
	
	void Awake()
	{
		this_obj = gameObject;
		this_pos = this_obj.transform;
		
		this_col = this_obj.collider;
		
		// JointSpring is a struct, so every change to spring has to be assigned back to
		// hingeJoint.spring before it takes effect.
		spring.spring = swing_speed;
		spring.damper = back_speed;
		
		csObjectBank.manager_pos.SendMessage("Get_Bar", this_obj);
	}
	
	
	void OnEnable()
	{
		spring.targetPosition = 30;
		hingeJoint.spring = spring;

		if (csObjectBank.manager_pos.gameObject.activeSelf)
		{
			csObjectBank.manager_pos.SendMessage("Bar_Size_Change");
		}
		
		this_col.enabled = false;
	}	
	
	void Update()
	{
		// bar_at_rest records that the flipper is at rest, so the spring is reassigned only when
		// the touch state flips.
		if (bar_at_rest)
		{
			if (csTouch.left_bar_active)
			{
				spring.targetPosition = -30;
				hingeJoint.spring = spring;
				bar_at_rest = false;
			}
		}
		// This is not an else, so both blocks can run in the same frame. The first still acts only
		// when the touch has actually ended.
		if (!bar_at_rest)
		{
			if (!csTouch.left_bar_active)
			{
				spring.targetPosition = 30;
				hingeJoint.spring = spring;
				bar_at_rest = true;
			}		
		}
	}
	
	void Active(bool temp)
	{
		if (temp)
		{
			spring.targetPosition = -30;
		}
		else if (!temp)
		{
			spring.targetPosition = 30;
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
			// The cast truncates, so a speed of 50.9 counts as 50 and falls in the lowest band.
			// Speeds of 30 or less produce nothing.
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
					
					// Only when the current stage's goal_type is 1 do the two stronger bands send
					// a point popup: "-" followed by Score_Get_In_Impact's value.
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
		csObjectBank.Bar_Obj.left_bar.Enqueue(this_obj);
		this_pos.position = csObjectBank.object_bank.position;
		
		this_obj.SetActive(false);
		this_col.enabled = false;
	}
	
}
