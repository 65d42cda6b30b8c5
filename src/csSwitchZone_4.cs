/*
 * A one-shot button like csSwitchZone_3, but it reveals two objects supplied together in one
 * Hide_Object message. It starts armed. The first player entry plays a sound and an effect, runs
 * Down at 5x speed, sets material 3, activates both objects and spawns an effect at each of them.
 * ReturnObject restores material 2, re-arms the button, clears both references and re-pools it
 * into hide_teleport.
 */
using UnityEngine;

public class csSwitchZone_4 : MonoBehaviour {
	
	private bool active_true;
	private bool animation_idle;
	
	private Renderer button_ren;
	
	private Animation button_ani;
	
	private GameObject hide_object_0;
	private GameObject hide_object_1;
	
	private Transform this_pos;
	
	void Awake()
	{
		this_pos = transform;
		
		button_ani = this_pos.GetChild(0).animation;
		button_ren = this_pos.GetChild(0).transform.FindChild("m_mob_button").renderer;
		active_true = true;
		animation_idle = true;
		
		hide_object_0 = null;
		hide_object_1 = null;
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
			
			// Both references must be set before a press.
			hide_object_0.SetActive(true);
			hide_object_1.SetActive(true);
			
			Instantiate(csBundleDate.Effect[12], hide_object_0.transform.position, hide_object_0.transform.rotation);
			Instantiate(csBundleDate.Effect[12], hide_object_1.transform.position, hide_object_1.transform.rotation);
		}
	}
	
	/// <summary>
	/// The array must hold the two objects in slots 0 and 1; an element that is not a GameObject
	/// becomes null through as.
	/// </summary>
	void Hide_Object(object[] args)
	{
		hide_object_0 = args[0] as GameObject;
		hide_object_1 = args[1] as GameObject;
	}
	
	void ReturnObject()
	{
		
		button_ren.material = csObjectBank.button_mat[2];
		active_true = true;
		animation_idle = true;
		
		hide_object_0 = null;
		hide_object_1 = null;
		
		
		csObjectBank.Base_Obj.hide_teleport.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
}
