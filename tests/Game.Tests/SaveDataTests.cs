/*
 * Checks the save tables and player save through csMaster's static state, with no scene loaded.
 * Each test starts from Play.Fresh, so the save file and PlayerPrefs are empty, and runs the fixed
 * loading order in Load. A first load writes a new save. Later loads read back whatever Free_Save
 * wrote, after water refill has been applied.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>csMaster.Key_Gen and Player_Load make or read the save; water refills by half hours; Free_Save writes it back.</summary>
public class SaveDataTests
{
	/// <summary>
	/// Key_Gen comes before Player_Load, as in Play.Stage.
	/// </summary>
	static void Load() {
		csMaster.Stage_Info_Loading();
		csMaster.Character_Info_Loading();
		csMaster.Base_Info_Loading();
		csMaster.Key_Gen();
		csMaster.Player_Load();
	}
	/// <summary>
	/// Gives the seconds since 2014-01-01, less the given seconds, as ten digits, in the form
	/// last_play_time is written here.
	/// </summary>
	static string Seconds_Ago(int seconds) {
		return ((uint)(DateTime.Now - new DateTime(2014, 1, 1)).TotalSeconds - (uint)seconds).ToString("0000000000");
	}

	[Fact]
	public void The_tables_load_from_resources_and_every_goal_and_skill_text_formats() {
		Play.Fresh();
		Load();
		csMaster.Stage_Map_Loading();
		// string.Format throws if a goal or skill text uses a placeholder that has no argument, so
		// the call alone checks every stage 1..60 and character 1..7.
		for (ushort i = 1; i <= 60; i++) {
			csMaster.Stage_Info si = csMaster.SI[i];
			Assert.InRange(si.stage_type, 1, 2);
			Assert.NotEmpty(string.Format(csMaster.SIT[si.goal_type], csMaster.EN[si.item], si.goal_count));
			Assert.NotEmpty(csMaster.SMI[i].stage_map_num);
		}
		for (ushort i = 1; i <= 7; i++) {
			string.Format(csMaster.CST[csMaster.CI[i].skill_type], csMaster.CI[i].skill_eff);
			// max_size + 1 must be an index into level_eat_step other than index 0 or 1 below it.
			Assert.InRange(csMaster.CI[i].max_size + 1, 2, csMaster.level_eat_step.Length - 1);
		}
	}

	[Fact]
	public void A_first_load_makes_a_new_save_that_a_second_load_reads_back() {
		Play.Fresh();
		Load();
		Assert.True(File.Exists(Application.temporaryCachePath + "/Save_Date"));
		Assert.NotEqual("0", PlayerPrefs.GetString("Key_Code", "0"));
		Assert.Equal(1, csMaster.SI[1].open_ok);
		Assert.Equal(0, csMaster.SI[2].open_ok);
		Assert.Equal(1000u, csMaster.PI.coin_count);
		Assert.Equal(5, csMaster.PI.water_count);
		Assert.Equal(1, csMaster.character_num);
		Assert.Equal(1, csMaster.CI[1].buy_ok);
		Assert.Equal(0, csMaster.CI[2].buy_ok);
		Assert.Equal(350, csMaster.II[1].cost);

		// Clears PI first, so the second load must take its values from the file, not from memory.
		csMaster.PI = new csMaster.Player_Info();
		Load();
		Assert.Equal(1000u, csMaster.PI.coin_count);
		Assert.Equal(5, csMaster.PI.water_count);
	}

	[Fact]
	public void Free_save_writes_a_changed_state_that_player_load_reads_back() {
		Play.Fresh();
		Load();
		csMaster.Player_Info pi = csMaster.PI;
		pi.coin_count = 4321;
		pi.character_num = 3;
		pi.world_4_open = 1;
		csMaster.PI = pi;
		csMaster.Stage_Info si = csMaster.SI[7];
		si.open_ok = 1; si.clear_ok = 1; si.pearl_count = 3;
		csMaster.SI[7] = si;
		csMaster.Character_Info ci = csMaster.CI[3];
		ci.buy_ok = 1;
		csMaster.CI[3] = ci;
		csMaster.Free_Save();

		Load();
		Assert.Equal(4321u, csMaster.PI.coin_count);
		Assert.Equal(3, csMaster.character_num);
		Assert.Equal(1, csMaster.PI.world_4_open);
		Assert.Equal(3, csMaster.SI[7].pearl_count);
		Assert.Equal(1, csMaster.SI[7].clear_ok);
		Assert.Equal(1, csMaster.CI[3].buy_ok);
	}

	/// <summary>
	/// For the first case, 3700 s is two whole half hours, so 1 + 2 = 3 water, and the timer is
	/// 1800 - 100 = 1700. Refills stop at 5, as the second and third cases show. In the fourth case
	/// 1000 s refills nothing and leaves a timer of 800.
	/// </summary>
	[Theory]
	[InlineData(1, 2 * 1800 + 100, 3)]
	[InlineData(4, 3 * 1800, 5)]
	[InlineData(0, 9 * 1800, 5)]
	[InlineData(2, 1000, 2)]
	public void Water_below_five_refills_by_whole_half_hours_since_the_last_play(int water, int seconds_ago, int expected) {
		Play.Fresh();
		Load();
		csMaster.Player_Info pi = csMaster.PI;
		pi.water_count = (ushort)water;
		pi.last_play_time = Seconds_Ago(seconds_ago);
		csMaster.PI = pi;
		csMaster.Free_Save();

		Load();
		Assert.Equal(expected, csMaster.PI.water_count);
		// The range allows up to 2 seconds to pass between Seconds_Ago and Player_Load.
		if (expected < 5) Assert.InRange(csMaster.PI.water_timer, 1800 - seconds_ago % 1800 - 2, 1800 - seconds_ago % 1800);
	}
}
