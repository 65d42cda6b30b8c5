/*
 * Builds the stage-select screen for four worlds of fifteen stages each, stage numbers 1 to 60 in
 * csMaster.SI. Active picks the world to show. Stage_Boss_Choice paints that world's stage
 * buttons, locks, pearls and world tabs from csMaster data. ReActive repaints the last shown
 * world. Stage_Choice opens the stage info child or asks the root for a stage purchase, and Quit
 * and Close_Info close that child or forward a quit request.
 */
using UnityEngine;

public class csMenuStage : MonoBehaviour {

	// 트렌스폼 할당
	private Transform this_pos;
	private UILabel stage_pearl_count;
	private Color clear_pearl, no_clear_pearl;
	private int this_stage_num;

	// 게임오브젝트 할당
	private GameObject stage_info_obj;

	/// <summary>
	/// All of these arrays are used from index 1: world tabs 1 to 4, stage slots 1 to 15, and
	/// pearls 1 to 3.
	/// </summary>
	private csOnClick[] choice_button = new csOnClick[5];
	private UISprite[] choice_lock = new UISprite[5], choice_stage = new UISprite[5];
	private UISprite[,] choice_stage_pearl = new UISprite[5,4];

	private csOnClick[] stage_button = new csOnClick[16];
	private UISprite[,] pearl_image = new UISprite[16,4];
	private UISprite [] lock_image = new UISprite[16];
	private UILabel[] stage_num = new UILabel[16];
	private Collider[] stage_button_col = new Collider[16];



	void Awake () {

		this_pos = transform;

		stage_info_obj = this_pos.FindChild("Stage_Info").gameObject;
		
		stage_info_obj.SetActive(false);

		clear_pearl = Color.white;
		no_clear_pearl = Color.gray;

		stage_pearl_count = this_pos.FindChild("Text_0").GetComponent<UILabel>();

		for (ushort i=1; i<=4; i++)
		{
			choice_button[i] = this_pos.FindChild("Stage_Button_"+i).GetComponent<csOnClick>();
			choice_lock[i] = this_pos.FindChild("Stage_Button_"+i+"/Image_4").GetComponent<UISprite>();
			choice_stage[i] = this_pos.FindChild("Stage_Button_"+i+"/Image_0").GetComponent<UISprite>();
			for (ushort j=1; j<=3; j++)
			{
				choice_stage_pearl[i,j] = this_pos.FindChild("Stage_Button_"+i+"/Image_"+j).GetComponent<UISprite>();
			}
		}
		for (ushort i=1; i<=15; i++)
		{
			stage_button[i] = this_pos.FindChild("Stage_"+i).GetComponent<csOnClick>();
			stage_button_col[i] = this_pos.FindChild("Stage_"+i).collider;
			for (ushort j=1; j<=3; j++)
			{
				pearl_image[i,j] = this_pos.FindChild("Stage_"+i+"/Pearl_Image_"+j).GetComponent<UISprite>();
			}
			lock_image[i] = this_pos.FindChild("Stage_"+i+"/Lock_Image").GetComponent<UISprite>();
			stage_num[i] = this_pos.FindChild("Stage_"+i+"/Text_0").GetComponent<UILabel>();
		}
	}

	void Active () {

		ushort mode_num = 0;
		if (csMaster.new_open)
		{
			ushort open_num = 0;
			// Finds the highest cleared stage.
			for (ushort i=60; i>=1; i--)
			{
				if (csMaster.SI[i].clear_ok == 1)
				{
					open_num = i;
					break;
				}
			}
			if (open_num < 60)
			{
				// For example, cleared stage 15 gives 15/15+1 = 2, the world holding the next
				// stage; with nothing cleared, open_num is 0 and world 1 is shown.
				mode_num = (ushort)((open_num / 15) + 1);
			}
			else if (open_num == 60)
			{
				mode_num = 4;
			}
		}
		else
		{
			if (csMaster.stage_num < 60)
			{
				// For example, stage 16 gives (16-1)/15+1 = 2.
				mode_num = (ushort)(((csMaster.stage_num-1) / 15) + 1);
			}
			else if (csMaster.stage_num == 60)
			{
				mode_num = 4;
			}
		}
		Stage_Boss_Choice(mode_num);
		stage_info_obj.SetActive(false);
	}

	void ReActive (int temp) {
		Stage_Boss_Choice(this_stage_num);
		if (stage_info_obj.activeSelf)
		{
			stage_info_obj.SendMessage("Active", temp);
		}
	}

