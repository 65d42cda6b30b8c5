/*
 * Plays the stage-1 game scene from start to end through its UI, keys and messages. GameScenePlay
 * holds the shared steps: Playing builds the scene and runs 30 frames until the clock is on,
 * Start_From_Menu goes there through the menu, and Tap clicks a button and waits out its bounce.
 * Each test class then checks one part: set-up, flippers, on-screen displays, stage end, pause,
 * and the debug overlay. The tests read and set static state in csMaster, csObjectBank and
 * Time.timeScale, and they rely on frame counts at 30 frames a second, so a changed duration in
 * the game shows up here as a changed frame count.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static GameScenePlay;

/// <summary>The game scene of stage 1 as the program reaches it, and the paths into it.</summary>
static class GameScenePlay
{
	/// <summary>
	/// Path prefixes: e.g. U + "Panel/Pause_Button" is
	/// "Main_UI/Camera/Fixed_Anchor/Panel/Pause_Button".
	/// </summary>
	public const string U = "Main_UI/Camera/Fixed_Anchor/", S = "Sub_UI/Camera/";
	public static GameObject Sub { get { return Play.Find("Sub_UI"); } }
	public static GameObject Main { get { return Play.Find("Main_UI"); } }

	/// <summary>Stage 1 from the menu, past the drop's blend: the clock runs.</summary>
	public static void Playing() {
		// These are static flags, cleared before the scene is built so a side held in an earlier
		// test does not carry over.
		csTouch.left_bar_active = csTouch.right_bar_active = false;
		Play.Game();
		Host.Frames(30);
		Assert.True(csMaster.time_switch);
	}
	public static void Start_From_Menu() {
		Play.Click(Play.Stage_Path + "Stage_1");
		Host.Frames(30);
		Play.Click(Play.Stage_Path + "Stage_Info/Start_Button");
		// Up to 100 steps while the scene loads; the bound stops a stuck load from looping
		// forever, and the assertion after it reports the failure.
		for (int i = 0; i < 100 && Host.Scene != "Main_Game"; i++) Host.Step();
		Assert.Equal("Main_Game", Host.Scene);
	}
	/// <summary>A tap on a game-scene button: csMainOnClick sends after its bounce, which runs even while paused.</summary>
	public static void Tap(string path) {
		Play.Click(path);
		Host.Frames(25);
	}
	/// <summary>
	/// Reads the renderer's enabled flag, so a label can exist and still count as unlit.
	/// </summary>
	public static bool Lit(string path) { return Play.Find(path).renderer.enabled; }
}

/// <summary>csObjectBank, csManager, csPlayerStart, csPlayerDummy, csCamera, csEventManager, csMoveIconManager set the game scene up.</summary>
public class GameSceneSetUpTests
{
	[Fact]
	public void Starting_stage_1_builds_pools_and_levels_drops_the_player_and_counts_Ready_Go_into_the_clock() {
		Play.Menu();
		Start_From_Menu();
		// Thirty left bars, 200 world-1 food pieces and 15 stage levels are built, and the fifth
		// level uses map 101.
		Assert.Equal(30, csObjectBank.Bar_Obj.left_bar.Count);
		Assert.Equal(200, csObjectBank.World_Obj[1].eat_1.Count);
		Assert.Equal(15, csBundleDate.Stage_Level.Count);
		Assert.Equal(101, csBundleDate.Stage_Level[4].map_num);
		Assert.Equal("第1关", Play.Text(U + "Panel/Resume/Stage_Set/Stage_Text_0"));
		Assert.Equal("获得10个饺子", Play.Text(U + "Panel/Resume/Stage_Set/Stage_Text_1"));
		Assert.True(Play.Shown("Player_Boss/Player_Sub/Player_Pos/Player_Model"));
		Assert.True(Play.Shown("Event_Player_Boss/Player_Model"));

		// After 45 more frames, Ready is lit, Go is not, and the event player is still above −5.
		Host.Frames(45);
		Assert.True(Lit(S + "MoveText_Boss/MoveText_Sub_Ready/Ready"));
		Assert.False(Lit(S + "MoveText_Boss/MoveText_Sub_Go/Go"));
		Assert.True(csObjectBank.event_player_boss_pos.position.y > -5);
		Assert.Equal(2, csMaster.map_num);
		Assert.True(Play.Shown("Map_Bank/This"));

		// After 42 more frames, Go replaces Ready and the event player has dropped to −50, but the
		// clock is still off.
		Host.Frames(42);
		Assert.False(Lit(S + "MoveText_Boss/MoveText_Sub_Ready/Ready"));
		Assert.True(Lit(S + "MoveText_Boss/MoveText_Sub_Go/Go"));
		Assert.Equal(-50, csObjectBank.event_player_boss_pos.position.y);
		Assert.False(csMaster.time_switch);

		// After 21 more frames, the clock runs and the main camera has taken over; a timer just
		// below 150 still shows "150", since the display rounds up.
		Host.Frames(21);
		Assert.False(Lit(S + "MoveText_Boss/MoveText_Sub_Go/Go"));
		Assert.False(Play.Find(U + "Panel/Resume/Button_Set/No_Escape_Button").activeSelf);
		Assert.True(csMaster.time_switch);
		Assert.True(csObjectBank.main_camera_pos.camera.enabled);
		Assert.False(csObjectBank.event_camera_pos.camera.enabled);
		Assert.Equal("150", Play.Text(S + "Time_Text"));
		Assert.True(csMaster.timer < 150);
	}

	[Fact]
	public void A_second_start_from_the_menu_rebuilds_the_pools_and_restarts_the_clock_and_section_count() {
		Playing();
		Tap(U + "Panel/Pause_Button");
		Tap(U + "Panel/Resume/Button_Set/Menu_Button");
		// Sixty frames reach the menu, and the timeScale of 0 set by the pause is back to 1.
		Host.Frames(60);
		Assert.Equal("Main_Menu", Host.Scene);
		Assert.Equal(1f, Time.timeScale);
		Start_From_Menu();
		Assert.Equal(30, csObjectBank.Bar_Obj.left_bar.Count);
		// Every left bar is rebuilt and parked under the bank, with none left destroyed from the
		// previous scene.
		Assert.All(csObjectBank.Bar_Obj.left_bar, b => Assert.True(b != null && b.transform.parent == csObjectBank.object_bank));
		Assert.Equal(150f, csMaster.timer);
		Assert.False(csMaster.time_switch);
		// The clock and the emergency-escape count are back to their starting values.
		Assert.Equal(1, csMaster.escape_cannon);
		Host.Frames(20);
		Assert.Equal(1, csMaster.stage);
	}
}

/// <summary>csTouch, csButtonMessage, csTestMove, csBar_Left/Right, csAccelLeft/Right.</summary>
public class FlipperTests
{
	// A flipper as a level prefab holds it: placed in the running scene, it registers itself in Awake.
	static GameObject Bar<T>() where T : Component {
		GameObject bar = new GameObject(typeof(T).Name);
		bar.transform.parent = Play.Find("Map_Bank/This").transform;
		bar.AddComponent<T>();
		return bar;
	}
	/// <summary>
	/// The left bar rests at 30 and swings to −30; the right bar rests at −30 and swings to 30.
	/// </summary>
	static float Target(GameObject bar) { return bar.hingeJoint.spring.targetPosition; }

	[Fact]
	public void Arrow_keys_and_touch_areas_swing_their_own_flipper_and_letting_go_drops_it() {
		Playing();
		GameObject left = Bar<csBar_Left>(), right = Bar<csBar_Right>();
		// One step lets the new bars register and take their rest positions.
		Host.Step();
		Assert.Equal(30, Target(left));
		Assert.Equal(-30, Target(right));

		Host.PressKey(KeyCode.LeftArrow);
		Host.Step();
		// The left arrow swings only the left bar; the right one stays at −30.
		Assert.Equal(-30, Target(left));
		Assert.Equal(-30, Target(right));
		Host.ReleaseKey(KeyCode.LeftArrow);
		Host.Step();
		Assert.Equal(30, Target(left));

		Host.PressKey(KeyCode.RightArrow);
		Host.Step();
		Assert.Equal(30, Target(right));
		Host.ReleaseKey(KeyCode.RightArrow);
		Host.Step();
		Assert.Equal(-30, Target(right));

		// A held touch area swings the bar on its side just as its arrow key does.
		Play.Press(U + "Panel/Touch/Main_Left", true);
		Host.Step();
		Assert.Equal(-30, Target(left));
		Play.Press(U + "Panel/Touch/Main_Left", false);
		Host.Step();
		Assert.Equal(30, Target(left));
		Play.Press(U + "Panel/Touch/Fever_Right", true);
		Host.Step();
		Assert.Equal(30, Target(right));
		// Fever_Right swings only the right bar.
		Assert.Equal(30, Target(left));
		Play.Press(U + "Panel/Touch/Fever_Right", false);
		Host.Step();
		Assert.Equal(-30, Target(right));
	}

	[Fact]
	public void Every_registered_bar_takes_the_bar_size_and_its_collider_when_the_next_section_starts() {
		Playing();
		GameObject left = Bar<csBar_Left>();
		csMaster.bar_size = 1.5f;
		GameObject right = Bar<csBar_Right>();
		// Both bars show 1.5, though bar_size changed after the left bar was placed, and before
		// any step.
		Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), left.transform.localScale);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), right.transform.localScale);
		Assert.False(left.collider.enabled);
		Assert.False(right.collider.enabled);

		// Moving the player to z 60 starts section 2 within one step, and both colliders turn on
		// there.
		csObjectBank.player_boss_pos.position = new Vector3(0, 0, 60);
		Host.Step();
		Assert.Equal(2, csMaster.stage);
		Assert.True(left.collider.enabled);
		Assert.True(right.collider.enabled);

		// Turning the bar off and on resets it to its rest position with its collider off.
		left.SetActive(false);
		left.SetActive(true);
		Assert.False(left.collider.enabled);
		Assert.Equal(30, Target(left));
	}

	[Fact]
	public void An_accel_pad_lights_and_pushes_the_ball_only_while_its_side_is_held() {
		Playing();
		Transform player = csObjectBank.player_boss_pos;
		GameObject pad = new GameObject("Accel_Left");
		pad.transform.position = player.position;
		pad.AddComponent<csAccelLeft>();
		Renderer gray = pad.transform.Find("arrow_L_gray").renderer, orange = pad.transform.Find("arrow_L_orange").renderer;
		// The player's collider entering the pad is what lets it push the ball.
		pad.SendMessage("OnTriggerEnter", player.collider);

		// The opposite arrow neither lights the left pad nor pushes the ball.
		Host.PressKey(KeyCode.RightArrow);
		Host.Step();
		Assert.True(gray.enabled);
		Assert.False(orange.enabled);
		Assert.Equal(Vector3.zero, player.rigidbody.velocity);
		Host.ReleaseKey(KeyCode.RightArrow);

		Host.PressKey(KeyCode.LeftArrow);
		Host.Step();
		// Two steps are needed for the push to show, and it equals the pad's forward direction
		// times 100.
		Host.Step();
		Assert.False(gray.enabled);
		Assert.True(orange.enabled);
		Assert.Equal(pad.transform.forward * 100, player.rigidbody.velocity);

		Host.ReleaseKey(KeyCode.LeftArrow);
		Host.Step();
		Assert.True(gray.enabled);
		Assert.False(orange.enabled);

		// A pad placed, or returned to its pool and taken out again, while the bar is held lights at once.
		Host.PressKey(KeyCode.LeftArrow);
		GameObject placed = new GameObject("Accel_Left");
		placed.AddComponent<csAccelLeft>();
		// ReturnObject and then SetActive(true) stand for a trip through the pool.
		pad.SendMessage("ReturnObject");
		pad.SetActive(true);
		Host.Step();
		Assert.True(orange.enabled);
		Assert.True(placed.transform.Find("arrow_L_orange").renderer.enabled);
	}
}

/// <summary>csTimerManager and the Sub_UI scripts: clock, score, pop-ups, bonus, fever, texts, prompts, edges.</summary>
public class InGameDisplayTests
{
	[Fact]
	public void The_clock_counts_down_on_screen_with_the_score_and_shows_time_bonus_penalty_and_points() {
		Playing();
		float start = csMaster.timer;
		csMaster.score = 1234;
		// Thirty frames are one second, so the timer drops by exactly 1 and the text shows its
		// ceiling.
		Host.Frames(30);
		Assert.Equal(start - 1, csMaster.timer, 3);
		Assert.Equal(Mathf.CeilToInt(csMaster.timer).ToString(), Play.Text(S + "Time_Text"));
		Assert.Equal("1234", Play.Text(S + "Score_Text"));

		Sub.SendMessage("Time_Bonus", 3);
		Assert.Equal("+3", Play.Text(S + "Time_Boss/Number_Time_0"));
		Assert.True(Lit(S + "Time_Boss/Number_Time_0"));
		Sub.SendMessage("Active_Point_Obj", "-350");
		// Two pop-ups in a row fill slots 0 and 1, in order.
		Sub.SendMessage("Active_Point_Obj", "+600");
		Assert.Equal("-350", Play.Text(S + "Point_Boss/Number_Point_0"));
		Assert.Equal("+600", Play.Text(S + "Point_Boss/Number_Point_1"));
		Sub.SendMessage("Size_Up");
		Assert.True(Lit(S + "Size_Icon_Boss/Size_Icon"));

		// The penalty changes the timer first, and the message then redraws the text from it.
		csMaster.Dead_Penalty();
		Sub.SendMessage("Dead_Penalty");
		Assert.Equal(Mathf.CeilToInt(csMaster.timer).ToString(), Play.Text(S + "Time_Text"));

		// Forty-six frames just outlast 1.5 s (45 frames), so all the pop-ups have gone.
		Host.Frames(46);
		Assert.False(Lit(S + "Time_Boss/Number_Time_0"));
		Assert.False(Lit(S + "Point_Boss/Number_Point_1"));
		Assert.False(Lit(S + "Size_Icon_Boss/Size_Icon"));
	}

	[Fact]
	public void Switches_hit_in_order_raise_the_score_bonus_and_show_it_and_out_of_order_they_do_not() {
		Playing();
		const string bonus = S + "Score_Bonus_Boss/Bonus_Message/Bonus_Text";
		// Switch 2 with no switch 1 before it changes nothing and shows nothing.
		Sub.SendMessage("Bonus_Score", 2);
		Assert.Equal(1, csMaster.score_bonus);
		Assert.False(Lit(bonus));
		for (int n = 1; n <= 3; n++) {
			Sub.SendMessage("Bonus_Score", n);
			Assert.Equal(n + 1, csMaster.score_bonus);
			// Switch n raises the bonus to n + 1 and shows it, e.g. n = 2 gives "x3".
			Assert.Equal("x" + (n + 1), Play.Text(bonus));
			Assert.True(Lit(bonus));
		}
	}

	[Fact]
	public void The_edge_tints_on_a_fall_and_glows_from_three_quarters_of_the_goal_fading_on_Stage_Over() {
		Playing();
		const string edge = S + "Edge_Color/";
		// Mode 2 shows the tint used on a fall.
		Play.Find(edge).SendMessage("Active", 2);
		Assert.True(Play.Shown(edge + "Edge_Color_Dead"));

		// A count of 7 leaves the glow off and 8 turns it on, so the three-quarter mark of this
		// stage's goal lies between them.
		csMaster.stage_goal_count = 7;
		Sub.SendMessage("Fever_Point");
		Assert.False(Play.Shown(edge + "Edge_Color_Fever"));
		csMaster.stage_goal_count = 8;
		Sub.SendMessage("Fever_Point");
		Assert.True(Play.Shown(edge + "Edge_Color_Fever"));
		Assert.True(Play.Find(S + "MoveText_Boss/MoveText_Sub_Fever").animation.isPlaying);
		Host.Step();
		Material glow = Play.Find(edge + "Edge_Color_Fever/Color_0").renderer.material;
		// After one step the fever glow's alpha is 0.2; after Stage_Over and 15 frames it is about
		// 0.5.
		Assert.Equal(0.2f, glow.color.a, 3);

		Sub.SendMessage("Stage_Over");
		Host.Frames(15);
		Assert.Equal(0.5f, glow.color.a, 1);
	}

	[Fact]
	public void Item_and_skill_texts_show_for_a_second_and_a_half() {
		Playing();
		// Icon 7 shows the bomb text and skill 21 shows "Defence!", each for about 45 frames.
		Sub.SendMessage("Active_Icon", 7);
		Sub.SendMessage("Active_Skill", 21);
		Assert.Equal(csMainGameLocal.bomb_item_text, Play.Text(S + "Icon_Boss/Icon_Text"));
		Assert.Equal("Defence!", Play.Text(S + "Icon_Boss/Skill_Text"));
		Assert.True(Lit(S + "Icon_Boss/Icon_Text"));
		Assert.True(Lit(S + "Icon_Boss/Skill_Text"));
		Host.Frames(46);
		Assert.False(Lit(S + "Icon_Boss/Icon_Text"));
		Assert.False(Lit(S + "Icon_Boss/Skill_Text"));
	}

	[Fact]
	public void Touch_prompts_blink_then_open_the_main_touch_areas_and_fever_mode_opens_only_the_fever_ones() {
		Playing();
		const string touch = U + "Panel/Touch/", prompt = S + "Button_Boss/";
		Func<string, bool> open = name => Play.Find(touch + name).collider.enabled;
		Assert.False(open("Main_Left") || open("Main_Right") || open("Fever_Left") || open("Fever_Right"));

		// Mode 2 shows the prompt, and only after it blinks (55 frames here) does it open the two
		// main areas.
		Sub.SendMessage("Button_Active", 2);
		Assert.Equal(csMainGameLocal.touch_text, Play.Text(prompt + "Button_Touch_0/Touch_Text"));
		Assert.False(open("Main_Left"));
		Host.Frames(55);
		Assert.True(open("Main_Left") && open("Main_Right"));
		Assert.False(open("Fever_Left") || open("Fever_Right"));
		Assert.Equal("", Play.Text(prompt + "Button_Touch_0/Touch_Text"));
		Assert.Equal(Vector3.zero, Play.Find(prompt + "Button_Nomal").transform.localPosition);

		// Mode 3 closes the main areas and opens only the fever ones.
		Sub.SendMessage("Button_Active", 3);
		Assert.False(open("Main_Left") || open("Main_Right"));
		Assert.True(open("Fever_Left") && open("Fever_Right"));
	}
}

/// <summary>The stage ends by time over (one continue offer) or Stage_Over, into the result and back to the menu.</summary>
public class StageEndTests
{
	const string Result = U + "Result_Panel_0/Result/Stage_Boss/";

	[Fact]
	public void Time_over_offers_the_continue_and_a_cancel_shows_the_failed_result_that_returns_to_the_menu() {
		Playing();
		// A timer of 0.5 runs out after 15 frames: the alarm starts within 5, and the continue
		// offer appears once the time is over.
		csMaster.timer = 0.5f;
		Host.Frames(5);
		Assert.True(csAudioController.Alarm_Bgm.audio.isPlaying);
		Assert.False(Play.Shown(U + "Panel/Relay"));
		Host.Frames(15);
		Assert.True(Play.Shown(U + "Panel/Relay"));
		Assert.Equal("免费", Play.Text(U + "Panel/Relay/Relay_Button/Text_0"));
		// Time is stopped while the offer is open, and the clock shows "0".
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("0", Play.Text(S + "Time_Text"));

		Tap(U + "Panel/Relay/Cancel_Button");
		Assert.False(Play.Shown(U + "Panel/Relay"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(csMaster.game_over);
		Assert.False(csAudioController.Alarm_Bgm.audio.isPlaying);
		Host.Frames(60);
		Assert.Equal("任务失败", Play.Text(Result + "Label_Clear"));
		Assert.Equal("0", Play.Text(Result + "Label_Reward"));
		// The failed result leaves stage 2 closed.
		Assert.Equal(0, csMaster.SI[2].open_ok);

		// The menu button is read from the second result panel, not the first.
		Tap(U + "Result_Panel_1/Result/Menu_Button");
		Host.Frames(5);
		Assert.Equal("Main_Menu", Host.Scene);
	}

	[Fact]
	public void Stage_Over_gives_a_cleared_result_with_pearls_and_reward_and_opens_and_saves_the_next_stage() {
		Playing();
		// Kept so the reward can be checked as a gain.
		uint coins = csMaster.PI.coin_count;
		Sub.SendMessage("Stage_Over");
		Assert.True(csMaster.stage_clear);
		Assert.False(csMaster.time_switch);
		Assert.True(Lit(S + "MoveText_Boss/MoveText_Sub_Fever/Clear"));
		Assert.False(Play.Shown(U + "Panel/Relay"));

		Host.Frames(80);
		Assert.Equal("任务成功", Play.Text(Result + "Label_Clear"));
		Assert.Equal("50", Play.Text(Result + "Label_Reward"));
		for (int i = 1; i <= 3; i++) Assert.Equal("image_pearl_2", Play.Find(Result + "Stage_Clear_" + i).GetComponent<UISprite>().spriteName);
		Assert.Equal(coins + 50, csMaster.PI.coin_count);
		Assert.Equal(1, csMaster.SI[2].open_ok);
		string save = File.ReadAllText(Application.temporaryCachePath + "/Save_Date");
		Assert.Contains("Stage_01_Open_1_Clear_1_Pear_3_Stage_02_Open_1_", save);
		// The coin count is padded to ten digits: e.g. 120 + 50 is saved as
		// "CoinCount_0000000170".
		Assert.Contains("CoinCount_" + (coins + 50).ToString("0000000000"), save);
	}

	[Fact]
	public void An_unanswered_continue_offer_counts_ten_seconds_red_at_the_end_and_closes_into_the_failed_result() {
		Playing();
		csMaster.timer = 0.1f;
		Host.Frames(5);
		const string count = U + "Panel/Relay/Stage_Text_3";
		Assert.True(Play.Shown(U + "Panel/Relay"));
		Host.Frames(200);
		// At 30 frames a second, 200 frames is about 6.7 s of the ten, leaving about 3.3 s, which
		// shows as 4.
		Assert.Equal("4", Play.Text(count));
		Assert.Equal(Color.white, Play.Find(count).GetComponent<UILabel>().color);
		Host.Frames(30);
		// Thirty frames later the count, now near its end, turns red.
		Assert.Equal(Color.red, Play.Find(count).GetComponent<UILabel>().color);
		Host.Frames(90);
		// The offer closes on its own into the failed result, with time running again.
		Assert.False(Play.Shown(U + "Panel/Relay"));
		Assert.True(csMaster.game_over);
		Assert.Equal(1f, Time.timeScale);
	}
}

/// <summary>Pause by Escape or leaving the app, resume, exit, and the emergency escape with its counter.</summary>
public class PauseTests
{
	const string Resume = U + "Panel/Resume", Buttons = Resume + "/Button_Set/";

	[Fact]
	public void Escape_or_leaving_the_app_pauses_the_clock_and_the_pause_buttons_resume_or_exit() {
		Playing();
		// One Escape press opens the pause and a second closes it.
		Play.Key(KeyCode.Escape);
		Assert.True(Play.Shown(Resume));
		Assert.Equal(0f, Time.timeScale);
		float timer = csMaster.timer;
		Host.Frames(10);
		// With timeScale at 0, ten frames leave the timer unchanged.
		Assert.Equal(timer, csMaster.timer);
		Play.Key(KeyCode.Escape);
		Assert.False(Play.Shown(Resume));
		Assert.Equal(1f, Time.timeScale);

		// Losing focus pauses just as Escape does, and the Replay button resumes.
		Main.SendMessage("OnApplicationPause", true);
		Assert.True(Play.Shown(Resume));
		Tap(Buttons + "Replay_Button");
		Assert.False(Play.Shown(Resume));
		Assert.Equal(1f, Time.timeScale);

		Tap(U + "Panel/Pause_Button");
		Assert.True(Play.Shown(Resume));
		Tap(Buttons + "Exit_Button");
		// Exit sets the host's quit flag and still restores timeScale to 1.
		Assert.True(Host.Quit);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void The_emergency_escape_fires_the_cannon_once_and_then_stays_covered() {
		Playing();
		Assert.Equal("剩下次数:1", Play.Text(Buttons + "Escape_Button/Text_1"));
		Play.Key(KeyCode.Escape);
		Tap(Buttons + "Escape_Button");
		// The only escape is used up: the counter shows 0, the cover button is shown, the game
		// resumes, and the ball is free at the cannon's position.
		Assert.Equal(0, csMaster.escape_cannon);
		Assert.Equal("剩下次数:0", Play.Text(Buttons + "Escape_Button/Text_1"));
		Assert.True(Play.Find(Buttons + "No_Escape_Button").activeSelf);
		Assert.False(Play.Shown(Resume));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(csObjectBank.player_boss_pos.rigidbody.isKinematic);
		Assert.Equal(new Vector3(0, -7, 5.1f), Play.Find("Object_Bank/Cannon_0").transform.position);

		// With the count at 0, turning the escape back on leaves it covered.
		Main.SendMessage("Emergency_Escape_Active", true);
		Assert.True(Play.Find(Buttons + "No_Escape_Button").activeSelf);
	}

	[Fact]
	public void Pause_is_refused_at_time_over_and_after_the_stage_is_over() {
		Playing();
		csMaster.timer = 0.1f;
		Host.Frames(5);
		Play.Key(KeyCode.Escape);
		// At time over, neither Escape nor losing focus opens the pause.
		Main.SendMessage("OnApplicationPause", true);
		Assert.False(Play.Shown(Resume));

		// Playing again rebuilds the scene within the same test.
		Playing();
		Sub.SendMessage("Stage_Over");
		Host.Step();
		Play.Key(KeyCode.Escape);
		Main.SendMessage("OnApplicationPause", true);
		Assert.False(Play.Shown(Resume));
	}
}

/// <summary>csConsole's log window and csFPS.</summary>
public class DebugOverlayTests
{
	[Fact]
	public void The_log_window_keeps_the_log_across_scenes_and_the_frame_counter_reads_the_frame_rate() {
		Playing();
		GameObject console = Play.Find("Console");
		console.GetComponent<csConsole>().debug_check = true;
		Debug.Log("in game");
		Host.Step();
		// The log file is written relative to the working directory, which the finally restores
		// even when an assertion fails.
		string dir = Directory.GetCurrentDirectory();
		try {
			Directory.SetCurrentDirectory(Host.DataFolder);
			console.SendMessage("Text");
			string[] lines = File.ReadAllLines("logdata.txt");
			// Key_New was logged earlier while the game started, so the window keeps what came
			// before it was opened.
			Assert.Contains("Key_New", lines);
			Assert.Contains("in game", lines);
			for (int i = 0; i < 10000; i++) Debug.Log("line " + i);
			console.SendMessage("Text");
			// Even after 10000 more lines, the last one is still written.
			Assert.Contains("line 9999", File.ReadAllLines("logdata.txt"));
		}
		finally { Directory.SetCurrentDirectory(dir); }
		// Matches the host's 30 frames a second.
		Assert.InRange(Play.Find("FPS").GetComponent<csFPS>().lastFPS, 30, 31);
		// No log message mentioning csFPS may appear.
		Assert.False(Play.Logged("csFPS"));
	}
}
