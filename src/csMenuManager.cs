/*
 * Drives the menu scene. On wake it loads player data, caches the menu screens and popups under
 * the two fixed camera anchors, may open one promotional popup by chance, and sizes the UI root
 * from the screen ratio. Child UI objects reach the handler methods here through SendMessage.
 * Those handlers call csMaster to spend or grant coins, water, stages, worlds, items and premium
 * tiers, then refresh the base, main and character screens. menu_num tracks the visible screen and
 * pop_num the open popup, where 100 means none. pade_state drives a fade panel that Update
 * animates.
 */
using UnityEngine;

public class csMenuManager : MonoBehaviour {

	// 트렌스폼 할당
	public static Transform this_pos;
	private GameObject base_obj, main_obj, character_obj;
	private GameObject coin_1000_get, coin_5000_get, coin_10000_get, coin_shortage_1000, coin_shortage_5000, water_get, water_30_get, water_60_get, water_shortage, premium_get, character_get, stage_get, world_get, water_free, water_premium, quit_pop_obj;
	private int premium_get_num, stage_get_num;
	/// <summary>
	/// Fade mode read by Update: 0 idle, 1 lowers the fade panel's alpha, 2 raises it.
	/// </summary>
	private ushort pade_state;
	private float pade_timer;
	private UIPanel pade_panel;
	/// <summary>
	/// menu_num is 1 for the main screen and 2 for the character screen; pop_num holds the last
	/// Pop_Choice code, and 100 means no popup is open.
	/// </summary>
	private int menu_num, pop_num;