	void Stage_Boss_Choice (int temp) {

		ushort open_num = 0;
		ushort mode_num = 0;
		for (ushort i=60; i>=1; i--)
		{
			if (csMaster.SI[i].open_ok == 1)
			{
				open_num = i;
				break;
			}
		}
		if (open_num < 60)
		{
			// For example, highest open stage 31 gives 30/15+1 = 3. With none open, (0-1)/15
			// truncates to 0, giving world 1.
			mode_num = (ushort)(((open_num-1) / 15) + 1);
		}
		else if (open_num == 60)
		{
			mode_num = 4;
		}

		for (ushort i=1; i<=15; i++)
		{
			stage_num[i].color = Color.white;
		}

		if (temp == mode_num)
		{
			if (csMaster.SI[60].clear_ok == 0)
			{
				// Tints the newest open stage gold when its world is shown, until stage 60 is
				// cleared. For example, open stage 31 in world 3 maps to slot 31-30 = 1.
				stage_num[open_num-(mode_num-1)*15].color = new Color(1.0f, 0.8f, 0.0f, 1.0f);
			}
		}

		// Opening stage 46 or owning the silver tier unlocks the fourth world tab. Until then,
		// that tab asks the root for the world purchase popup and shows its lock.
		if ((csMaster.SI[46].open_ok == 1) || (csMaster.PI.premium_silver == 1))
		{
			for (ushort i=1; i<=4; i++)
			{
				choice_button[i].target = this_pos.gameObject;
				choice_button[i].function = "Stage_Boss_Choice";
				choice_button[i].num = i;
				choice_lock[i].enabled = false;
			}
		}
		else
		{
			for (ushort i=1; i<=3; i++)
			{
				choice_button[i].function = "Stage_Boss_Choice";
				choice_button[i].num = i;
				choice_lock[i].enabled = false;
			}
			choice_button[4].target = this_pos.root.gameObject;
			choice_button[4].function = "World_Get_Pop";
			choice_button[4].num = 0;
			choice_lock[4].enabled = true;
		}

		for (ushort i=1; i<=4; i++)
		{
			ushort cur_pearl_num = 0;
			for (ushort j=1; j<=15; j++)
			{
				ushort stage_idx = (ushort)(j+(i-1)*15);
				if (csMaster.SI[stage_idx].clear_ok == 1)
				{
					cur_pearl_num = (ushort)(cur_pearl_num + 1);
				}
			}
			// One world pearl per five cleared stages. For example, 12 cleared gives 2 lit pearls
			// and 1 grey.
			ushort world_pearl_num = (ushort)(cur_pearl_num/5);
			for (ushort j=1; j<=world_pearl_num; j++)
			{
				choice_stage_pearl[i,j].color = clear_pearl;
			}
			for (ushort j=(ushort)(world_pearl_num+1); j<=3; j++)
			{
				choice_stage_pearl[i,j].color = no_clear_pearl;
			}
		}

		bool is_first_erase = false;

		// Maps world slots to stage numbers; for example, world 2 gives offset 15, so slots 1 to
		// 15 are stages 16 to 30.
		ushort stage_offset = (ushort)(15*temp-15);
		for (ushort i=1; i<=15; i++)
		{
			ushort stage_idx = (ushort)(i+stage_offset);
			if (csMaster.SI[stage_idx].open_ok == 1)
			{
				if (csMaster.SI[stage_idx].clear_ok == 1)
				{
					stage_button_col[i].enabled = true;
					stage_button[i].num = stage_idx;
					for (ushort j=1; j<=csMaster.SI[stage_idx].pearl_count; j++)
					{
						pearl_image[i,j].color = clear_pearl;
					}
					for (ushort j=(ushort)(csMaster.SI[stage_idx].pearl_count+1); j<=3; j++)
					{
						pearl_image[i,j].color = no_clear_pearl;
					}
					lock_image[i].enabled = false;
					stage_num[i].text = stage_idx.ToString();
				}
				else
				{
					stage_button_col[i].enabled = true;
					stage_button[i].num = stage_idx;
					for (ushort j=1; j<=3; j++)
					{
						pearl_image[i,j].color = no_clear_pearl;
					}
					lock_image[i].enabled = false;
					stage_num[i].text = stage_idx.ToString();
				}
			}
			else
			{
				stage_button_col[i].enabled = false;
				stage_button[i].num = stage_idx;
				for (ushort j=1; j<=3; j++)
				{
					pearl_image[i,j].color = no_clear_pearl;
				}
				lock_image[i].enabled = true;
				stage_num[i].text = string.Empty;
			}

			// The first unopened stage in the world keeps its collider on despite the lock, so a
			// tap reaches Stage_Choice, which can offer to buy it.
			if (!is_first_erase)
			{
				if (csMaster.SI[stage_idx].open_ok == 0)
				{
					is_first_erase = true;
					stage_button_col[i].enabled = true;
					stage_button[i].num = stage_idx;
					for (ushort j=1; j<=3; j++)
					{
						pearl_image[i,j].color = no_clear_pearl;
					}
					lock_image[i].enabled = true;
					stage_num[i].text = string.Empty;
				}
			}
		}

		ushort total_pearl_num = 0;
		for (ushort i=1; i<=60; i++)
		{
			total_pearl_num = (ushort)(total_pearl_num + csMaster.SI[i].pearl_count);
		}
		stage_pearl_count.text = total_pearl_num.ToString();

		for (ushort i=1; i<=4; i++)
		{
			choice_stage[i].spriteName = "icon_stage_nomal_close";
		}
		choice_stage[temp].spriteName = "icon_stage_fever_open";
		this_stage_num = temp;

	}

	void Stage_Choice (int temp) {
		csMaster.stage_num = (ushort)temp;
		// An open stage shows the info child with items reset first; a locked stage right after an
		// open one asks the root for the purchase popup.
		if (csMaster.SI[csMaster.stage_num].open_ok == 1)
		{
			stage_info_obj.SetActive(true);
			this_pos.root.SendMessage("Item_Reset");
			int temp2 = 0;
			stage_info_obj.SendMessage("Active", temp2);
		}
		else if (csMaster.SI[(ushort)(csMaster.stage_num-1)].open_ok == 1)
		{
			this_pos.root.SendMessage("Stage_Get_Pop", temp);
		}
	}

	void Close_Info () {
		this_pos.root.SendMessage("Item_Reset");
		stage_info_obj.SetActive(false);
	}

	/// <summary>
	/// Escape closes the stage info child if it is showing, otherwise it asks the root to open the
	/// quit flow.
	/// </summary>
	void Quit () {
		if (stage_info_obj.activeSelf)
		{
			Close_Info();
		}
		else
		{
			this_pos.root.SendMessage("Quit_Pop");
		}
	}
}
