/*
 * A pooled button pressed by the player. A press plays a sound and an effect, runs the Down
 * animation at 5x speed and swaps to the pressed material. It holds for 5 s, then re-arms and lets
 * Update replay Up. ReturnObject stops any running press, restores the idle material and re-pools
 * the button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class csSwitchZone_1 : MonoBehaviour {

	private bool active_true;
	private bool animation_idle;
	
	private Renderer button_ren;
	
	private Animation button_ani;

	private Transform this_pos;
	
	void Awake()
	{
		this_pos = transform;
		
		button_ren = this_pos.GetChild(0).transform.FindChild("m_mob_button").renderer;
		button_ani = this_pos.GetChild(0).animation;
		
		active_true = false;
		animation_idle = true;
	}
	
	void Update()
	{
		if(animation_idle)
		{
			// Cleared first so that Up plays once per reset, not every frame.
			animation_idle = false;
			button_ani.Play("Up");
		}
	}
	
	void OnTriggerEnter(Collider coler)
	{
		if(coler.CompareTag("PLAYER") && !active_true)
		{
			StartCoroutine("Switch_Obj");
		}
	}
	
	IEnumerator Switch_Obj()
	{
		
		active_true = true;		// Double Click Prevent
		
		csAudioController.Effect_Control("hellolapiki_eff_acceleration002");
		Instantiate(csBundleDate.Effect[5], this_pos.position, this_pos.rotation);
		button_ani.Play("Down");
		// The speed is set after Play, so the press animation runs at five times normal speed.
		button_ani["Down"].speed = 5;
		button_ren.material = csObjectBank.button_mat[1];
		
		yield return new WaitForSeconds(5.0f);
		
		// Entries during the 5 s wait are ignored; re-arming and the material reset happen only
		// here.
		active_true = false;
		animation_idle = true;
		button_ren.material = csObjectBank.button_mat[0];
	}
	
	void ReturnObject()
	{
		StopCoroutine("Switch_Obj");
		animation_idle = true;
		active_true = false;
		button_ren.material = csObjectBank.button_mat[0];
		csObjectBank.Base_Obj.button_single.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
	
}