	void Awake () {

		// Player data is loaded here, before the popup logic below reads csMaster.PI.
		csMaster.Key_Gen();
		csMaster.Player_Load();
		csMaster.Water_Free_Reset();
		this_pos = transform;

		base_obj = this_pos.FindChild(@"Main_Camera/Fixed_Anchor/Main_Panel/Base").gameObject;

		main_obj = this_pos.FindChild(@"Main_Camera/Fixed_Anchor/Main_Panel/Main").gameObject;
		character_obj = this_pos.FindChild(@"Main_Camera/Fixed_Anchor/Main_Panel/Character").gameObject;

		coin_1000_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Coin_1000_Get").gameObject;
		coin_5000_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Coin_5000_Get").gameObject;
		coin_10000_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Coin_10000_Get").gameObject;
		coin_shortage_1000 = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Coin_Shortage_1000").gameObject;
		coin_shortage_5000 = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Coin_Shortage_5000").gameObject;
		water_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Water_Get").gameObject;
		water_shortage = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Water_Shortage").gameObject;
		premium_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Premium_Get").gameObject;
		character_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Character_Get").gameObject;
		stage_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Stage_Get").gameObject;
		world_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/World_Get").gameObject;
		water_free = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Water_Free").gameObject;
		water_30_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Water_30_Get").gameObject;
		water_60_get = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Water_60_Get").gameObject;
		water_premium = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Water_Premium").gameObject;
		quit_pop_obj = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pop_Panel/Quit_Pop").gameObject;

		pade_panel = this_pos.FindChild(@"Pop_Camera/Fixed_Anchor/Pade_Panel").GetComponent<UIPanel>();
		// The panel starts fully opaque and covers the scene until Start sets pade_state 1 and
		// Update fades it away.
		pade_panel.alpha = 1.0f;

		main_obj.SetActive(true);
		main_obj.SendMessage("Active");

		menu_num = 1;
		pop_num = 100;

		csMaster.coin_double_get = false;

		int temp = 0;

		// A startup offer is considered only when the player has no water and csMaster.first_start
		// is set; each branch rolls a chance and, on a hit, jumps past the later premium roll.
		if ((csMaster.PI.water_count == 0) && (csMaster.first_start))
		{
			if (csMaster.PI.water_free == 0)
			{
				if (csMaster.PI.water_first == 0)
				{
					// Integer Random.Range excludes its maximum, so this yields 1 or 2, a 50%
					// chance.
					temp = Random.Range(1,3);
					if (temp == 1)
					{
						csMaster.Water_Free_First();
						Pop_Choice(11);
						goto confirm;
					}
				}
				else
				{
					// Yields 1 to 5, so the free-water popup opens 20% of the time here.
					temp = Random.Range(1,6);
					if (temp == 1)
					{
						Pop_Choice(11);
						goto confirm;
					}
				}
			}
			else if (csMaster.PI.water_buy_ok == 0)
			{
				temp = Random.Range(1,3);
				if (temp == 1)
				{
					Pop_Choice(3);
					goto confirm;
				}
			}
			else if (csMaster.PI.water_freetime_first == 0)
			{
				temp = Random.Range(1,3);
				if (temp == 1)
				{
					csMaster.Water_Freetime_First();
					Pop_Choice(15);
					goto confirm;
				}
			}
			else
			{
				Debug.Log(csMaster.PI.water_30_free + ":" + csMaster.PI.water_30_free_5sec + ":" + csMaster.PI.water_60_free + ":" + csMaster.PI.water_60_free_5sec);
				// qwerqwer becomes false only when a free-water timer is active and still below
				// its threshold (720 for the 60 variant, 360 for the 30 variant); while such a
				// timer runs, no water offer is rolled.
				bool qwerqwer = true;
				if (csMaster.PI.water_60_free == 1)
				{
					if (csMaster.PI.water_60_free_5sec < 720)
					{
						qwerqwer = false;
					}
				}
				else if (csMaster.PI.water_30_free == 1)
				{
					if (csMaster.PI.water_30_free_5sec < 360)
					{
						qwerqwer = false;
					}
				}
				Debug.Log(qwerqwer);
				if (qwerqwer)
				{
					temp = Random.Range(1,6);
					if (temp == 1)
					{
						Water_Get_Pop();
						goto confirm;
					}
				}
			}
		}
		
		// 25% chance, and only when the last stage result was not cleared. The second roll of 1 to
		// 5 gives each unowned premium tier 20% and the 10000-coin popup 40%; it also marks a coin
		// double as on offer.
		temp = Random.Range(1,5);
		if ((csMaster.stage_result_info.clear_ok == 0) && (temp == 1))
		{
			temp = Random.Range(1,6);
			switch (temp)
			{
			case 1:
				if (csMaster.PI.premium_bronze == 0)
				{
					Premium_Shortage_Pop(1);
				}
				break;
			case 2:
				if (csMaster.PI.premium_silver == 0)
				{
					Premium_Shortage_Pop(2);
				}
				break;
			case 3:
				if (csMaster.PI.premium_gold == 0)
				{
					Premium_Shortage_Pop(3);
				}
				break;
			case 4:
				if (csMaster.PI.coin_double == 0)
				{
					Pop_Choice(18);
					csMaster.coin_double_get = true;
					goto confirm;
				}
				break;
			case 5:
				if (csMaster.PI.coin_double == 0)
				{
					Pop_Choice(18);
					csMaster.coin_double_get = true;
					goto confirm;
				}
				break;
			}
		}

		// Every goto lands here, so at most one offer from the water chain opens, and the premium
		// roll is skipped once one has.
		confirm:

		pade_state = 0;
		// Keeps the width fixed at 850 UI units. For example, height 720 and width 1280 give
		// 720/1280*850 = 478.125, rounded up to 479.
		int height = Mathf.CeilToInt(((float)csMaster.resolution_height / (float)csMaster.resolution_width) * 850);
		this_pos.GetComponent<UIRoot>().manualHeight = height;

	}

	void Start () {
		// Starts the fade-in over the opaque panel set in Awake.
		pade_state = 1;
		pade_timer = 0.0f;
	}

