/*
 * A one-shot button that reveals an object supplied through Hide_Object. It starts armed. The
 * first player entry plays a sound and an effect, runs Down at 5x speed and sets material 3. It
 * then activates the hidden object and spawns an effect at its position. The button stays pressed
 * until ReturnObject restores material 2, re-arms it and re-pools it into button_hide.
 */
using UnityEngine;

public class csSwitchZone_3 : MonoBehaviour {
	
	private bool active_true;
	private bool animation_idle;
	
	private Renderer button_ren;
	
	private Animation button_ani;
	
	private GameObject hide_object;
	
	private Transform this_pos;
	
	void Awake()
	{
		this_pos = transform;
		
		button_ani = this_pos.GetChild(0).animation;
		button_ren = this_pos.GetChild(0).transform.FindChild("m_mob_button").renderer;
		active_true = true;
		animation_idle = true;
		
		hide_object = null;
	}
	
	void Update()
	{
		if(animation_idle)
		{
			animation_idle = false;
			button_ani.Play("Up");
		}
	}
	
	void OnTriggerEnter(Collider coler)
	{
		if(coler.CompareTag("PLAYER") && active_true)
		{
			active_true = false;
			
			csAudioController.Effect_Control("hellolapiki_eff_acceleration002");
			
			Instantiate(csBundleDate.Effect[5], this_pos.position, this_pos.rotation);
			button_ani.Play("Down");
			button_ani["Down"].speed = 5;
			button_ren.material = csObjectBank.button_mat[3];
			
			// Precondition: Hide_Object must have supplied an object before the first press.
			hide_object.SetActive(true);
			
			if(hide_object.name == "Accelerator")	// Color Accelerator Object Case Only
			{
				// Sent after activation, so the revealed object gets the message while active.
				hide_object.SendMessage("Hide_Acc_Color");
			}
			
			Instantiate(csBundleDate.Effect[12], hide_object.transform.position, hide_object.transform.rotation);
			
		}
	}
	
	void Hide_Object(GameObject temp)
	{
		hide_object = temp;
	}
	
	void ReturnObject()
	{
		
		// Material 2 is the armed look for this button, unlike the material 0 used by the timed
		// switches.
		button_ren.material = csObjectBank.button_mat[2];
		active_true = true;
		animation_idle = true;
		
		hide_object = null;
		
		
		csObjectBank.Base_Obj.button_hide.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
}
