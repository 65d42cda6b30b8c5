/*
 * Drives the menu and game scenes through Play's helpers, then checks the UI, csMaster's static
 * state and the save file. Each tap runs 30 frames so the scene can respond before anything is
 * asserted. The character shop tests set the coin count before opening the Character page. The
 * offer tests seed Random or set the MiguSDKBilling.paid switch, read Host.Log, and compare the
 * raw save file to show that an unpaid bill writes nothing. The stage start tests set water and
 * free windows, then check the loaded scene and the values Start_Game derives.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The character pages, buying a character with coins or the coin shortage pop-up, choosing an owned one.</summary>
public class CharacterShopTests
{
	/// <summary>
	/// The Character page sits under Main_Panel, next to Main.
	/// </summary>
	const string M = "Menu/Main_Camera/Fixed_Anchor/Main_Panel/", C = M + "Character/";

	static void Characters(uint coins) {
		Play.Menu();
		csMaster.Player_Info pi = csMaster.PI;
		pi.coin_count = coins;
		csMaster.PI = pi;
		Tap(M + "Main/Character_Button");
	}
	static void Tap(string path) { Play.Click(path); Host.Frames(30); }
	/// <summary>
	/// The Image_3 sprite is enabled only on the slot of the chosen character.
	/// </summary>
	static bool Checked(int slot) { return Play.Find(C + "Character_" + slot + "/Image_3").GetComponent<UISprite>().enabled; }

	[Fact]
	public void Pages_show_three_characters_and_a_bought_one_is_chosen_and_saved() {
		// 2500 coins covers the 2000 price shown for character 2 and leaves 500.
		Characters(2500);
		Assert.True(Play.Shown(C));
		Assert.False(Play.Shown(M + "Main"));
		Assert.False(Play.Shown(C + "Before_Button"));
		Assert.Equal("角色2", Play.Text(C + "Character_2/Text_0"));
		Assert.Equal("110", Play.Text(C + "Character_2/Text_1"));
		Assert.Equal("7", Play.Text(C + "Character_2/Text_2"));
		Assert.Equal("防毒云1回", Play.Text(C + "Character_2/Text_3"));
		Assert.Equal("2000", Play.Text(C + "Character_2/Get_Button/Text_0"));
		// The new save owns character 1, so its slot has no buy button.
		Assert.False(Play.Shown(C + "Character_1/Get_Button"));

		Tap(C + "Character_2/Get_Button");
		Assert.Equal(500u, csMaster.PI.coin_count);
		Assert.Equal("500", Play.Text(M + "Base/Coin_Count/Coin_Count"));
		Assert.Equal(2, csMaster.character_num);
		Assert.False(Play.Shown(C + "Character_2/Get_Button"));
		Assert.True(Checked(2));
		Assert.False(Checked(1));
		// Reloads from the save file, which shows that the purchase was written and not just held
		// in memory.
		csMaster.Player_Load();
		Assert.Equal(2, csMaster.PI.character_num);
		Assert.Equal(1, csMaster.CI[2].buy_ok);
		Assert.Equal(500u, csMaster.PI.coin_count);

		// Each Next tap moves the three slots on by one character. After four taps, slot 3 shows
		// the seventh character and Next hides.
		for (int i = 0; i < 4; i++) Tap(C + "Next_Button");
		Assert.Equal("角色7", Play.Text(C + "Character_3/Text_0"));
		Assert.False(Play.Shown(C + "Next_Button"));
		Assert.True(Play.Shown(C + "Before_Button"));
		Assert.True(Play.Shown(C + "Character_3/Lock_Button"));
		Assert.False(Play.Shown(C + "Character_3/Get_Button"));
	}

	[Fact]
	public void Too_few_coins_open_the_coin_pack_that_covers_the_gap_and_buy_nothing() {
		// 1000 coins is short of the 2000 price, so the first tap opens the 1000-coin pack and the
		// second opens the 5000 pack in place of it.
		Characters(1000);
		Tap(C + "Character_2/Get_Button");
		Assert.True(Play.Shown(Play.Pop_Path + "Coin_Shortage_1000"));
		Tap(C + "Character_3/Get_Button");
		Assert.True(Play.Shown(Play.Pop_Path + "Coin_Shortage_5000"));
		Assert.False(Play.Shown(Play.Pop_Path + "Coin_Shortage_1000"));
		Assert.Equal(1000u, csMaster.PI.coin_count);
		Assert.Equal(0, csMaster.CI[2].buy_ok);
		Assert.Equal(0, csMaster.CI[3].buy_ok);
		Assert.Equal(1, csMaster.character_num);
	}

	[Fact]
	public void Only_an_owned_character_can_be_chosen_unless_premium_gold_unlocks_all() {
		Characters(1000);
		// Character 3 is not owned, so tapping it leaves character 1 chosen.
		Tap(C + "Character_3");
		Assert.Equal(1, csMaster.character_num);
		Assert.True(Checked(1));
		Assert.False(Checked(3));

		csMaster.Player_Info pi = csMaster.PI;
		// With premium_gold set, locked characters show no lock, and two Next taps bring character
		// 5 into slot 3, where it can be chosen without being bought.
		pi.premium_gold = 1;
		csMaster.PI = pi;
		Tap(C + "Next_Button");
		Tap(C + "Next_Button");
		Assert.Equal("角色5", Play.Text(C + "Character_3/Text_0"));
		Assert.False(Play.Shown(C + "Character_3/Lock_Button"));
		Assert.False(Play.Shown(C + "Character_2/Get_Button"));
		Tap(C + "Character_3");
		Assert.Equal(5, csMaster.character_num);
		Assert.True(Checked(3));
		csMaster.Player_Load();
		Assert.Equal(5, csMaster.PI.character_num);
	}
}

/// <summary>The opening offers, premium tiers and the continue through Send_Bill, BillingSystem and the billing SDK, and the SDK's menu calls.</summary>
public class OfferTests
{
	const string M = "Menu/Main_Camera/Fixed_Anchor/Main_Panel/", P = Play.Pop_Path;
	const string R = "Main_UI/Camera/Fixed_Anchor/Panel/Relay/";

	static void Tap(string path) { Play.Click(path); Host.Frames(30); }
	/// <summary>
	/// Reads the raw save text, so any write at all shows up as a change.
	/// </summary>
	static string Save() { return File.ReadAllText(Application.temporaryCachePath + "/Save_Date"); }

	// The opening roll is random: the engine's Random is seeded just before the start button, so the same seed gives the same roll.
	static void Menu(int seed, ushort last_clear) {
		Play.Title();
		// Set after Title, because Play.Title runs Fresh. A value of 1 stands for a stage just
		// cleared, which suppresses the opening offer.
		csMaster.stage_result_info.clear_ok = last_clear;
		// The seed must be set right before the start tap, because the roll happens on that tap.
		Random.seed = seed;
		Play.Click("Title/Camera/Fixed_Anchor/Main_Panel/Start_Button");
		Host.Frames(100);
	}

	[Fact]
	public void The_menu_opens_with_one_rolled_offer_and_none_after_a_cleared_stage() {
		Menu(1, 0);
		Assert.True(Play.Shown(P + "Premium_Get/Gold"));
		Assert.False(Play.Shown(P + "Premium_Get/Silver"));
		Assert.Equal("15元", Play.Text(P + "Premium_Get/Get_Button/Text_0"));
		Assert.False(Play.Shown(P + "Coin_10000_Get"));

		Menu(56, 0);
		Assert.True(Play.Shown(P + "Coin_10000_Get"));
		Assert.True(csMaster.coin_double_get);
		Assert.False(Play.Shown(P + "Premium_Get"));

		Menu(1, 1);
		Assert.False(Play.Shown(P + "Premium_Get"));
		Assert.False(Play.Shown(P + "Coin_10000_Get"));
	}

	[Fact]
	public void An_unpaid_premium_tier_grants_nothing_and_leaves_the_save_alone() {
		// With paid false, the billing stub logs an unpaid result.
		MiguSDKBilling.paid = false;
		Play.Menu();
		Tap(M + "Main/Premium_Button_2");
		Assert.True(Play.Shown(P + "Premium_Get/Silver"));
		Assert.Equal("9元", Play.Text(P + "Premium_Get/Get_Button/Text_0"));
		string save = Save();
		csMaster.Player_Info before = csMaster.PI;

		Tap(P + "Premium_Get/Get_Button");
		Assert.True(Play.Logged("MiguSDKBilling.Pay 9 unpaid"));
		Assert.True(Play.Shown(P + "Premium_Get"));
		Assert.Equal(0, csMaster.PI.premium_bronze);
		Assert.Equal(0, csMaster.PI.premium_silver);
		Assert.Equal(0, csMaster.PI.premium_gold);
		// Stage 46 stays locked; a paid premium tier opens it.
		Assert.Equal(0, csMaster.SI[46].open_ok);
		Assert.Equal(before.coin_count, csMaster.PI.coin_count);
		Assert.Equal(before.water_count, csMaster.PI.water_count);
		Assert.Equal(save, Save());
	}

	[Fact]
	public void A_paid_premium_tier_is_granted_with_the_tiers_below_and_saved() {
		Play.Menu();
		// The finally block resets the switch, so later tests, which run one at a time, start
		// unpaid.
		try {
			MiguSDKBilling.paid = true;
			Tap(M + "Main/Premium_Button_3");
			Tap(P + "Premium_Get/Get_Button");
		} finally {
			MiguSDKBilling.paid = false;
		}
		Assert.False(Play.Shown(P + "Premium_Get"));
		// Gold alone was bought, so silver and bronze coming back set shows that the tiers below
		// are granted and saved too.
		csMaster.Player_Load();
		Assert.Equal(1, csMaster.PI.premium_gold);
		Assert.Equal(1, csMaster.PI.premium_silver);
		Assert.Equal(1, csMaster.PI.premium_bronze);
		Assert.Equal(1, csMaster.SI[46].open_ok);
	}

	[Fact]
	public void Coin_packs_water_and_a_water_window_are_billed_by_their_buy_buttons_and_granted_only_when_paid() {
		Menu(56, 0);	// opens with the doubled coin offer
		csMaster.Player_Info pi = csMaster.PI;
		pi.water_count = 1;
		csMaster.PI = pi;
		// Water is set to 1 and saved, so the water purchase can be seen later as a rise to 5.
		csMaster.Free_Save();
		// Each tuple holds the Pop_Choice index, the pop-up it opens, and the bill number the stub
		// logs.
		foreach (var (choice, pop, bill) in new[] { (2, "Coin_1000_Get", 1), (18, "Coin_10000_Get", 3), (3, "Water_Get", 4), (15, "Water_30_Get", 5) }) {
			Play.Find("Menu").SendMessage("Pop_Choice", choice);
			string save = Save();
			Tap(P + pop + "/Get_Button");
			Assert.True(Play.Logged("MiguSDKBilling.Pay " + bill + " unpaid"));
			Assert.True(Play.Shown(P + pop));
			Assert.Equal(save, Save());
			try {
				MiguSDKBilling.paid = true;
				Tap(P + pop + "/Get_Button");
			} finally {
				MiguSDKBilling.paid = false;
			}
			Assert.False(Play.Shown(P + pop));
		}
		csMaster.Player_Load();
		// 11000 is the 1000 pack plus the 10000 pack.
		Assert.Equal(pi.coin_count + 11000, csMaster.PI.coin_count);
		Assert.Equal(5, csMaster.PI.water_count);
		Assert.Equal(1, csMaster.PI.water_30_free);
	}

	[Fact]
	public void A_paid_continue_waits_on_the_sdk_the_countdown_resumes_when_unpaid_and_goes_on_when_paid() {
		MiguSDKBilling.paid = false;
		Play.Game();
		csMaster.Player_Info pi = csMaster.PI;
		pi.relay_free = 1;
		csMaster.PI = pi;
		csMaster.Free_Save();
		// Runs 30 frames for each second left on the timer, plus 60, so the timer runs out and the
		// Relay panel shows.
		Host.Frames((int)(csMaster.timer * 30) + 60);
		Assert.True(Play.Shown(R));
		Assert.Equal("1元", Play.Text(R + "Relay_Button/Text_0"));
		string save = Save();
		uint coins = csMaster.PI.coin_count;

		Tap(R + "Relay_Button");
		Assert.True(Play.Logged("MiguSDKBilling.Pay 6 unpaid"));
		Assert.True(Play.Shown(R));
		// After an unpaid continue the timer is still out and the panel stays.
		Assert.True(csMaster.timer < 0);
		Assert.Equal(coins, csMaster.PI.coin_count);
		Assert.Equal(save, Save());
		// Stage_Text_3 must fall over 30 frames, which shows the countdown resumed after the
		// unpaid bill.
		int count = int.Parse(Play.Text(R + "Stage_Text_3"));
		Host.Frames(30);
		Assert.True(int.Parse(Play.Text(R + "Stage_Text_3")) < count);

		try {
			MiguSDKBilling.paid = true;
			Tap(R + "Relay_Button");
		} finally {
			MiguSDKBilling.paid = false;
		}
		Assert.False(Play.Shown(R));
		// A paid continue restores a time scale of 1 and refills the timer above 100.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(csMaster.timer > 100);
	}

	[Fact]
	public void About_more_games_share_and_exit_call_the_billing_sdk() {
		Play.Menu();
		Tap(M + "Main/About_Button");
		Tap(M + "Main/More_Button");
		Tap(M + "Main/Share_Button");
		Assert.True(Play.Logged("MiguSDKBilling.ShowAboutUs"));
		Assert.True(Play.Logged("MiguSDKBilling.ShowMoreGames"));
		Assert.True(Play.Logged("MiguSDKBilling.Share_Screenshot"));
		// Quit stays false until Exit, since About, More and Share only call the SDK.
		Assert.False(Host.Quit);
		Tap(M + "Main/Exit_Button");
		Assert.True(Play.Logged("MiguSDKBilling.ExitWithUI"));
		Assert.True(Host.Quit);
	}
}

/// <summary>Game_Start loads Main_Game with water or a free window, else the water shortage pop-up; csMaster.Start_Game spends water and applies the skill and the bought items.</summary>
public class StageStartTests
{
	const string M = "Menu/Main_Camera/Fixed_Anchor/Main_Panel/", C = M + "Character/", S = Play.Stage_Path;

	static void Tap(string path) { Play.Click(path); Host.Frames(30); }
	/// <summary>
	/// The extra 30 frames let Main_Game finish loading.
	/// </summary>
	static void Start_Stage_1() {
		Tap(S + "Stage_1");
		Tap(S + "Stage_Info/Start_Button");
		Host.Frames(30);
	}
	/// <summary>
	/// The stage time is the sum of four parts plus life × 0.3. Life 100 adds 30; character 2's 110
	/// adds 33.
	/// </summary>
	static float Stage_1_Time(int life) {
		csMaster.Stage_Info si = csMaster.SI[1];
		return si.time_1 + si.time_2 + si.time_3 + si.time_4 + life * 0.3f;
	}
	// No water, and a free window of 30 or 60 minutes that has run for ticks of 5 seconds.
	static void No_Water(int minutes, ushort ticks) {
		csMaster.Player_Info pi = csMaster.PI;
		pi.water_count = 0;
		if (minutes == 30) { pi.water_30_free = 1; pi.water_30_free_5sec = ticks; }
		else { pi.water_60_free = 1; pi.water_60_free_5sec = ticks; }
		csMaster.PI = pi;
		csMaster.Free_Save();
	}

	[Fact]
	public void The_start_button_spends_a_water_and_loads_the_stage() {
		Play.Game();
		Assert.Equal("Main_Game", Host.Scene);
		Assert.Equal(1, csMaster.stage_num);
		// The new save's 5 water drops to 4, and the reload shows this was saved.
		Assert.Equal(4, csMaster.PI.water_count);
		Assert.Equal(Stage_1_Time(100), csMaster.timer, 3);
		csMaster.Player_Load();
		Assert.Equal(4, csMaster.PI.water_count);
	}

	[Fact]
	public void Without_water_and_with_the_free_hour_used_up_the_start_shows_water_shortage() {
		Play.Menu();
		No_Water(60, 720);
		Start_Stage_1();
		Assert.Equal("Main_Menu", Host.Scene);
		Assert.True(Play.Shown(Play.Pop_Path + "Water_Shortage"));
		Assert.Equal(0, csMaster.PI.water_count);
	}

	[Fact]
	public void A_running_free_half_hour_starts_the_stage_without_spending_water() {
		Play.Menu();
		No_Water(30, 359);
		Start_Stage_1();
		Assert.Equal("Main_Game", Host.Scene);
		Assert.Equal(0, csMaster.PI.water_count);
	}

	[Fact]
	public void Start_game_applies_the_chosen_characters_skill_and_a_bought_item() {
		Play.Menu();
		csMaster.Character_Info ci = csMaster.CI[2];
		ci.buy_ok = 1;
		csMaster.CI[2] = ci;
		Tap(M + "Main/Character_Button");
		Tap(C + "Character_2");
		Tap(C + "Back_Button");
		Tap(S + "Stage_1");
		// Item_3 adds 15 seconds to the timer.
		Tap(S + "Stage_Info/Item_3");
		Tap(S + "Stage_Info/Start_Button");
		Host.Frames(30);
		Assert.Equal("Main_Game", Host.Scene);
		// Character 2's skill sets the deadly penalty flag and raises level_max to 7. The other
		// skill flags stay off.
		Assert.Equal(1, csMaster.CB_no_deadly_penalty);
		Assert.Equal(7, csMaster.level_max);
		Assert.Equal(Stage_1_Time(110) + 15f, csMaster.timer, 3);
		Assert.Equal(0, csMaster.SCB_poison_defence);
		Assert.False(csMaster.SCB_blind_imu);
	}
}