	void Update () {

		switch (pade_state)
		{
		case 1:
			// At 3 per second the timer passes 1 after about a third of a second, and then the
			// fade stops.
			pade_timer = pade_timer + Time.deltaTime*3.0f;
			pade_panel.alpha = 1.0f - pade_timer;
			if (pade_timer > 1.0f)
			{
				pade_state = 0;
			}
			break;
		case 2:
			pade_timer = pade_timer + Time.deltaTime*3.0f;
			// The reverse fade covers the screen; Game_Loading starts it before loading the game
			// scene.
			pade_panel.alpha = pade_timer;
			if (pade_timer > 1.0f)
			{
				pade_state = 0;
			}
			break;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape first closes any open popup. With none open, it returns from the character
			// screen to the main screen, or sends Quit to the main screen.
			if (pop_num != 100)
			{
				Pop_Choice(100);
			}
			else
			{
				if (menu_num == 2)
				{
					Menu_Choice(1);
				}
				else if (menu_num == 1)
				{
					main_obj.SendMessage("Quit");
				}
			}
		}

	}

	void Quit_Pop () {
		MiguSDKBilling.instance.ExitWithUI ();
	}

	void Quit_Active () {
		#pragma warning disable
		Application.Quit();
	}

	/// <summary>
	/// Hides both screens, then shows and activates the chosen one. Any value other than 1 or 2
	/// leaves both hidden, but menu_num still takes that value.
	/// </summary>
	void Menu_Choice (int temp) {

		main_obj.SetActive(false);
		character_obj.SetActive(false);

		menu_num = temp;
		switch (temp)
		{
		case 1:
			Item_Reset();
			main_obj.SetActive(true);
			main_obj.SendMessage("Active");
			break;
		case 2:
			Item_Reset();
			character_obj.SetActive(true);
			character_obj.SendMessage("Active");
			break;

		}

	}

	/// <summary>
	/// Hides all sixteen popups, then shows the one for the given code. Codes without a case, such
	/// as 100, leave everything hidden, which is how popups are closed.
	/// </summary>
	void Pop_Choice (int temp) {

		pop_num = temp;

		coin_1000_get.SetActive(false);
		coin_5000_get.SetActive(false);
		coin_10000_get.SetActive(false);
		coin_shortage_1000.SetActive(false);
		coin_shortage_5000.SetActive(false);
		water_get.SetActive(false);
		water_shortage.SetActive(false);
		premium_get.SetActive(false);
		character_get.SetActive(false);
		stage_get.SetActive(false);
		world_get.SetActive(false);
		water_free.SetActive(false);
		water_30_get.SetActive(false);
		water_60_get.SetActive(false);
		water_premium.SetActive(false);
		quit_pop_obj.SetActive(false);

		switch (temp)
		{
		case 2:
			// With no coin purchase yet, only the 1000 pack is offered; afterwards a roll of 1 to
			// 10 picks the 1000 or the 5000 pack at 50% each.
			if (csMaster.PI.coin_buy_ok == 0)
			{
				coin_1000_get.SetActive(true);
			}
			else
			{
				int pack_roll = Random.Range(1, 11);
				if (pack_roll <= 5)
				{
					coin_1000_get.SetActive(true);
				}
				else
				{
					coin_5000_get.SetActive(true);
				}
			}
			break;
		case 3:
			// The water popup appears only when no free-water timer is below its threshold.
			// Otherwise nothing shows, yet pop_num remains 3.
			bool qwer = true;
			if (csMaster.PI.water_60_free == 1)
			{
				if (csMaster.PI.water_60_free_5sec < 720)
				{
					qwer = false;
				}
			}
			else if (csMaster.PI.water_30_free == 1)
			{
				if (csMaster.PI.water_30_free_5sec < 360)
				{
					qwer = false;
				}
			}
			if (qwer)
			{
				water_get.SetActive(true);
			}
			break;
		case 4:
			water_shortage.SetActive(true);
			break;
		case 5:
			premium_get.SetActive(true);
			// premium_get_num must be set first by Premium_Shortage_Pop; the popup receives it as
			// its tier.
			premium_get.SendMessage("Active", premium_get_num);
			break;
		case 10:
			stage_get.SetActive(true);
			stage_get.SendMessage("Active", stage_get_num);
			break;
		case 11:
			water_free.SetActive(true);
			break;
		case 12:
			water_premium.SetActive(true);
			break;
		case 13:
			coin_shortage_1000.SetActive(true);
			break;
		case 14:
			coin_shortage_5000.SetActive(true);
			break;
		case 15:
			water_30_get.SetActive(true);
			break;
		case 16:
			water_60_get.SetActive(true);
			break;
		case 17:
			world_get.SetActive(true);
			break;
		case 18:
			coin_10000_get.SetActive(true);
			break;
		case 20:
			quit_pop_obj.SetActive(true);
			break;
		}

	}

