using UnityEngine;
using System.Collections;

/// <summary>
/// Sets up three child buttons, hands them itself as manager, and counts how many are lit for the
/// score bonus.
/// </summary>
public class csSwitchZone_2_Boss : MonoBehaviour {
	
	private int active_num;
	
	private GameObject[] switch_zone = new GameObject[3];
	
	private Transform this_pos;
	
	
	void Awake()
	{
		active_num = 0;
		this_pos = transform;
	}
	
	void Active_Object()
	{
		StartCoroutine("Starting");
	}
	
	IEnumerator Starting()
	{
		for(int i=0; i<3; i++)
		{
			switch_zone[i] = this_pos.GetChild(i).gameObject;	// Call Switch Obj
		}
		
		for(int i=0; i<3; i++)
		{
			// Slots are cleared here because the children change during their activation and are
			// looked up again after one frame.
			switch_zone[i].SendMessage("Active_Object");
			switch_zone[i] = null;
		}
		
		// Waits one frame so the children finish activating before they are looked up again.
		yield return null;

		for(int i=0; i<3; i++)
		{
			switch_zone[i] = this_pos.GetChild(i).gameObject;	// Setting Manager
		}
		
		for(int i=0; i<3; i++)
		{
			switch_zone[i].SendMessage("Boss", this.gameObject);
			// Moves each button up to the parent, so later GetChild calls on this object no longer
			// return them.
			switch_zone[i].transform.parent = transform.parent.transform;
		}
		
	}
	
	void Active_Manager(GameObject temp_obj)	// Manager Exception Call
	{
		for(int i=0; i<3; i++)	// All Time Rezero
		{
			if(switch_zone[i] != null)
			{
				switch_zone[i].SendMessage("Reset_Timer");
			}
		}
		
		// The count is the next free slot; this relies on buttons going out in the order they lit
		// up, since Off_Manager leaves gaps that later presses can overwrite.
		switch_zone[active_num] = temp_obj;
		active_num ++;
		
		// The count of lit buttons, 1 to 3, is sent as the bonus level.
		if(active_num == 1)
		{
			csAudioController.Effect_Control("hellolapiki_eff_acceleration002");	// Bonus Score Effect x1
			csAudioController.Voice_Control("hellolapiki_voc_scorebonus001");		// Bonus Score Voice x1
			csObjectBank.sub_ui_pos.SendMessage("Bonus_Score", active_num);			// Sub UI Bonus Score Text x1
		}
		else if(active_num == 2)
		{
			csAudioController.Effect_Control("hellolapiki_eff_acceleration002");	// Bonus Score Effect x2
			csAudioController.Voice_Control("hellolapiki_voc_scorebonus002");		// Bonus Score Voice x2
			csObjectBank.sub_ui_pos.SendMessage("Bonus_Score", active_num);			// Sub UI Bonus Score Text x2
		}
		else if(active_num == 3)
		{
			csAudioController.Effect_Control("hellolapiki_eff_acceleration002");	// Bonus Score Effect x3
			csAudioController.Voice_Control("hellolapiki_voc_scorebonus003");		// Bonus Score Voice x3
			csObjectBank.sub_ui_pos.SendMessage("Bonus_Score", active_num);			// Sub UI Bonus Score Text x3
		}
	}
	
	void Off_Manager(GameObject button_obj)	// When Exit Zone
	{
		for(int i=0; i<3; i++)
		{
			if(switch_zone[i] == button_obj)
			{
				switch_zone[i] = null;
				active_num--;
				break;
			}
		}
	}
	
	void ReturnObject()	// Boss Destroy
	{
		DestroyImmediate(this.gameObject);
	}
	
}
