/*
 * Drives pooled field pieces through their whole life in the stage-1 game scene. Game builds the
 * scene and returns its Level, Prefab gives every queued entry of a pool its tag and script, and
 * Gen and Spawn place a csObjectGen placeholder that takes the head of a pool once it gets
 * Active_Object. The tests then call the trigger and collision handlers through SendMessage, step
 * frames with Host.Frames, and read pool counts, parents, positions and csMaster fields. The pools
 * and csMaster are static, so Prefab must run after Game and before Spawn, or the piece taken out
 * lacks its tag and script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Field objects taken from their pools, touched by the player as the engine's physics would hand it over, and returned.</summary>
public class FieldObjectTests
{
	// The game scene of stage 1 and the Level that csManager put under its first map.
	static Transform Game() {
		Play.Game();
		// The transform returned here is the parent under which every placeholder and spawned
		// piece in these tests is put.
		return Play.Find("Map_Bank/This/Level").transform;
	}

	// The pooled placeholders given what their prefab holds: a tag, a collider and the piece's own script.
	static void Prefab(Queue<GameObject> pool, string tag, Type script = null) {
		// Every entry still in the queue is changed, including pieces spawned later, because a
		// pool hands out these same objects.
		foreach (GameObject g in pool) {
			g.tag = tag;
			// Fails at once if a pooled entry has no collider, since the handlers below are all
			// called with a collider.
			Assert.NotNull(g.collider);
			if (script != null) g.AddComponent(script);
		}
	}

	// A level's placeholder carrying csObjectGen, as the level prefab holds it.
	static GameObject Gen(Transform parent, int num, Vector3 pos, int move_dis = 0, float size = 1f) {
		// The name only labels the placeholder, e.g. num 21 gives "Gen_21"; num is what chooses
		// the pool.
		GameObject p = new GameObject("Gen_" + num);
		p.transform.parent = parent;
		p.transform.position = pos;
		csObjectGen g = p.AddComponent<csObjectGen>();
		g.num = num;
		g.move_dis = move_dis;
		// The size becomes the piece's scale on all three axes: size 2 gives a localScale of (2,
		// 2, 2), as the placement test checks.
		g.size = size;
		return p;
	}

	// The piece that a placeholder takes out of its pool, once csObjectGen has placed it.
	static GameObject Spawn(Transform level, Queue<GameObject> pool, int num, Vector3 pos, int move_dis = 0) {
		// Peeked before the placeholder acts, because it is the head of the queue that the
		// placeholder dequeues, so this is the very piece placed.
		GameObject piece = pool.Peek();
		Gen(level, num, pos, move_dis).SendMessage("Active_Object");
		// One frame is enough for the placement to finish, which the placement test checks piece
		// by piece.
		Host.Frames(1);
		return piece;
	}

	static GameObject Player { get { return Play.Find("Player_Boss"); } }

	[Fact]
	public void Player_eats_pooled_food_that_scores_counts_to_the_stage_goal_and_goes_back_to_its_pool() {
		Transform level = Game();
		// csLevel on the level is the receiver of the ReturnObject message sent at the end.
		level.gameObject.AddComponent<csLevel>();
		Queue<GameObject> pool = csObjectBank.World_Obj[csMaster.world_num].eat_1;
		Prefab(pool, "EAT_OBJECT");
		csMaster.Stage_Info stage = csMaster.SI[csMaster.stage_num];
		// Guards the stage data this test relies on.
		Assert.Equal(1, stage.item);
		// One food piece per unit of the goal, placed at x = i % 3 and z = 30 + i; e.g. i = 4
		// lands at (1, 0, 34).
		List<GameObject> food = Enumerable.Range(0, (int)stage.goal_count).Select(i => Spawn(level, pool, 21, new Vector3(i % 3, 0, 30 + i))).ToList();
		Assert.All(food, f => Assert.Same(level, f.transform.parent));
		// eat_1 starts with 200 pieces, and each spawn dequeues exactly one.
		Assert.Equal(200 - food.Count, pool.Count);

		// The player's trigger handler is called directly with the food's collider, as one
		// contact.
		Player.SendMessage("OnTriggerEnter", food[0].collider);
		Assert.True(csMaster.score > 0);
		// The first pop-up shows "+" and the whole score, which holds because this bite is the
		// only scoring so far.
		Assert.Equal("+" + csMaster.score, Play.Text("Sub_UI/Camera/Point_Boss/Number_Point_0"));
		Assert.Equal(1u, csMaster.stage_goal_count);
		// Eaten food is parked at the bank's position at once, not on a later frame.
		Assert.Equal(csObjectBank.object_bank.position, food[0].transform.position);
		Assert.False(csMaster.stage_clear);
		// The remaining goal_count − 1 pieces bring the count to the goal and clear the stage.
		foreach (GameObject f in food.Skip(1)) Player.SendMessage("OnTriggerEnter", f.collider);
		Assert.True(csMaster.stage_clear);

		level.SendMessage("ReturnObject", (ushort)3);	// as csMap.ReturnObject hands back a 1xx map's level
		// Forty frames give the level time to send every piece back; after that all 200 are in the
		// pool, inactive, and without the csEatObject that the spawn gave them.
		Host.Frames(40);
		Assert.Equal(200, pool.Count);
		Assert.All(food, f => Assert.False(f.activeSelf));
		Assert.All(food, f => Assert.Null(f.GetComponent<csEatObject>()));
	}

	[Fact]
	public void Object_gen_takes_the_pool_of_its_num_puts_the_piece_in_its_place_and_goes_to_the_trash() {
		Transform level = Game();
		csObjectBank.World_Object world = csObjectBank.World_Obj[csMaster.world_num];
		// Each case pairs a placeholder num with the pool it must take from and the script the
		// piece must then carry; a null script checks placement only.
		var cases = new (int num, Queue<GameObject> pool, Type script)[] {
			(21, world.eat_1, typeof(csEatObject)), (61, world.eat_1, typeof(csGenObject)), (62, world.eat_2, typeof(csMoveObj_4)),
			(3, csObjectBank.Base_Obj.accelerator, null), (41, csObjectBank.Base_Obj.magnetic_s, null),
			(47, csObjectBank.Base_Obj.bomb, null), (71, csObjectBank.Base_Obj.block, null), (74, csObjectBank.Base_Obj.goal, null) };
		foreach (var c in cases) {
			// Read before the spawn so that exactly one dequeue can be checked.
			int count = c.pool.Count;
			GameObject piece = c.pool.Peek();
			GameObject gen = Gen(level, c.num, new Vector3(1, 0, 40), 0, 2f);
			// The placeholder's yaw of 90 must reach the piece; the angle is compared to three
			// decimals because of float rounding in the Euler conversion.
			gen.transform.rotation = Quaternion.Euler(0, 90, 0);
			gen.SendMessage("Active_Object");
			Host.Frames(1);
			Assert.Equal(count - 1, c.pool.Count);
			Assert.True(piece.activeSelf);
			Assert.Same(level, piece.transform.parent);
			Assert.Equal(new Vector3(1, 0, 40), piece.transform.position);
			Assert.Equal(90f, piece.transform.eulerAngles.y, 3);
			Assert.Equal(new Vector3(2, 2, 2), piece.transform.localScale);
			if (c.script != null) Assert.NotNull(piece.GetComponent(c.script));
			// After its one use the placeholder is moved under the trash.
			Assert.Same(csObjectBank.trash, gen.transform.parent);
		}
	}

	[Fact]
	public void Map_spawns_its_levels_pieces_and_returns_them_with_itself_to_their_pools() {
		Game();
		csObjectBank.World_Object world = csObjectBank.World_Obj[csMaster.world_num];
		// map_102 is the map pool used here, and magnetic_s the item pool the num-41 placeholder
		// draws on.
		Queue<GameObject> maps = csObjectBank.World_Map[csMaster.world_num].map_102, items = csObjectBank.Base_Obj.magnetic_s;
		Prefab(items, "ITEM_OBJECT", typeof(csItemObject));
		// As csManager.Map_Gen_Module: a pooled map, its level under it as "Level", then Active_Object with the map's number.
		GameObject map = maps.Dequeue();
		map.AddComponent<csMap>();
		// Placed at z 75 so that its return to (−100, 0, 0) below can be told apart.
		map.transform.position = new Vector3(0, 0, 75);
		Transform level = map.transform.Find("Level");
		level.gameObject.AddComponent<csLevel>();
		int[] nums = { 21, 24, 41, 21 };
		for (int i = 0; i < nums.Length; i++) Gen(level, nums[i], new Vector3(i, 0, 70));
		map.SendMessage("Active_Object", (ushort)102);
		// Six frames let all four placeholders spawn their pieces.
		Host.Frames(6);
		// Children come in reverse order of the placeholders, which have moved to the trash by
		// now: x 3 is num 21 (Eat_01), x 2 is num 41 (1Magnetic_S), x 1 is num 24 (Eat_04), and x
		// 0 is num 21 again.
		Assert.Equal(new[] { "Eat_01", "1Magnetic_S", "Eat_04", "Eat_01" }, level.Cast<Transform>().Select(t => t.name).ToArray());
		Assert.Equal(new[] { 3f, 2f, 1f, 0f }, level.Cast<Transform>().Select(t => t.position.x).ToArray());
		// From 200, 200 and 20: two Eat_01, one Eat_04 and one item taken give 198, 199 and 19.
		Assert.Equal(new[] { 198, 199, 19 }, new[] { world.eat_1.Count, world.eat_4.Count, items.Count });

		// The map is back in its pool at once and its level goes under obj_re, while the pieces
		// only come home over the next frames.
		map.SendMessage("ReturnObject");
		Assert.Equal(new Vector3(-100, 0, 0), map.transform.position);
		Assert.Contains(map, maps);
		Assert.Same(csObjectBank.obj_re, level.parent);
		Host.Frames(40);
		Assert.Equal(new[] { 200, 200, 20 }, new[] { world.eat_1.Count, world.eat_4.Count, items.Count });
		Assert.All(level.Cast<Transform>(), t => Assert.False(t.gameObject.activeSelf));
	}

	[Fact]
	public void Block_loses_the_players_level_in_hp_shows_its_hp_band_and_counts_when_broken() {
		Transform level = Game();
		// Block pieces get csBlock but keep the Untagged tag.
		Prefab(csObjectBank.Base_Obj.block, "Untagged", typeof(csBlock));
		csMaster.Stage_Info stage = csMaster.SI[csMaster.stage_num];
		stage.goal_type = 4; stage.item = 4; stage.goal_count = 1;	// a stage of breaking blocks
		csMaster.SI[csMaster.stage_num] = stage;
		// The move_dis of 9 is the block's starting hp, giving band 4 below.
		GameObject block = Spawn(level, csObjectBank.Base_Obj.block, 71, new Vector3(0, 0, 5), 9);
		Renderer look = block.transform.Find("Block").renderer;
		// Index of the block's current material in block_mat, or −1 when it is none of them.
		Func<int> band = () => Array.IndexOf(csObjectBank.block_mat, look.material);
		Assert.Equal(4, band());
		// hp 9 -> 7 -> 6 -> 4 -> 2: bands 3, 2, 1, 0 after a 0.05 s flash of material 5.
		foreach (var (lv, want) in new[] { (2, 3), (1, 2), (2, 1), (2, 0) }) {
			csMaster.level = (ushort)lv;
			// Reset before each hit so the velocity of (0, 0, 60) read after it can only come from
			// that hit.
			Player.rigidbody.velocity = new Vector3(0, 0, 5);
			block.SendMessage("OnCollisionEnter", new Collision { collider = Player.collider });
			Assert.Equal(5, band());
			Assert.Equal(new Vector3(0, 0, 60), Player.rigidbody.velocity);
			// Three frames outlast the 0.05 s flash at 30 frames a second.
			Host.Frames(3);
			Assert.Equal(want, band());
		}
		Assert.False(csMaster.stage_clear);
		// csMaster.level is still 2, so hp 2 drops to 0: the block breaks, goes back to its pool
		// and reaches the goal count of 1.
		block.SendMessage("OnCollisionEnter", new Collision { collider = Player.collider });
		Assert.False(block.activeSelf);
		Assert.Contains(block, csObjectBank.Base_Obj.block);
		Assert.True(csMaster.stage_clear);
	}

	[Fact]
	public void Box_opens_at_its_level_or_by_the_box_destroyer_skill_scatters_food_and_goes_back_to_its_pool() {
		Transform level = Game();
		csObjectBank.World_Object w = csObjectBank.World_Obj[csMaster.world_num];
		// Sums all six food pools, since the scattered food may come from any of them.
		Func<int> food = () => w.eat_1.Count + w.eat_2.Count + w.eat_3.Count + w.eat_4.Count + w.eat_5.Count + w.eat_6.Count;
		csObjectBank.in_game_gizmos.AddComponent<csBoxGen>();
		// csObjectBank fills no silver or gold box pool: filled here as Queue_Object would, with the prefab's children.
		foreach (var (name, pool) in new[] { ("Box_S3", csObjectBank.Base_Obj.box_s), ("Box_G6", csObjectBank.Base_Obj.box_g) }) {
			GameObject b = new GameObject(name);
			b.transform.parent = csObjectBank.object_bank;
			// The found transforms are not kept; the opening check below reads m_obj08's animation
			// by this same path.
			b.transform.Find("m_obj08/Box_Cover");
			b.transform.Find("m_obj08/Box_Body");
			b.SetActive(false);
			pool.Enqueue(b);
			// Run after each Enqueue so the box just added carries its tag and csBox.
			Prefab(pool, "BOX_OBJECT", typeof(csBox));
		}
		GameObject silver = Spawn(level, csObjectBank.Base_Obj.box_s, 39, new Vector3(0, 0, 5));
		GameObject gold = Spawn(level, csObjectBank.Base_Obj.box_g, 40, new Vector3(3, 0, 5));
		int before = food();
		// The finally resets the static skill value even when an assertion fails, so later tests
		// start without it.
		try {
			// At level 2 the silver box's collider stays on; at level 3 it opens.
			csMaster.level = 2;
			Player.SendMessage("OnCollisionEnter", new Collision { collider = silver.collider });
			Assert.True(silver.collider.enabled);
			csMaster.level = 3;
			Player.SendMessage("OnCollisionEnter", new Collision { collider = silver.collider });
			Assert.False(silver.collider.enabled);
			Assert.Equal("Open", silver.transform.Find("m_obj08").animation.playing);

			csMaster.level = 1;
			// At level 1 the gold box opens only through this skill value, and the skill text is
			// shown.
			csMaster.CB_box_destroyer = 100;
			Player.SendMessage("OnCollisionEnter", new Collision { collider = gold.collider });
			Assert.False(gold.collider.enabled);
			Assert.True(Play.Shown("Sub_UI/Camera/Icon_Boss/Skill_Text"));
		} finally { csMaster.CB_box_destroyer = 0; }
		Host.Frames(15);
		// Each of the two opened boxes takes at least one piece out of the food pools.
		Assert.True(food() <= before - 2);

		silver.SendMessage("ReturnObject");
		Assert.Contains(silver, csObjectBank.Base_Obj.box_s);
		Assert.False(silver.activeSelf);
		// The return turns the collider back on, so the box can be hit again when it is reused.
		Assert.True(silver.collider.enabled);
	}

	[Fact]
	public void Lit_switches_give_the_score_bonus_in_order_and_go_out_after_seven_seconds() {
		Transform level = Game();
		Queue<GameObject> pool = csObjectBank.Base_Obj.button_set;
		foreach (GameObject b in pool) b.transform.Find("Button/m_mob_button");
		Prefab(pool, "FIELD_OBJECT", typeof(csSwitchZone_2));
		// The level holds the manager with three placeholders for the buttons; csMap sends it Active_Object.
		GameObject boss = new GameObject("Switch_Zone");
		boss.transform.parent = level;
		List<GameObject> buttons = new List<GameObject>();
		// The first three queue entries are the ones that the three num-15 placeholders dequeue,
		// in the same order.
		for (int i = 0; i < 3; i++) { buttons.Add(pool.ElementAt(i)); Gen(boss.transform, 15, new Vector3(i * 3, 0, 20)); }
		boss.AddComponent<csSwitchZone_2_Boss>();
		boss.SendMessage("Active_Object");
		Host.Frames(2);
		// The buttons end up under the level, not under the manager that holds their placeholders.
		Assert.All(buttons, b => Assert.Same(level, b.transform.parent));

		Renderer lamp = buttons[0].transform.Find("Button/m_mob_button").renderer;
		// Hit in order 0, 1, 2, the bonus steps through score_bonus_step[1] to [3].
		for (int i = 0; i < 3; i++) {
			buttons[i].SendMessage("OnTriggerEnter", Player.collider);
			Assert.Equal(csMaster.score_bonus_step[i + 1], csMaster.score_bonus);
		}
		Assert.Same(csObjectBank.button_mat[1], lamp.material);
		// A repeat hit once all three are lit leaves the bonus at the last step.
		buttons[0].SendMessage("OnTriggerEnter", Player.collider);
		Assert.Equal(csMaster.score_bonus_step[3], csMaster.score_bonus);

		// Seven seconds at 30 frames a second, plus five frames of margin.
		Host.Frames(7 * 30 + 5);
		Assert.Same(csObjectBank.button_mat[0], lamp.material);
		buttons[2].SendMessage("OnTriggerEnter", Player.collider);
		// Once the lamps are out, hitting the third button alone gives only the first step.
		Assert.Equal(csMaster.score_bonus_step[1], csMaster.score_bonus);
	}

	[Fact]
	public void Hidden_button_and_hidden_teleport_link_the_pieces_they_spawn_and_a_press_shows_them() {
		Transform level = Game();
		foreach (Queue<GameObject> pool in new[] { csObjectBank.Base_Obj.button_hide, csObjectBank.Base_Obj.hide_teleport })
			foreach (GameObject b in pool) b.transform.Find("Button/m_mob_button");
		Prefab(csObjectBank.Base_Obj.button_hide, "FIELD_OBJECT", typeof(csSwitchZone_3));
		Prefab(csObjectBank.Base_Obj.hide_teleport, "FIELD_OBJECT", typeof(csSwitchZone_4));
		Prefab(csObjectBank.Base_Obj.accelerator, "FIELD_OBJECT", typeof(csAccelerator));
		Prefab(csObjectBank.Base_Obj.blackhole, "FIELD_OBJECT", typeof(csBlackHole));
		// The level holds each set-up with its placeholders, named as the pieces they spawn.
		GameObject Boss(Type script, params (string name, int num)[] parts) {
			GameObject boss = new GameObject(script.Name);
			boss.transform.parent = level;
			// Placeholders sit at x = 0, 4, 8 and are renamed, because the set-up looks them up by
			// the names of the pieces they spawn.
			for (int i = 0; i < parts.Length; i++) Gen(boss.transform, parts[i].num, new Vector3(i * 4, 0, 20)).name = parts[i].name;
			boss.AddComponent(script);
			return boss;
		}
		// Peeked before Starting, so these are the pieces that the two set-ups' placeholders
		// dequeue.
		GameObject button = csObjectBank.Base_Obj.button_hide.Peek(), accel = csObjectBank.Base_Obj.accelerator.Peek();
		Boss(typeof(csHideButtonBoss), ("Accelerator", 3), ("Button_Hide", 20)).SendMessage("Starting");
		GameObject teleport = csObjectBank.Base_Obj.hide_teleport.Peek(), black = csObjectBank.Base_Obj.blackhole.Peek(), white = csObjectBank.Base_Obj.whitehole.Peek();
		Boss(typeof(csHideTeleportBoss), ("Button_Hide", 37), ("BlackHole", 16), ("WhiteHole", 17)).SendMessage("Starting");
		Host.Frames(6);
		// Neither message may go unreceived, which shows the set-ups linked each spawned piece to
		// its partner.
		Assert.False(Play.Logged("Hide_Object has no receiver") || Play.Logged("WhiteHole has no receiver"));
		Assert.All(new[] { button, accel, teleport, black, white }, g => Assert.Same(level, g.transform.parent));
		// Pieces linked to a hidden button are spawned inactive.
		Assert.All(new[] { accel, black, white }, g => Assert.False(g.activeSelf));

		button.SendMessage("OnTriggerEnter", Player.collider);
		Assert.True(accel.activeSelf);
		Assert.True(accel.transform.Find("m_mob_0029").renderer.enabled);	// the hidden accelerator's colour
		teleport.SendMessage("OnTriggerEnter", Player.collider);
		Assert.True(black.activeSelf && white.activeSelf);
		black.SendMessage("OnTriggerEnter", Player.collider);
		// Forty frames let the teleport finish, leaving the player on the white hole.
		Host.Frames(40);
		Assert.Equal(white.transform.position, Player.transform.position);
	}

	[Fact]
	public void Goal_pulls_the_player_in_and_ends_the_stage() {
		Transform level = Game();
		Prefab(csObjectBank.Base_Obj.goal, "FIELD_OBJECT", typeof(csGoal));
		GameObject goal = Spawn(level, csObjectBank.Base_Obj.goal, 74, new Vector3(0, 0, 3));
		// Kept so the test can check it is the same effect object, shown again, after reuse.
		GameObject eff = goal.transform.Find("Black_Hole_Eff_1").gameObject;
		goal.SendMessage("OnTriggerEnter", Player.collider);
		Host.Frames(2);
		// Within two frames the goal sets the player's velocity to (0, 0, 60).
		Assert.Equal(new Vector3(0, 0, 60), Player.rigidbody.velocity);
		Assert.False(csMaster.stage_clear);
		// Sixty more frames end the stage and turn off both colliders and the effect.
		Host.Frames(60);
		Assert.True(csMaster.stage_clear);
		Assert.False(Player.collider.enabled);
		Assert.False(goal.collider.enabled);
		Assert.False(eff.activeSelf);

		goal.SendMessage("ReturnObject");
		Assert.Contains(goal, csObjectBank.Base_Obj.goal);
		Assert.True(goal.collider.enabled);
		Assert.Same(eff, goal.transform.Find("Black_Hole_Eff_1").gameObject);	// the reused goal shows its effects again
		Assert.True(eff.activeSelf);
	}

	[Fact]
	public void Magnet_pulls_food_in_for_its_time_and_lets_it_go_when_eaten() {
		Transform level = Game();
		Prefab(csObjectBank.World_Obj[csMaster.world_num].eat_1, "EAT_OBJECT");
		Prefab(csObjectBank.Base_Obj.magnetic_s, "ITEM_OBJECT", typeof(csItemObject));
		// The magnet is a child collider of the player, off until an item turns it on.
		Collider magnet = Play.Find("Player_Boss/Magnetic").collider;
		GameObject food = Spawn(level, csObjectBank.World_Obj[csMaster.world_num].eat_1, 21, new Vector3(0, 0, 10));
		GameObject item = Spawn(level, csObjectBank.Base_Obj.magnetic_s, 41, new Vector3(0, 0, 1));
		Assert.False(magnet.enabled);

		// Taking the item turns the magnet on and sends the item back to its pool at once.
		Player.SendMessage("OnTriggerEnter", item.collider);
		Assert.True(magnet.enabled);
		Assert.Contains(item, csObjectBank.Base_Obj.magnetic_s);
		Assert.False(item.activeSelf);
		magnet.SendMessage("OnTriggerEnter", food.collider);
		Host.Frames(10);
		Assert.True(food.transform.position.z < 10);
		// magnetic_short seconds at 30 frames a second, after which the magnet is off again.
		Host.Frames((int)(csMaster.magnetic_short * 30));
		Assert.False(magnet.enabled);

		Player.SendMessage("OnTriggerEnter", food.collider);
		Host.Frames(1);
		// Eating the food removes the magnet's pull component within a frame.
		Assert.Null(food.GetComponent<csEatMagnetic>());
	}

	[Fact]
	public void Bomb_pulls_what_lies_within_five_and_eaten_food_stays_in_the_bank() {
		Transform level = Game();
		Queue<GameObject> eat = csObjectBank.World_Obj[csMaster.world_num].eat_1;
		Prefab(eat, "EAT_OBJECT");
		Prefab(csObjectBank.Base_Obj.bomb, "ITEM_OBJECT", typeof(csItemObject));
		// With the player at z 20, near lies 4 away and far lies 6, so only near is within five.
		Player.transform.position = new Vector3(0, 0, 20);
		GameObject near = Spawn(level, eat, 21, new Vector3(0, 0, 24));
		GameObject far = Spawn(level, eat, 21, new Vector3(0, 0, 26));
		GameObject bomb = Spawn(level, csObjectBank.Base_Obj.bomb, 47, new Vector3(0, 0, 21));

		Player.SendMessage("OnTriggerEnter", bomb.collider);
		Assert.Contains(bomb, csObjectBank.Base_Obj.bomb);
		Assert.NotNull(near.GetComponent<csEatBomb>());
		Assert.Null(far.GetComponent<csEatBomb>());
		Host.Frames(2);
		// Two frames have pulled near from z 24 to z 22, while far stays at 26.
		Assert.Equal(22f, near.transform.position.z, 3);
		Assert.Equal(26f, far.transform.position.z, 3);

		// Parked in the bank, it is pulled no more (one frame's step may pass before the pull is destroyed, as in the engine).
		Player.SendMessage("OnTriggerEnter", near.collider);
		Host.Frames(10);
		Assert.Null(near.GetComponent<csEatBomb>());
		// Within one unit, because one pull step may land after the piece is parked.
		Assert.True(Vector3.Distance(csObjectBank.object_bank.position, near.transform.position) <= 1f);
	}
}
