/*
 * One button of a group coordinated by the object that Boss() stores. A press marks the button
 * active and sends Active_Manager with itself to the boss; the boss then sends Reset_Timer to
 * every button it holds. Update counts time while the button is active. After 7 s it releases the
 * button and sends Off_Manager so the boss drops it.
 */
using UnityEngine;

public class csSwitchZone_2 : MonoBehaviour {
	
	private bool active_true;
	private bool animation_idle;
	
	private float timer;
	
	private GameObject boss;
	private Renderer button_ren;
	private Animation button_ani;
	
	private Transform this_pos;
	
	void Awake()
	{
		this_pos = transform;
		
		button_ren = this_pos.GetChild(0).transform.FindChild("m_mob_button").renderer;
		button_ani = this_pos.GetChild(0).animation;
		
		timer = 0;
		active_true = false;
		animation_idle = true;
	}
	
	void Update()
	{
		if(active_true)
		{
			timer += csObjectBank.time_delta_time;
			// Every Reset_Timer restarts this count, so a pressed button stays down until 7 s pass
			// with no further press in the group.
			if(timer > 7.0f)
			{
				active_true = false;
				animation_idle = true;
				button_ren.material = csObjectBank.button_mat[0];
				boss.SendMessage("Off_Manager", this.gameObject);
				timer = 0;
			}
		}
		
		if(animation_idle)
		{
			animation_idle = false;
			button_ani.Play("Up");
		}
	}
	
	void OnTriggerEnter(Collider coler)
	{
		if(coler.CompareTag("PLAYER") && !active_true)
		{
			active_true = true;
			
			csAudioController.Effect_Control("hellolapiki_eff_acceleration002");
			Instantiate(csBundleDate.Effect[5], this_pos.position, this_pos.rotation);
			button_ani.Play("Down");
			button_ani["Down"].speed = 5;
			button_ren.material = csObjectBank.button_mat[1];
			
			
			// Boss must have been called before any press; ReturnObject sets boss to null.
			boss.SendMessage("Active_Manager", this.gameObject);
		}
	}
	
	void Reset_Timer()
	{
		timer = 0;
	}
	
	void Boss(GameObject temp)
	{
		boss = temp;
	}
	
	void ReturnObject()
	{
		animation_idle = true;
		active_true = false;
		button_ren.material = csObjectBank.button_mat[0];
		timer = 0;
		boss = null;
		// Plays Up at once so the pooled copy is raised even before Update runs again.
		button_ani.Play("Up");
		
		csObjectBank.Base_Obj.button_set.Enqueue(this_pos.gameObject);
		this_pos.gameObject.SetActive(false);
	}
}
