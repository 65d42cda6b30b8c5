/*
 * Checks the scoring, death penalty, timer, bonus, goal and result rules held in csMaster's static
 * fields. Each test starts from Play.Stage(1), then sets fields directly and calls one rule at a
 * time. It asserts both what the rule returns and the fields it writes back.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules in csMaster that the game rests on.</summary>
public class MasterRulesTests
{
	[Fact]
	public void Eating_raises_the_score_and_the_size_across_a_level_step() {
		Play.Stage(1);
		Assert.Equal(1, csMaster.level);
		// At level 1, eating a 6 gives 600 × 1.08 cast to ushort, which is 648, and the same
		// amount becomes the score.
		ushort got = csMaster.Score_Get_In_Eat(6);
		Assert.Equal((ushort)(600 * 1.08f), got);
		Assert.Equal(got, (ushort)csMaster.score);
		Assert.False(csMaster.Size_Up_Is_Ok());
		// Four more eats of 6 reach the size-up point. Level 2 then takes its size and bar values
		// from entry 2 of the step tables.
		for (int i = 0; i < 4; i++) csMaster.Score_Get_In_Eat(6);
		Assert.True(csMaster.Size_Up_Is_Ok());
		Assert.Equal(2, csMaster.level);
		Assert.Equal(csMaster.level_size_step[2], csMaster.character_size);
		Assert.Equal(csMaster.bar_size_step[2], csMaster.bar_size);
	}

	[Fact]
	public void Dead_penalty_takes_a_level_and_five_seconds_unless_a_defence_absorbs_it() {
		Play.Stage(1);
		csMaster.level = 3;
		float timer = csMaster.timer;
		// From level 3, a death costs one level and five seconds.
		csMaster.Dead_Penalty();
		Assert.Equal(2, csMaster.level);
		Assert.Equal(timer - 5, csMaster.timer);

		// One no-penalty charge is used up by a death and leaves the level alone.
		csMaster.CB_no_deadly_penalty = 1;
		csMaster.Dead_Penalty();
		Assert.Equal(0, csMaster.CB_no_deadly_penalty);
		Assert.Equal(2, csMaster.level);

		// Poison defence also absorbs the death, keeping both level and timer.
		csMaster.SCB_poison_defence = 1;
		csMaster.Dead_Penalty();
		Assert.Equal(2, csMaster.level);
		Assert.Equal(timer - 5, csMaster.timer);

		csMaster.SCB_poison_defence = 0;
		// Level 1 is the floor, so a death there does not lower it.
		csMaster.level = 1;
		csMaster.Dead_Penalty();
		Assert.Equal(1, csMaster.level);
	}

	[Fact]
	public void Game_timer_runs_only_when_switched_on_and_reports_time_over() {
		Play.Stage(1);
		csMaster.timer = 1f;
		// While the timer is switched off, even five seconds leave it at 1.
		Assert.False(csMaster.Game_Timer(5f));
		Assert.Equal(1f, csMaster.timer);
		csMaster.timer_switch(true);
		// Once switched on, 1 − 0.5 leaves 0.5 and returns false. A further 0.6 takes it to −0.1,
		// which returns true and sets time_over.
		Assert.False(csMaster.Game_Timer(0.5f));
		Assert.True(csMaster.Game_Timer(0.6f));
		Assert.True(csMaster.time_over);
	}

	[Fact]
	public void Score_bonus_counts_switches_in_order_and_resets() {
		Play.Stage(1);
		// Passing 1, 2 and 3 in turn raises the bonus from 1 to 4, and each call returns the new
		// value.
		Assert.Equal(2, csMaster.Score_Bonus(1));
		Assert.Equal(3, csMaster.Score_Bonus(2));
		Assert.Equal(4, csMaster.Score_Bonus(3));
		Assert.Equal(4, csMaster.score_bonus);
		csMaster.Score_Bonus_Reset();
		Assert.Equal(1, csMaster.score_bonus);
		// After a reset to 1, passing 3 out of turn leaves the bonus at 1.
		Assert.Equal(1, csMaster.Score_Bonus(3));
		Assert.Equal(1, csMaster.score_bonus);
	}

	[Fact]
	public void Stage_manager_meets_score_goals_and_counts_item_goals() {
		Play.Stage(1);
		csMaster.Stage_Info info = csMaster.SI[1];
		// A wrong goal type or a wrong item neither counts toward the goal nor ends the stage.
		Assert.False(csMaster.Stage_Manager((ushort)(info.goal_type + 1), info.item));
		Assert.False(csMaster.Stage_Manager(info.goal_type, (ushort)(info.item + 1)));
		Assert.Equal(0u, csMaster.stage_goal_count);
		// goal_count − 1 matching calls keep the stage active. The last one returns true and stops
		// it.
		for (uint i = 1; i < info.goal_count; i++) Assert.False(csMaster.Stage_Manager(info.goal_type, info.item));
		Assert.True(csMaster.stage_active);
		Assert.True(csMaster.Stage_Manager(info.goal_type, info.item));
		Assert.False(csMaster.stage_active);

		// Goal type 1 compares the score with goal_count instead of counting items: 999 falls
		// short and 1000 meets it.
		csMaster.Stage_Info score_stage = info;
		score_stage.goal_type = 1;
		score_stage.goal_count = 1000;
		csMaster.SI[1] = score_stage;
		csMaster.score = 999;
		Assert.False(csMaster.Stage_Manager(1, info.item));
		csMaster.score = 1000;
		Assert.True(csMaster.Stage_Manager(1, info.item));
	}

	[Fact]
	public void Stage_result_gives_pearls_by_time_left_the_reward_once_and_opens_the_next_stage() {
		Play.Stage(1);
		csMaster.Stage_Info info = csMaster.SI[1];
		uint coins = csMaster.PI.coin_count;
		// More time left than time_1 + time_2 earns two pearls and the full clear reward in coins.
		// It also opens stage 2 and records two pearls on stage 1.
		csMaster.timer = info.time_1 + info.time_2 + 1;
		csMaster.Stage_Result_Get();
		Assert.Equal(1, csMaster.stage_result_info.clear_ok);
		Assert.Equal(2, csMaster.stage_result_info.pearl_count);
		Assert.Equal(info.clear_reward, csMaster.stage_result_info.reward_count);
		Assert.Equal(coins + info.clear_reward, csMaster.PI.coin_count);
		Assert.Equal(1, csMaster.SI[2].open_ok);
		Assert.Equal(2, csMaster.SI[1].pearl_count);

		coins = csMaster.PI.coin_count;
		// A replay with 1 second left earns no pearls and 30 coins, and the recorded 2 pearls
		// stay.
		csMaster.timer = 1;
		csMaster.Stage_Result_Get();
		Assert.Equal(0, csMaster.stage_result_info.pearl_count);
		Assert.Equal(30, csMaster.stage_result_info.reward_count);
		Assert.Equal(coins + 30, csMaster.PI.coin_count);
		Assert.Equal(2, csMaster.SI[1].pearl_count);

		// Negative time left counts as not cleared.
		csMaster.timer = -1;
		csMaster.Stage_Result_Get();
		Assert.Equal(0, csMaster.stage_result_info.clear_ok);
	}
}