	/// <summary>
	/// Before any coin purchase this opens the 1000 pack, which Pop_Choice(2) shows then.
	/// </summary>
	void Pop_Coin () {
		if (csMaster.PI.coin_buy_ok == 0)
		{
			Pop_Choice(2);
		}
		else
		{
			Pop_Choice(2);
		}
	}

	/// <summary>
	/// Grants the coin pack, closes popups and makes the base screen redraw its coin display.
	/// </summary>
	void Coin_Get (int temp) {
		csMaster.Coin_Buy(temp);
		Pop_Choice(100);
		base_obj.SendMessage("Active_Coin");
	}

	/// <summary>
	/// Before any water purchase, this offers water unless water_count is exactly 5. After a
	/// purchase, a running 30 free timer without the 60 variant and below 360 goes straight to the
	/// 60 offer. Otherwise a one-in-three roll offers the first free tier not yet taken, and the
	/// standard water popup covers every other outcome.
	/// </summary>
	void Water_Get_Pop () {
		if (csMaster.PI.water_buy_ok == 0)
		{
			if (csMaster.PI.water_count != 5)
			{
				Pop_Choice(3);
			}
		}
		else
		{
			if (csMaster.PI.water_30_free == 1)
			{
				if (csMaster.PI.water_60_free == 0)
				{
					if (csMaster.PI.water_30_free_5sec < 360)
					{
						Pop_Choice(16);
						goto ok;
					}
				}
			}
			int choice = Random.Range(1, 4);
			if (choice == 1)
			{
				if (csMaster.PI.water_30_free == 0)
				{
					Pop_Choice(15);
				}
				else if (csMaster.PI.water_60_free == 0)
				{
					Pop_Choice(16);
				}
				else
				{
					Pop_Choice(3);
				}
			}
			else
			{
				Pop_Choice(3);
			}
		}

		ok:
		Debug.Log("GOOD");
	}

	void Water_Shortage_Pop () {
		Pop_Choice(4);
	}

	/// <summary>
	/// Forwards the bill number to the BillingSystem scene object as a Billing message; the number
	/// comes from the popup buttons, such as 8 to 10 in the premium popup.
	/// </summary>
	void Send_Bill (int bill_num) {
		GameObject controller = GameObject.Find("BillingSystem").gameObject;
		controller.SendMessage("Billing", bill_num);
	}

	/// <summary>
	/// Each grant handler applies the change in csMaster, closes popups and then refreshes the
	/// screens through ReActive, in that order.
	/// </summary>
	void Water_Get () {
		csMaster.Water_Buy();
		Pop_Choice(100);
		ReActive(0);
	}

	void Water_Free () {
		csAudioController.Voice_Control("hellolapiki_voc_thankyou001");
		csMaster.Water_Free();
		Pop_Choice(100);
		ReActive(0);
	}

	void Water_Min_Get (int temp) {
		csMaster.Water_Min_Get(temp);
		Pop_Choice(100);
		ReActive(0);
	}

	/// <summary>
	/// Stores the tier that both the premium popup and Premium_Get read later.
	/// </summary>
	void Premium_Shortage_Pop (int temp) {
		premium_get_num = temp;
		Pop_Choice(5);
	}

