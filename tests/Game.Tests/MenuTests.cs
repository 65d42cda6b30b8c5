/*
 * Drives the Title and Main_Menu scenes through Host and Play by tapping buttons at scene paths
 * and pressing Escape. It then checks labels, sprites, colliders, audio and the saved player data.
 * MenuSetUp builds each run: it loads the csMaster tables and the save, and lets a caller edit the
 * save before the title starts. It then taps Start and waits until the menu is up. Every test
 * begins from Play.Fresh, either directly or through Menu. Saved() reloads the file, so any player
 * edits held in memory but not yet saved are replaced.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using U = MenuSetUp;

/// <summary>Set-ups shared by the menu tests: a save prepared before the title, taps that wait out the button bounce.</summary>
static class MenuSetUp
{
	/// <summary>
	/// T leads into the title's fixed anchor and M into the menu's main panel. B and N extend M
	/// with Base and Main.
	/// </summary>
	public const string T = "Title/Camera/Fixed_Anchor/", M = "Menu/Main_Camera/Fixed_Anchor/Main_Panel/", B = M + "Base/", N = M + "Main/";
	public const string S = Play.Stage_Path, I = S + "Stage_Info/", P = Play.Pop_Path;

	/// <summary>The menu reached from the title, on a save that change has edited first.</summary>
	public static void Menu(Action change = null) {
		Play.Fresh();
		csMaster.Stage_Info_Loading();
		csMaster.Character_Info_Loading();
		csMaster.Base_Info_Loading();
		csMaster.Key_Gen();
		csMaster.Player_Load();
		// The edit is applied and written with Free_Save only after the tables and save are
		// loaded, so the title scene starts from the edited save.
		if (change != null) { change(); csMaster.Free_Save(); }
		// Emptying the audio dictionaries lets the audio checks see only sources made during this
		// run.
		csAudioController.VC_D.Clear();
		csAudioController.CVC_D.Clear();
		csAudioController.EA_D.Clear();
		Host.LoadScene("Title");
		// The 100 frames cover the title's fade and the appearance of Start, which the title test
		// sees by frame 80. The 75 frames after the tap cover the 30-frame scene change.
		Host.Frames(100);
		Tap(T + "Main_Panel/Start_Button");
		Host.Frames(75);
	}
	/// <summary>A tap as the button gives it: csOnClick sends its message after the bounce.</summary>
	public static void Tap(string path) {
		Play.Click(path);
		Host.Frames(25);
	}
	/// <summary>
	/// The change receives the current PI and its result is stored back, so the lambda must return
	/// the edited value.
	/// </summary>
	public static void Edit(Func<csMaster.Player_Info, csMaster.Player_Info> change) { csMaster.PI = change(csMaster.PI); }
	/// <summary>
	/// Reads stage n's entry, sets its open, clear and pearl fields, and writes the entry back into
	/// SI.
	/// </summary>
	public static void Stage(ushort n, ushort open, ushort clear, ushort pearls) {
		csMaster.Stage_Info s = csMaster.SI[n];
		s.open_ok = open; s.clear_ok = clear; s.pearl_count = pearls;
		csMaster.SI[n] = s;
	}
	public static string Ago(int seconds) {
		// Counts the seconds from a fixed epoch to now, less the given seconds, as ten zero-padded
		// digits, the form these tests store in last_play_time. Ago(1790) marks a play 1790
		// seconds back, about ten seconds short of the 30-minute water countdown.
		return ((uint)(DateTime.Now - new DateTime(2014, 1, 1)).TotalSeconds - (uint)seconds).ToString("0000000000");
	}
	/// <summary>What the save file holds now.</summary>
	public static csMaster.Player_Info Saved() {
		// Reloading replaces csMaster.PI with the file's contents.
		csMaster.Player_Load();
		return csMaster.PI;
	}
	public static T Get<T>(string path) where T : Component { return Play.Find(path).GetComponent<T>(); }
	/// <summary>
	/// This is the colour the menu gives the current stage's number and a premium water count.
	/// </summary>
	public static readonly Color Gold = new Color(1.0f, 0.8f, 0.0f, 1.0f);
}

/// <summary>The title (csStartManager, csBundleDate, csAudioController), the menu bar (csMenuBase, csMenuManager) and the main screen (csMenuMain).</summary>
public class TitleAndMenuBarTests
{
	/// <summary>
	/// Emptying the static tables and dictionaries means the title scene must fill them itself.
	/// </summary>
	static void Clear_Statics() {
		csAudioController.VC_D.Clear();
		csAudioController.CVC_D.Clear();
		csAudioController.EA_D.Clear();
		csMaster.SI.Clear(); csMaster.CI.Clear(); csMaster.SMI.Clear(); csMaster.II.Clear(); csMaster.SIT.Clear(); csMaster.EN.Clear();
		csBundleDate.CB_Body.Clear();
	}
	/// <summary>
	/// Returns true only when a voice source is registered under this name, is playing, and holds a
	/// clip of the same name.
	/// </summary>
	static bool Voice(string name) { return csAudioController.VC_D.TryGetValue(name, out AudioSource s) && s.isPlaying && s.clip.name == name; }

	[Fact]
	public void Title_loads_the_tables_fades_in_with_its_voices_and_the_start_button_loads_the_menu() {
		Play.Fresh();
		Clear_Statics();
		Host.LoadScene("Title");
		// The tables were cleared beforehand, so these entries show that the title loaded the
		// stage, character and stage-map data.
		Assert.Equal(1380, csMaster.SI[60].open_cost);
		Assert.Equal("角色3", csMaster.CI[3].name);
		Assert.Equal(new ushort[] { 103, 203, 305 }, csMaster.SMI[60].stage_map_num);
		// A first run sets the set-up flag and turns both music and effects on.
		Assert.Equal(1, PlayerPrefs.GetInt("Player_SetUp"));
		Assert.Equal(1, PlayerPrefs.GetInt("Bgm_On"));
		Assert.Equal(1, PlayerPrefs.GetInt("Eff_On"));
		Assert.Equal("CB_Base_1", csBundleDate.CB_Body[1].name);
		Assert.True(csBundleDate.World_Map.ContainsKey("Map_1101"));
		Assert.Same(Play.Find("BundleDate").transform, csAudioController.this_pos);
		// The title starts fully faded out, with Start hidden.
		UIPanel fade = U.Get<UIPanel>(U.T + "PadeOut_Panel");
		Assert.Equal(1f, fade.alpha);
		Assert.False(Play.Shown(U.T + "Main_Panel/Start_Button"));

		// After 20 frames the fade is done and the company voice plays. Start appears only 60
		// frames later, along with the title voice.
		Host.Frames(20);
		Assert.True(fade.alpha <= 0f);
		Assert.True(Voice("hellolapiki_voc_companyvoice001"));
		Assert.False(Play.Shown(U.T + "Main_Panel/Start_Button"));
		Host.Frames(60);
		Assert.True(Voice("hellolapiki_voc_titlevoice001"));
		Assert.True(Play.Shown(U.T + "Main_Panel/Start_Button"));
		Assert.Equal(0f, U.Get<UIPanel>(U.T + "Splash_Panel").alpha);

		// The tap at once hides Start, plays one of two menu voices and starts the game music. The
		// scene still switches only 30 frames later, and BundleDate outlives the title.
		U.Tap(U.T + "Main_Panel/Start_Button");
		Assert.False(Play.Shown(U.T + "Main_Panel/Start_Button"));
		Assert.True(Voice("hellolapiki_voc_mainmenu001") || Voice("hellolapiki_voc_mainmenu002"));
		Assert.Equal("hellolapiki_bgm_gamebgm001", csAudioController.Game_Bgm.audio.clip.name);
		Assert.True(csAudioController.Game_Bgm.audio.isPlaying);
		Assert.Equal("Title", Host.Scene);
		Host.Frames(30);
		Assert.Equal("Main_Menu", Host.Scene);
		Assert.Null(Host.FindPath("Title"));
		Assert.NotNull(Host.FindPath("BundleDate"));
	}

	[Fact]
	public void A_returning_player_keeps_sound_off_the_title_stays_silent_and_exit_quits() {
		Play.Fresh();
		Clear_Statics();
		// For a player already set up with sound off, the title keeps both flags off and plays no
		// voice or music, yet Start still shows after 150 frames.
		PlayerPrefs.SetInt("Player_SetUp", 1);
		PlayerPrefs.SetInt("Bgm_On", 0);
		PlayerPrefs.SetInt("Eff_On", 0);
		Host.LoadScene("Title");
		Host.Frames(150);
		Assert.Equal(0, PlayerPrefs.GetInt("Bgm_On"));
		Assert.Equal(0, PlayerPrefs.GetInt("Eff_On"));
		Assert.Empty(csAudioController.VC_D);
		Assert.Null(csAudioController.Game_Bgm);
		Assert.True(Play.Shown(U.T + "Main_Panel/Start_Button"));

		U.Tap(U.T + "Main_Panel/Exit_Button");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void Menu_bar_shows_coins_and_full_water_and_the_sound_button_mutes_and_unmutes() {
		// A fresh save shows 1000 coins and the full five water, with the refill button's collider
		// off.
		U.Menu();
		Assert.Equal("1000", Play.Text(U.B + "Coin_Count/Coin_Count"));
		Assert.Equal("5", Play.Text(U.B + "Water_Timer/Count"));
		Assert.Equal("充分", Play.Text(U.B + "Water_Timer/Timer"));
		Assert.Equal("icon_water", U.Get<UISprite>(U.B + "Water_Timer/Image_1").spriteName);
		Assert.False(Play.Find(U.B + "Water_Timer/Get_Button").collider.enabled);
		UITexture icon = U.Get<UITexture>(U.B + "Sound_Button/Image_0");
		Assert.Equal("sound_on", icon.mainTexture.name);
		Assert.True(csAudioController.Game_Bgm.audio.isPlaying);

		// Each tap flips both prefs, the icon and the music together.
		U.Tap(U.B + "Sound_Button");
		Assert.Equal(0, PlayerPrefs.GetInt("Bgm_On"));
		Assert.Equal(0, PlayerPrefs.GetInt("Eff_On"));
		Assert.Equal("sound_off", icon.mainTexture.name);
		Assert.False(csAudioController.Game_Bgm.audio.isPlaying);

		U.Tap(U.B + "Sound_Button");
		Assert.Equal(1, PlayerPrefs.GetInt("Bgm_On"));
		Assert.Equal(1, PlayerPrefs.GetInt("Eff_On"));
		Assert.Equal("sound_on", icon.mainTexture.name);
		Assert.True(csAudioController.Game_Bgm.audio.isPlaying);
	}

	[Fact]
	public void Water_below_five_counts_down_and_the_end_of_the_countdown_adds_one() {
		// Three water and a last play 1790 seconds back leave under ten seconds on the countdown.
		// Below five water the refill button is live.
		U.Menu(() => U.Edit(pi => { pi.water_count = 3; pi.last_play_time = U.Ago(1790); return pi; }));
		Assert.Equal("3", Play.Text(U.B + "Water_Timer/Count"));
		Assert.Matches("^00:0[6-9]$", Play.Text(U.B + "Water_Timer/Timer"));
		Assert.True(Play.Find(U.B + "Water_Timer/Get_Button").collider.enabled);

		// The game clock runs faster than the wall clock here: let the wall clock pass the half hour too.
		U.Edit(pi => { pi.last_play_time = U.Ago(1801); return pi; });
		// The 330 frames end the countdown: water goes to 4 and is saved, and the next countdown
		// starts near 30:00.
		Host.Frames(330);
		Assert.Equal(4, csMaster.PI.water_count);
		Assert.Equal("4", Play.Text(U.B + "Water_Timer/Count"));
		Assert.Matches("^(30:00|29:5[0-9])$", Play.Text(U.B + "Water_Timer/Timer"));
		Assert.Equal(4, U.Saved().water_count);
	}

	[Fact]
	public void Free_water_windows_show_an_endless_red_countdown_and_count_their_five_second_ticks() {
		ushort today = (ushort)DateTime.Now.Day;
		// 700 five-second ticks make 3500 seconds, and the red label reads 01:40 or a little less,
		// which puts this window at 3600 seconds. The infinity icon replaces the count and the
		// refill button stays off.
		U.Menu(() => U.Edit(pi => { pi.water_count = 2; pi.water_60_free = 1; pi.water_60_free_5sec = 700; pi.water_free_day = today; return pi; }));
		Assert.Equal("", Play.Text(U.B + "Water_Timer/Count"));
		Assert.Equal("icon_water_infinity", U.Get<UISprite>(U.B + "Water_Timer/Image_1").spriteName);
		Assert.Equal(Color.red, U.Get<UILabel>(U.B + "Water_Timer/Timer").color);
		Assert.Matches("^01:(3[5-9]|40)$", Play.Text(U.B + "Water_Timer/Timer"));
		Assert.False(Play.Find(U.B + "Water_Timer/Get_Button").collider.enabled);
		// The 150 frames add one tick, and the tick is kept in the save.
		Host.Frames(150);
		Assert.Equal(701, csMaster.PI.water_60_free_5sec);
		Assert.Equal(701, U.Saved().water_60_free_5sec);

		// 300 ticks make 1500 seconds, and 05:00 or just under puts this window at 1800 seconds.
		// Unlike the other window, it leaves the refill button live.
		U.Menu(() => U.Edit(pi => { pi.water_count = 2; pi.water_30_free = 1; pi.water_30_free_5sec = 300; pi.water_free_day = today; return pi; }));
		Assert.Equal("", Play.Text(U.B + "Water_Timer/Count"));
		Assert.Matches("^0(5:00|4:5[5-9])$", Play.Text(U.B + "Water_Timer/Timer"));
		Assert.True(Play.Find(U.B + "Water_Timer/Get_Button").collider.enabled);

		// A window used up shows the water count again.
		U.Menu(() => U.Edit(pi => { pi.water_count = 2; pi.water_30_free = 1; pi.water_30_free_5sec = 360; pi.water_free_day = today; pi.last_play_time = U.Ago(100); return pi; }));
		// 360 ticks make 1800 seconds, so the window is spent.
		Assert.Equal("2", Play.Text(U.B + "Water_Timer/Count"));
		Assert.Equal("icon_water", U.Get<UISprite>(U.B + "Water_Timer/Image_1").spriteName);
	}

	[Fact]
	public void Premium_refill_fills_the_water_when_the_countdown_ends() {
		// With bronze premium the count turns gold. When the countdown ends, the water fills to 5
		// rather than 3, and the premium pop-up shows.
		U.Menu(() => U.Edit(pi => { pi.premium_bronze = 1; pi.water_count = 2; pi.last_play_time = U.Ago(1797); return pi; }));
		Assert.Equal(U.Gold, U.Get<UILabel>(U.B + "Water_Timer/Count").color);
		Host.Frames(90);
		Assert.Equal(5, csMaster.PI.water_count);
		Assert.True(Play.Shown(U.P + "Water_Premium"));
		Assert.Equal("5", Play.Text(U.B + "Water_Timer/Count"));
		Assert.Equal("充分", Play.Text(U.B + "Water_Timer/Timer"));
		Assert.Equal(5, U.Saved().water_count);
	}

	[Fact]
	public void Back_closes_a_pop_up_then_the_stage_info_then_the_character_menu_and_only_then_asks_to_quit() {
		U.Menu();
		// Tapping stage 2 while stage 1's info is open puts the unlock pop-up on top, so Escape
		// has two layers to close.
		U.Tap(U.S + "Stage_1");
		U.Tap(U.S + "Stage_2");
		Assert.True(Play.Shown(U.P + "Stage_Get"));
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Shown(U.P + "Stage_Get"));
		Assert.True(Play.Shown(U.I));
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Shown(U.I));
		Assert.False(Play.Logged("ExitWithUI"));

		// The character menu replaces the main screen, and Escape swaps them back.
		U.Tap(U.N + "Character_Button");
		Assert.True(Play.Shown(U.M + "Character"));
		Assert.False(Play.Shown(U.N));
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Shown(U.N));
		Assert.False(Play.Shown(U.M + "Character"));
		Assert.False(Play.Logged("ExitWithUI"));

		// With nothing left open, Escape makes the logged ExitWithUI call instead of quitting.
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Logged("MiguSDKBilling.ExitWithUI"));
		Assert.False(Host.Quit);
	}

	[Fact]
	public void Main_screen_shows_the_chosen_characters_model_name_and_grade_and_turns_it_on_a_tap() {
		// The default save shows character 1 with the class 1 icon and three model clones in a
		// fixed order. It offers all three premium tiers.
		U.Menu();
		Assert.Equal("角色1", Play.Text(U.N + "Name/Text_0"));
		Assert.Equal("icon_class_1", U.Get<UISprite>(U.N + "Name/Image_1").spriteName);
		Transform body = Play.Find(U.N + "Character_Boss/Character_Boss/Body_Pos").transform;
		Assert.Equal(new[] { "CB_Base_1(Clone)", "CH_Base_1(Clone)", "CR_Base_1(Clone)" },
			Enumerable.Range(0, body.childCount).Select(i => body.GetChild(i).name));
		for (int i = 1; i <= 3; i++) {
			Assert.False(Play.Shown(U.N + "Preminum_Get_" + i));
			Assert.True(Play.Shown(U.N + "Premium_Button_" + i));
		}

		Animation turn = Play.Find(U.N + "Character_Boss/Character_Boss").animation;
		Assert.Equal("Character_Idle", turn.playing);
		// A tap plays the turn animation and the character's voice, and 30 frames later the
		// character is idle again.
		U.Tap(U.N + "Character_Boss/Character_Boss");
		Assert.Equal("Character_Rot", turn.playing);
		Assert.True(csAudioController.CVC_D["hellolapiki_voc_ch001_eatlevel001"].isPlaying);
		Host.Frames(30);
		Assert.Equal("Character_Idle", turn.playing);
	}

	[Fact]
	public void Main_screen_follows_a_saved_character_and_premium_tiers_and_a_refresh_replaces_the_model() {
		// Character 3 is bought and chosen, with silver and gold premium set. Tiers 2 and 3 then
		// show Preminum_Get in place of their buttons, while tier 1 is still offered.
		U.Menu(() => {
			U.Edit(pi => { pi.character_num = 3; pi.premium_silver = 1; pi.premium_gold = 1; return pi; });
			csMaster.Character_Info c = csMaster.CI[3]; c.buy_ok = 1; csMaster.CI[3] = c;
		});
		Assert.Equal("角色3", Play.Text(U.N + "Name/Text_0"));
		Assert.Equal("icon_class_2", U.Get<UISprite>(U.N + "Name/Image_1").spriteName);
		Transform body = Play.Find(U.N + "Character_Boss/Character_Boss/Body_Pos").transform;
		Assert.Equal("CB_Base_3(Clone)", body.GetChild(0).name);
		Assert.True(Play.Shown(U.N + "Premium_Button_1"));
		Assert.False(Play.Shown(U.N + "Preminum_Get_1"));
		for (int i = 2; i <= 3; i++) {
			Assert.True(Play.Shown(U.N + "Preminum_Get_" + i));
			Assert.False(Play.Shown(U.N + "Premium_Button_" + i));
		}

		// Buying an item refreshes the main screen, which builds the model anew.
		U.Tap(U.S + "Stage_1");
		// After the refresh the body still has three children, now built from character 3.
		U.Tap(U.I + "Item_1");
		Assert.Equal(3, body.childCount);
		Assert.Equal("CH_Base_3(Clone)", body.GetChild(1).name);
	}
}

/// <summary>Stage select (csMenuStage, csMenuStagePop, csMenuManager's Stage_Get and World_Get) and stage info with items (csMenuStageInfo, csMenuManager.Item).</summary>
public class StageSelectTests
{
	/// <summary>
	/// Stage buttons are numbered by their place in the shown world, so button 1 can stand for
	/// stage 16 or 46.
	/// </summary>
	static bool Locked(int button) { return U.Get<UISprite>(U.S + "Stage_" + button + "/Lock_Image").enabled; }
	static bool Tappable(int button) { return Play.Find(U.S + "Stage_" + button).collider.enabled; }
	static string Number(int button) { return Play.Text(U.S + "Stage_" + button + "/Text_0"); }
	static Color Pearl(string path) { return U.Get<UISprite>(path).color; }
	static string Coins() { return Play.Text(U.B + "Coin_Count/Coin_Count"); }

	[Fact]
	public void Stage_select_shows_world_one_and_the_first_locked_stage_is_bought_with_coins() {
		// On a fresh save, stage 1 is playable, with a gold number and grey pearls. Stage 2 is
		// locked but tappable and has no number, and stage 3 is locked and does not respond.
		U.Menu();
		Assert.Equal("icon_stage_fever_open", U.Get<UISprite>(U.S + "Stage_Button_1/Image_0").spriteName);
		Assert.Equal("icon_stage_nomal_close", U.Get<UISprite>(U.S + "Stage_Button_2/Image_0").spriteName);
		Assert.Equal("0", Play.Text(U.S + "Text_0"));
		Assert.Equal("1", Number(1));
		Assert.Equal(U.Gold, U.Get<UILabel>(U.S + "Stage_1/Text_0").color);
		Assert.False(Locked(1));
		Assert.Equal(Color.gray, Pearl(U.S + "Stage_1/Pearl_Image_1"));
		Assert.True(Locked(2) && Tappable(2));
		Assert.Equal("", Number(2));
		Assert.True(Locked(3));
		Assert.False(Tappable(3));
		Assert.True(U.Get<UISprite>(U.S + "Stage_Button_4/Image_4").enabled);

		U.Tap(U.S + "Stage_1");
		Assert.True(Play.Shown(U.I));
		U.Tap(U.I + "Close_Button");
		Assert.False(Play.Shown(U.I));

		// Unlocking stage 2 costs 220, so 1000 − 220 leaves 780, which is saved. The tappable lock
		// then moves on to stage 3.
		U.Tap(U.S + "Stage_2");
		Assert.True(Play.Shown(U.P + "Stage_Get"));
		Assert.Equal("220", Play.Text(U.P + "Stage_Get/Get_Button/Text_0"));
		U.Tap(U.P + "Stage_Get/Get_Button");
		Assert.False(Play.Shown(U.P + "Stage_Get"));
		Assert.Equal("780", Coins());
		Assert.Equal("2", Number(2));
		Assert.False(Locked(2));
		Assert.Equal(U.Gold, U.Get<UILabel>(U.S + "Stage_2/Text_0").color);
		Assert.True(Locked(3) && Tappable(3));
		Assert.Equal(780u, U.Saved().coin_count);
		Assert.Equal(1, csMaster.SI[2].open_ok);

		U.Tap(U.S + "Stage_2");
		Assert.True(Play.Shown(U.I));
		Assert.Equal("第2关", Play.Text(U.I + "Text_0"));
	}

	[Fact]
	public void Unlocking_with_too_few_coins_shows_the_shortage_pop_up_and_a_later_locked_stage_does_nothing() {
		// 100 coins fall short of 220. The shortage pop-up replaces the unlock pop-up, and nothing
		// is spent or opened.
		U.Menu(() => U.Edit(pi => { pi.coin_count = 100; return pi; }));
		U.Tap(U.S + "Stage_2");
		U.Tap(U.P + "Stage_Get/Get_Button");
		Assert.True(Play.Shown(U.P + "Coin_Shortage_1000"));
		Assert.False(Play.Shown(U.P + "Stage_Get"));
		Assert.Equal("100", Coins());
		Assert.Equal(100u, U.Saved().coin_count);
		Assert.Equal(0, csMaster.SI[2].open_ok);
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Shown(U.P + "Coin_Shortage_1000"));

		// Only the first locked stage responds, so stage 3 opens nothing.
		U.Tap(U.S + "Stage_3");
		Assert.False(Play.Shown(U.P + "Stage_Get"));
		Assert.False(Play.Shown(U.I));

		// World 2's first button is its first locked stage, but stage 15 is shut too.
		U.Tap(U.S + "Stage_Button_2");
		Assert.Equal("icon_stage_fever_open", U.Get<UISprite>(U.S + "Stage_Button_2/Image_0").spriteName);
		Assert.True(Locked(1) && Tappable(1));
		Assert.False(Tappable(2));
		// Although locked and tappable, this button opens neither pop-up.
		U.Tap(U.S + "Stage_1");
		Assert.False(Play.Shown(U.P + "Stage_Get"));
		Assert.False(Play.Shown(U.I));
	}

	[Fact]
	public void World_four_opens_for_8000_coins_and_a_shortfall_above_1000_offers_the_larger_pack() {
		// World 4 costs 8000. From 1000, the 7000 shortfall offers the 5000 pack, and from 7500,
		// the 500 shortfall offers the 1000 pack. From 8000 it is bought, leaving 0 and opening
		// stage 46.
		U.Menu();
		U.Tap(U.S + "Stage_Button_4");
		Assert.True(Play.Shown(U.P + "World_Get"));
		U.Tap(U.P + "World_Get/Get_Button");
		Assert.True(Play.Shown(U.P + "Coin_Shortage_5000"));
		Assert.Equal("1000", Coins());
		Assert.Equal(0, csMaster.SI[46].open_ok);
		Play.Key(KeyCode.Escape);

		U.Edit(pi => { pi.coin_count = 7500; return pi; });
		U.Tap(U.S + "Stage_Button_4");
		U.Tap(U.P + "World_Get/Get_Button");
		Assert.True(Play.Shown(U.P + "Coin_Shortage_1000"));
		Play.Key(KeyCode.Escape);

		U.Edit(pi => { pi.coin_count = 8000; return pi; });
		U.Tap(U.S + "Stage_Button_4");
		U.Tap(U.P + "World_Get/Get_Button");
		Assert.False(Play.Shown(U.P + "World_Get"));
		Assert.Equal("0", Coins());
		Assert.False(U.Get<UISprite>(U.S + "Stage_Button_4/Image_4").enabled);
		Assert.Equal(0u, U.Saved().coin_count);
		Assert.Equal(1, csMaster.SI[46].open_ok);

		// World 4 then shows stage 46 first, open, with the next stage as the tappable lock.
		U.Tap(U.S + "Stage_Button_4");
		Assert.Equal("icon_stage_fever_open", U.Get<UISprite>(U.S + "Stage_Button_4/Image_0").spriteName);
		Assert.Equal("46", Number(1));
		Assert.False(Locked(1));
		Assert.True(Locked(2) && Tappable(2));
	}

	[Fact]
	public void Pearls_and_the_world_shown_first_follow_the_save() {
		// Stages 1–10 with three pearls and 11–15 with one give 30 + 5 = 35. Stage 16 is open but
		// not cleared, which makes world 2 the first world shown, with 16 as its gold current
		// stage.
		U.Menu(() => {
			for (ushort i = 1; i <= 15; i++) U.Stage(i, 1, 1, (ushort)(i <= 10 ? 3 : 1));
			U.Stage(16, 1, 0, 0);
		});
		Assert.Equal("icon_stage_fever_open", U.Get<UISprite>(U.S + "Stage_Button_2/Image_0").spriteName);
		Assert.Equal("35", Play.Text(U.S + "Text_0"));
		Assert.Equal("16", Number(1));
		Assert.Equal(U.Gold, U.Get<UILabel>(U.S + "Stage_1/Text_0").color);
		Assert.True(Locked(2) && Tappable(2));
		// All three pearl images of world 1 are white, while those of world 2 are grey.
		for (int j = 1; j <= 3; j++) {
			Assert.Equal(Color.white, Pearl(U.S + "Stage_Button_1/Image_" + j));
			Assert.Equal(Color.gray, Pearl(U.S + "Stage_Button_2/Image_" + j));
		}

		// World 1 holds no current stage, so its numbers are white, and stage 11 lights one pearl
		// of three.
		U.Tap(U.S + "Stage_Button_1");
		Assert.Equal("1", Number(1));
		Assert.Equal(Color.white, U.Get<UILabel>(U.S + "Stage_1/Text_0").color);
		Assert.Equal(Color.white, Pearl(U.S + "Stage_10/Pearl_Image_3"));
		Assert.Equal(Color.white, Pearl(U.S + "Stage_11/Pearl_Image_1"));
		Assert.Equal(Color.gray, Pearl(U.S + "Stage_11/Pearl_Image_2"));
		Assert.False(Locked(15));

		// In the stage info, the earned pearl and the unearned one use different sprites.
		U.Tap(U.S + "Stage_11");
		Assert.Equal("image_pearl_2", U.Get<UISprite>(U.I + "Pearl_Image_1").spriteName);
		Assert.Equal("image_pearl_1", U.Get<UISprite>(U.I + "Pearl_Image_2").spriteName);
	}

	[Fact]
	public void Stage_info_shows_the_goal_and_items_and_an_item_is_bought_and_given_back() {
		// Stage 1's info shows its goal and item prices of 350, 500 and 700, with nothing bought
		// and no description.
		U.Menu();
		U.Tap(U.S + "Stage_1");
		Assert.Equal("第1关", Play.Text(U.I + "Text_0"));
		Assert.Equal("获得10个饺子", Play.Text(U.I + "Text_2"));
		Assert.Equal("image_pearl_1", U.Get<UISprite>(U.I + "Pearl_Image_1").spriteName);
		Assert.Equal("游泳镜", Play.Text(U.I + "Item_2/Text_0"));
		Assert.Equal(new[] { "350", "500", "700" }, new[] { 1, 2, 3 }.Select(i => Play.Text(U.I + "Item_" + i + "/Text_1")));
		Assert.False(U.Get<UISprite>(U.I + "Item_1/Image_2").enabled);
		Assert.Equal("", Play.Text(U.I + "Text_4"));

		// Buying item 1 takes 350, leaving 650, and marks it. Its price label then reads 365.
		U.Tap(U.I + "Item_1");
		Assert.Equal(650u, csMaster.PI.coin_count);
		Assert.Equal("650", Coins());
		Assert.Equal("365", Play.Text(U.I + "Item_1/Text_1"));
		Assert.True(U.Get<UISprite>(U.I + "Item_1/Image_2").enabled);

		// The info button shows item 2's description, which stays when item 1 is tapped again.
		U.Tap(U.I + "Item_2/Info_Button");
		Assert.Equal("防墨汁", Play.Text(U.I + "Text_4"));

		// A second tap gives back the 350 and restores the label.
		U.Tap(U.I + "Item_1");
		Assert.Equal("1000", Coins());
		Assert.Equal("350", Play.Text(U.I + "Item_1/Text_1"));
		Assert.False(U.Get<UISprite>(U.I + "Item_1/Image_2").enabled);
		Assert.Equal("防墨汁", Play.Text(U.I + "Text_4"));
	}

	[Fact]
	public void Buying_an_item_with_too_few_coins_shows_the_shortage_pop_up_and_takes_nothing() {
		// 400 coins fall short of item 2's 500, so the shortage pop-up shows and nothing is bought
		// or changed.
		U.Menu(() => U.Edit(pi => { pi.coin_count = 400; return pi; }));
		U.Tap(U.S + "Stage_1");
		U.Tap(U.I + "Item_2");
		Assert.True(Play.Shown(U.P + "Coin_Shortage_1000"));
		Assert.Equal(400u, csMaster.PI.coin_count);
		Assert.Equal(0, csMaster.II[2].buy_ok);
		Assert.Equal("500", Play.Text(U.I + "Item_2/Text_1"));
		Assert.False(U.Get<UISprite>(U.I + "Item_2/Image_2").enabled);
	}

	[Fact]
	public void Leaving_the_stage_info_gives_back_the_coins_of_bought_items() {
		U.Menu();
		// Items 1 and 2 cost 350 + 500 = 850, leaving 150.
		void Buy_Two() {
			U.Tap(U.S + "Stage_1");
			U.Tap(U.I + "Item_1");
			U.Tap(U.I + "Item_2");
			Assert.Equal("150", Coins());
		}
		void Given_Back() {
			Assert.Equal("1000", Coins());
			Assert.Equal(1000u, csMaster.PI.coin_count);
			Assert.Equal(new ushort[] { 0, 0 }, new[] { csMaster.II[1].buy_ok, csMaster.II[2].buy_ok });
			Assert.Equal(new ushort[] { 350, 500 }, new[] { csMaster.II[1].cost, csMaster.II[2].cost });
		}

		// Closing, tapping a stage again, opening the character menu and pressing Escape each give
		// back the coins, clear buy_ok and restore the costs.
		Buy_Two();
		U.Tap(U.I + "Close_Button");
		Assert.False(Play.Shown(U.I));
		Given_Back();

		Buy_Two();
		U.Tap(U.S + "Stage_1");
		Given_Back();

		// Stage 1's info is open again at this point, so the items are bought directly before
		// leaving for the character menu.
		U.Tap(U.I + "Item_1");
		U.Tap(U.I + "Item_2");
		U.Tap(U.N + "Character_Button");
		Given_Back();
		U.Tap(U.M + "Character/Back_Button");

		Buy_Two();
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Shown(U.I));
		Given_Back();
	}
}
