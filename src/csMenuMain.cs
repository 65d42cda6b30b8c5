/*
 * Main menu panel that shows the selected character's model, name and grade, plus the bronze,
 * silver and gold premium badges. Character_Gen rebuilds all of these from csMaster.character_num.
 * Active and ReActive run Character_Gen and then pass the call on to the Stage child by message,
 * as Quit also does. Character_Choice plays a voice clip and a one-second rotation before the
 * model goes back to idle.
 */
using UnityEngine;

public class csMenuMain : MonoBehaviour
{
	private Transform		this_pos;

	private Animation		body_ani;
	private Transform		body_boss_pos;
	private Transform		body_pos;
	private GameObject		body_obj;
	private GameObject		head_obj;
	private GameObject		rear_obj;
	private GameObject		stage_obj;

	private UILabel			name_text;
	private UISprite		grade_image;

	/// <summary>
	/// Slots 1 to 3 are bronze, silver and gold; slot 0 is unused.
	/// </summary>
	private GameObject[]	premium_image	= new GameObject[4];
	private GameObject[]	premium_obj		= new GameObject[4];

	void Awake ()
	{
		this_pos					= transform;

		body_ani					= this_pos.FindChild("Character_Boss/Character_Boss").animation;
		body_boss_pos				= this_pos.FindChild("Character_Boss/Character_Boss").transform;
		body_pos					= this_pos.FindChild("Character_Boss/Character_Boss/Body_Pos").transform;
		
		name_text					= this_pos.FindChild("Name/Text_0").GetComponent<UILabel>();

		grade_image					= this_pos.FindChild("Name/Image_1").GetComponent<UISprite>();
		
		stage_obj					= this_pos.FindChild("Stage_Boss/Stage").gameObject;

		for(ushort i = 1; i <= 3; ++i)
		{
			premium_image[i]		= this_pos.FindChild("Preminum_Get_" + i).gameObject;
			premium_obj[i]			= this_pos.FindChild("Premium_Button_" + i).gameObject;
		}

		body_obj					= null;
		head_obj					= null;
		rear_obj					= null;
	}

	void Active ()
	{
		Character_Gen();
		
		stage_obj.SendMessage("Active");
	}
	
	void ReActive (int temp)
	{
		Character_Gen();

		// The argument is passed on to the stage unchanged.
		stage_obj.SendMessage("ReActive", temp);
	}

	void Character_Gen ()
	{
		if(body_obj != null) { Destroy(body_obj); }
		if(head_obj != null) { Destroy(head_obj); }
		if(rear_obj != null) { Destroy(rear_obj); }

		// Any rotation left on the boss transform is cleared before idle starts again.
		body_boss_pos.localEulerAngles	= Vector3.zero;
		body_ani.CrossFade("Character_Idle");
		
		body_obj						= Instantiate(csBundleDate.CB_Body[csMaster.character_num],	body_pos.position, body_pos.rotation) as GameObject;
		body_obj.transform.parent		= body_pos;
		body_obj.transform.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
		body_obj.transform.localPosition= new Vector3(0.0f, 0.0f, 0.0f);

		head_obj						= Instantiate(csBundleDate.CB_Head[csMaster.character_num], body_pos.position, body_pos.rotation) as GameObject;
		head_obj.transform.parent		= body_pos;
		head_obj.transform.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
		head_obj.transform.localPosition= new Vector3(0.0f, 0.5f, 0.0f);
		
		rear_obj						= Instantiate(csBundleDate.CB_Rear[csMaster.character_num],	body_pos.position, body_pos.rotation) as GameObject;
		rear_obj.transform.parent		= body_pos;
		rear_obj.transform.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
		rear_obj.transform.localPosition= new Vector3(0.0f, 0.0f, -0.5f);

		name_text.text					= csMaster.CI[csMaster.character_num].name;
		
		grade_image.spriteName			= "icon_class_" + csMaster.CI[csMaster.character_num].grade;

		// First every badge is hidden and every buy button shown; then each owned tier swaps its
		// button for its badge.
		for(ushort i = 1; i <= 3; ++i)
		{
			premium_image[i].SetActive(false);
			premium_obj[i].SetActive(true);
		}

		if(csMaster.PI.premium_bronze == 1) { premium_image[1].SetActive(true); premium_obj[1].SetActive(false); }
		if(csMaster.PI.premium_silver == 1) { premium_image[2].SetActive(true); premium_obj[2].SetActive(false); }
		if(csMaster.PI.premium_gold == 1)	{ premium_image[3].SetActive(true); premium_obj[3].SetActive(false); }
	}

	void Character_Choice ()
	{
		// Restarting by name means repeated clicks restart the one-second rotation instead of
		// stacking coroutines.
		StopCoroutine("Character_Choice_Co");
		StartCoroutine("Character_Choice_Co");
	}

	System.Collections.IEnumerator Character_Choice_Co ()
	{
		// The clip name uses the player's character number padded to three digits, for example 12
		// becomes "012".
		csAudioController.CVoice_Control("hellolapiki_voc_ch" + csMaster.PI.character_num.ToString("000") + "_eatlevel001");

		body_ani.CrossFade("Character_Rot");
	
		yield return new WaitForSeconds(1.0f);

		// After one second the model goes back to the idle animation.
		body_ani.CrossFade("Character_Idle");
	}

	void Quit ()
	{
		stage_obj.SendMessage("Quit");
	}
}