	void Premium_Get () {

		// Also grants every tier below the chosen one. For example, 2 calls Premium_Buy with 2,
		// then 1, then 2.
		csMaster.Premium_Buy(premium_get_num);
		if ((premium_get_num == 1) || (premium_get_num == 2) || (premium_get_num == 3))
		{
			csMaster.Premium_Buy(1);
		}
		if ((premium_get_num == 2) || (premium_get_num == 3))
		{
			csMaster.Premium_Buy(2);
		}
		if (premium_get_num == 3)
		{
			csMaster.Premium_Buy(3);
		}
		Pop_Choice(100);
		ReActive(0);
	}

	void Water_Premium_Get () {
		int temp = 0;
		main_obj.SendMessage("ReActive", temp);
	}

	void Character_Get_Pop (int temp) {
		Debug.Log(temp);
		// CI is indexed by the character number. A shortfall above 1000 coins opens popup 14 and
		// anything else opens 13; for example, cost 3000 with 1500 coins gives 1500, which opens
		// 14.
		if (csMaster.PI.coin_count >= csMaster.CI[(ushort)temp].buy_cost)
		{
			csMaster.Character_Buy(temp);
			Pop_Choice(100);
			base_obj.SendMessage("Active_Coin");
			csAudioController.Voice_Control("hellolapiki_voc_thankyou001");
			character_obj.SendMessage("Character_Choice", temp);
		}
		else
		{
			// Reached only when coins are below the cost, so this unsigned subtraction stays
			// positive.
			uint temp_cost = csMaster.CI[(ushort)temp].buy_cost - csMaster.PI.coin_count;
			if (temp_cost > 1000)
			{
				Pop_Choice(14);
			}
			else
			{
				Pop_Choice(13);
			}
		}
	}

	void Stage_Get_Pop (int temp) {
		stage_get_num = temp;
		Pop_Choice(10);
	}

	void Stage_Get () {
		// stage_get_num must come from an earlier Stage_Get_Pop. The check and the shortage popups
		// follow the same rule as character buying.
		if (csMaster.PI.coin_count >= csMaster.SI[(ushort)stage_get_num].open_cost)
		{
			csMaster.Stage_Get(stage_get_num);
			Pop_Choice(100);
			base_obj.SendMessage("Active_Coin");
			int temp = 0;
			main_obj.SendMessage("ReActive", temp);
			csAudioController.Voice_Control("hellolapiki_voc_thankyou001");
		}
		else
		{
			uint temp_cost = csMaster.SI[(ushort)stage_get_num].open_cost - csMaster.PI.coin_count;
			if (temp_cost > 1000)
			{
				Pop_Choice(14);
			}
			else
			{
				Pop_Choice(13);
			}
		}
	}

	void World_Get_Pop () {
		Pop_Choice(17);
	}

	/// <summary>
	/// World 1 costs a fixed 8000 coins checked here. World 2 is granted with no coin check and no
	/// thank-you voice. Other values do nothing.
	/// </summary>
	void World_Get (int temp) {
		switch (temp)
		{
		case 1:
			if (csMaster.PI.coin_count < 8000)
			{
				uint temp_cost = 8000 - csMaster.PI.coin_count;
				if (temp_cost > 1000)
				{
					Pop_Choice(14);
				}
				else
				{
					Pop_Choice(13);
				}
			}
			else
			{
				csMaster.World_Get(temp);
				Pop_Choice(100);
				base_obj.SendMessage("Active_Coin");
				int temp2 = 0;
				main_obj.SendMessage("ReActive", temp2);
				csAudioController.Voice_Control("hellolapiki_voc_thankyou001");
			}
			break;
		case 2:
			csMaster.World_Get(temp);
			Pop_Choice(100);
			base_obj.SendMessage("Active_Coin");
			int temp3 = 0;
			main_obj.SendMessage("ReActive", temp3);
			break;
		}

	}

