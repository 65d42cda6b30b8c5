/*
 * Shows a page of three character cards from the csMaster.CI catalog and lets the player page
 * through them and select one. Awake caches each card's UI under Character_1 to Character_3.
 * this_pos_num is a page offset from 0 to 4, so the cards show characters offset+1 to offset+3,
 * that is 1 to 7 overall. Active rebuilds every card: it destroys the old body, head and rear
 * models, creates new ones from the csBundleDate prefabs, and fills in stats, cost, grade and lock
 * or buy state. Next and Before move the offset and rebuild. Character_Choice changes the
 * selection through csMaster and then rebuilds.
 */
using UnityEngine;

public class csMenuCharacter : MonoBehaviour
{
	/// <summary>
	/// Page offset, 0 to 4; card i shows character this_pos_num + i.
	/// </summary>
	private ushort				this_pos_num;

	private Transform			this_pos;

	private GameObject			next_obj;
	private GameObject			before_obj;

	/// <summary>
	/// The arrays have four slots but only 1 to 3 are used, so each index matches its Character_N
	/// child name.
	/// </summary>
	private Animation[]			body_ani		= new Animation[4];
	private Transform[]			body_pos		= new Transform[4];
	private GameObject[]		body_obj		= new GameObject[4];
	private GameObject[]		head_obj		= new GameObject[4];
	private GameObject[]		rear_obj		= new GameObject[4];

	private UILabel[]			name_text		= new UILabel[4];
	private UILabel[]			life_text		= new UILabel[4];
	private UILabel[]			size_text		= new UILabel[4];
	private UILabel[]			skill_text		= new UILabel[4];

	private UISprite[]			back_image		= new UISprite[4];
	private UISprite[]			choice_check	= new UISprite[4];
	private UISprite[]			grade_image		= new UISprite[4];

	private csOnClick[]			choice_character= new csOnClick[4];
	private GameObject[]		get_character_obj= new GameObject[4];
	private csOnClick[]			get_character	= new csOnClick[4];
	private UILabel[]			get_character_cost= new UILabel[4];
	private GameObject[]		lock_obj		= new GameObject[4];
	private GameObject[]		image_5_obj		= new GameObject[4];

	void Awake ()
	{
		this_pos		= transform;

		next_obj		= this_pos.FindChild("Next_Button").gameObject;
		before_obj		= this_pos.FindChild("Before_Button").gameObject;

		for(ushort i = 1; i <= 3; ++i)
		{
			body_ani[i]						= this_pos.FindChild("Character_" + i + "/Character_Boss").animation;
			body_pos[i]						= this_pos.FindChild("Character_" + i + "/Character_Boss/Body_Pos").transform;

			name_text[i]					= this_pos.FindChild("Character_" + i + "/Text_0").GetComponent<UILabel>();
			life_text[i]					= this_pos.FindChild("Character_" + i + "/Text_1").GetComponent<UILabel>();
			size_text[i]					= this_pos.FindChild("Character_" + i + "/Text_2").GetComponent<UILabel>();
			skill_text[i]					= this_pos.FindChild("Character_" + i + "/Text_3").GetComponent<UILabel>();

			back_image[i]					= this_pos.FindChild("Character_" + i + "/Image_0").GetComponent<UISprite>();
			choice_check[i]					= this_pos.FindChild("Character_" + i + "/Image_3").GetComponent<UISprite>();
			grade_image[i]					= this_pos.FindChild("Character_" + i + "/Image_10").GetComponent<UISprite>();

			choice_character[i]				= this_pos.FindChild("Character_" + i).GetComponent<csOnClick>();
			get_character_obj[i]			= this_pos.FindChild("Character_" + i + "/Get_Button").gameObject;
			get_character[i]				= this_pos.FindChild("Character_" + i + "/Get_Button").GetComponent<csOnClick>();
			get_character_cost[i]			= this_pos.FindChild("Character_" + i + "/Get_Button/Text_0").GetComponent<UILabel>();
			lock_obj[i]						= this_pos.FindChild("Character_" + i + "/Lock_Button").gameObject;
			image_5_obj[i]					= this_pos.FindChild("Character_" + i + "/Image_5").gameObject;

			body_obj[i]						= null;
			head_obj[i]						= null;
			rear_obj[i]						= null;
		}

		this_pos_num						= 0;
	}