	/// <summary>
	/// buy_ok 0 buys the item if coins suffice, buy_ok 1 calls Item_Dis, and any other value
	/// changes nothing. Coins and the main screen are redrawn in every case.
	/// </summary>
	void Item (int temp) {
		if (csMaster.II[(ushort)temp].buy_ok == 0)
		{
			if (csMaster.PI.coin_count >= csMaster.II[(ushort)temp].cost)
			{
				csMaster.Item_Get(temp);
			}
			else
			{
				uint temp_cost = csMaster.II[(ushort)temp].cost - csMaster.PI.coin_count;
				if (temp_cost > 1000)
				{
					Pop_Choice(14);
				}
				else
				{
					Pop_Choice(13);
				}
			}
		}
		else if (csMaster.II[(ushort)temp].buy_ok == 1)
		{
			csMaster.Item_Dis(temp);
		}
		
		base_obj.SendMessage("Active_Coin");
		int temp4 = 0;
		main_obj.SendMessage("ReActive", temp4);
	}

	void Item_Reset () {
		csMaster.Item_Reset();
		base_obj.SendMessage("Active_Coin");
	}

	/// <summary>
	/// The base screen is always refreshed; the main and character screens only when active, so
	/// hidden screens get no message.
	/// </summary>
	void ReActive (int temp) {
		base_obj.SendMessage("Active");
		if (main_obj.activeSelf)
		{
			main_obj.SendMessage("ReActive", temp);
		}
		if (character_obj.activeSelf)
		{
			character_obj.SendMessage("Active");
		}
	}

	void Game_Start () {
		bool qwer = false;
		// Play is allowed while a free-water timer is below its threshold or while any water
		// remains; otherwise the water-shortage popup opens.
		if (csMaster.PI.water_60_free == 1)
		{
			if (csMaster.PI.water_60_free_5sec < 720)
			{
				qwer = true;
			}
		}
		else if (csMaster.PI.water_30_free == 1)
		{
			if (csMaster.PI.water_30_free_5sec < 360)
			{
				qwer = true;
			}
		}
		if (csMaster.PI.water_count > 0)
		{
			qwer = true;
		}

		if (qwer)
		{
			StartCoroutine("Game_Loading");
		}
		else
		{
			Pop_Choice(4);
		}
	}

	/// <summary>
	/// Clears the new-open flag, marks a first start, and starts the covering fade. The 0.34 second
	/// wait outlasts the roughly one-third-second fade before the scene loads asynchronously,
	/// yielding each frame until it is done.
	/// </summary>
	System.Collections.IEnumerator Game_Loading() {
		
		csMaster.new_open = false;
		csMaster.first_start = true;
		
		pade_state = 2;
		pade_timer = 0.0f;
		
		yield return new WaitForSeconds(0.34f);
		
		AsyncOperation async = Application.LoadLevelAsync("Main_Game");
		
		while (!async.isDone)
		{
			yield return true;
		}
	}

	void Exit () {

		MiguSDKBilling.instance.ExitWithUI();
		Application.Quit();

	}

	void Sound_Mute () {

		// Music and effects toggle together, driven by Bgm_On. An absent key reads as 0 and so
		// switches both on, while a value other than 0 or 1 changes nothing. The change is saved
		// before the audio and the icon are refreshed.
		if (PlayerPrefs.GetInt("Bgm_On") == 1)
		{
			PlayerPrefs.SetInt("Bgm_On", 0);
			PlayerPrefs.SetInt("Eff_On", 0);
		}
		else if (PlayerPrefs.GetInt("Bgm_On") == 0)
		{
			PlayerPrefs.SetInt("Bgm_On", 1);
			PlayerPrefs.SetInt("Eff_On", 1);
		}

		PlayerPrefs.Save();

		csAudioController.Music_Control(1);

		base_obj.SendMessage("Sound_Icon");
	}
	void About_Me () {

		MiguSDKBilling.instance.ShowAboutUs();
	
	}
	void Screen_Shot () {

		MiguSDKBilling.instance.Share_Screenshot();
	
	}

	void More_Game () {

		MiguSDKBilling.instance.ShowMoreGames();
	}
	void OnApplicationFocus()
	{
	}

}