	void Active ()
	{
		// Arrow visibility follows the offset range: Before is hidden at 0 and Next is hidden at
		// 4.
		if(this_pos_num == 0)
		{
			next_obj.SetActive(true);
			before_obj.SetActive(false);
		}
		else if(this_pos_num == 4)
		{
			next_obj.SetActive(false);
			before_obj.SetActive(true);
		}
		else
		{
			next_obj.SetActive(true);
			before_obj.SetActive(true);
		}

		for(ushort i = 1; i <= 3; ++i)
		{
			body_ani[i].CrossFade("Character_Idle");

			// The previous models are destroyed first so paging does not stack copies under
			// Body_Pos.
			if(body_obj[i] != null) { Destroy(body_obj[i]); }
			if(head_obj[i] != null) { Destroy(head_obj[i]); }
			if(rear_obj[i] != null) { Destroy(rear_obj[i]); }

			// Example: offset 2 on card 3 gives character 5.
			ushort char_num					= (ushort)(this_pos_num + i);

			body_obj[i]						= Instantiate(csBundleDate.CB_Body[char_num],		body_pos[i].position, body_pos[i].rotation) as GameObject;
			body_obj[i].transform.parent	= body_pos[i];
			body_obj[i].transform.localScale= new Vector3(1.0f, 1.0f, 1.0f);
			// After parenting, local scale and position are reset so each part sits on Body_Pos.
			// The head is raised by 0.5, and the rear is moved back by 0.5 on z.
			body_obj[i].transform.localPosition	= new Vector3(0.0f, 0.0f, 0.0f);

			head_obj[i]						= Instantiate(csBundleDate.CB_Head[char_num],		body_pos[i].position, body_pos[i].rotation) as GameObject;
			head_obj[i].transform.parent	= body_pos[i];
			head_obj[i].transform.localScale= new Vector3(1.0f, 1.0f, 1.0f);
			head_obj[i].transform.localPosition	= new Vector3(0.0f, 0.5f, 0.0f);

			rear_obj[i]						= Instantiate(csBundleDate.CB_Rear[char_num],		body_pos[i].position, body_pos[i].rotation) as GameObject;
			rear_obj[i].transform.parent	= body_pos[i];
			rear_obj[i].transform.localScale= new Vector3(1.0f, 1.0f, 1.0f);
			rear_obj[i].transform.localPosition	= new Vector3(0.0f, 0.0f, -0.5f);

			name_text[i].text				= csMaster.CI[char_num].name;
			life_text[i].text				= csMaster.CI[char_num].life.ToString();
			size_text[i].text				= csMaster.CI[char_num].max_size.ToString();
			// The skill text takes the format string for the skill type from CST and inserts
			// skill_eff into it.
			skill_text[i].text				= string.Format(csMaster.CST[csMaster.CI[char_num].skill_type], csMaster.CI[char_num].skill_eff);

			get_character_cost[i].text		= csMaster.CI[char_num].buy_cost.ToString();

			// Both click handlers carry the character number, so a click reports which character
			// the card shows.
			choice_character[i].num			= char_num;
			get_character[i].num			= char_num;
			
			grade_image[i].spriteName		= "icon_class_" + csMaster.CI[char_num].grade;

			// With gold premium every character is usable, so lock and buy are hidden; image_5
			// still marks numbers above 4.
			if(csMaster.PI.premium_gold == 1)
			{
				if(char_num <= 4)
				{
					image_5_obj[i].SetActive(false);
				}
				else
				{
					image_5_obj[i].SetActive(true);
				}
				
				lock_obj[i].SetActive(false);
				get_character_obj[i].SetActive(false);
			}
			else
			{
				// Without gold, characters 1 to 4 show a buy button until buy_ok is 1, and
				// characters 5 and up are locked.
				if(char_num <= 4)
				{
					lock_obj[i].SetActive(false);

					if(csMaster.CI[char_num].buy_ok == 1)
					{
						get_character_obj[i].SetActive(false);
					}
					else
					{
						get_character_obj[i].SetActive(true);
					}

					get_character_obj[i].transform.localPosition	= new Vector3(0.0f, -92.0f, -10.0f);

					image_5_obj[i].SetActive(false);
				}
				else
				{
					get_character_obj[i].SetActive(false);
					lock_obj[i].SetActive(true);

					image_5_obj[i].SetActive(true);
				}
			}

			// The check mark appears only on the card whose number equals the player's current
			// character.
			if(char_num == csMaster.PI.character_num)
			{
				choice_check[i].enabled		= true;
			}
			else
			{
				choice_check[i].enabled		= false;
			}
		}
	}

	void Next ()
	{
		// The upper bound of 4 matches the arrow logic in Active, so the last card shows character
		// 7.
		if(this_pos_num < 4)
		{
			this_pos_num++;

			Active();
		}
	}

	void Before ()
	{
		if(this_pos_num > 0)
		{
			this_pos_num--;

			Active();
		}
	}

	/// <summary>
	/// With gold premium any character can be chosen; otherwise only one with buy_ok 1. The voice
	/// clip name uses the zero-padded three-digit number, for example 5 becomes "005". Active runs
	/// either way, so a refused click still refreshes the cards.
	/// </summary>
	void Character_Choice (int temp)
	{
		if(csMaster.PI.premium_gold == 1)
		{
			csMaster.character_num						= (ushort)temp;
			csMaster.Character_Change();
			csAudioController.CVoice_Control("hellolapiki_voc_ch" + csMaster.character_num.ToString("000") + "_eatlevel001");
		}
		else
		{
			if(csMaster.CI[(ushort)temp].buy_ok == 1)
			{
				csMaster.character_num						= (ushort)temp;
				csMaster.Character_Change();
				csAudioController.CVoice_Control("hellolapiki_voc_ch" + csMaster.character_num.ToString("000") + "_eatlevel001");
			}
		}

		Active();
	}
}
