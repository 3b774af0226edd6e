/*
 * Exercises the in-stage scripts with hand-placed objects and the physics that Player steps each
 * frame. It covers ball forces and drag, stars, the goal, scoring and saved bests, leaving the
 * screen, fire and frost, the bird and orange taps, level gadgets, the girl and boy sprites,
 * elevators, pause and the stage menu. Tests move the ball by setting Rigidbody.position and then
 * run a frame, so trigger entry and exit happen between frames. Statics such as goal.run,
 * ball.ball_in_fire and the highscore counts are shared by all scripts, which is why each test
 * starts from Make.fresh. The goal test's saved time of 1 after 50 frames and the 0.02 in the
 * force formulas both fit 0.02 s a frame.
 */
using UnityEngine;
using Xunit;

public class StageTests {
	// "ball_pig", tagged "ball", with a box collider and a Rigidbody without gravity: placed by hand.
	static Rigidbody ball_pig(float x = 0, float y = 0) {
		GameObject b = Make.box("ball_pig", x, y, 0, 1);
		b.tag = "ball";
		Rigidbody r = b.AddComponent<Rigidbody>();
		r.useGravity = false;
		return r;
	}
	// The ball with its script and gravity, resting on the ground (x from -5 to 5).
	static Rigidbody rolling_ball() {
		Rigidbody r = ball_pig();
		r.useGravity = true;
		r.gameObject.AddComponent<ball>();
		// The ground is 10 wide at y -5.5, so its top at -0.5 meets the bottom of the unit ball at
		// y 0, and two frames let the ball settle.
		Make.box("ground", 0, -5.5f, 0, 10);
		Make.frames(2);
		return r;
	}
	/// <summary>
	/// Holds the key for exactly one frame and returns the change in x velocity from that frame.
	/// </summary>
	static float push(Rigidbody r, KeyCode key) {
		float v = r.velocity.x;
		Player.Key(key, true);
		Player.Frame();
		Player.Key(key, false);
		return r.velocity.x - v;
	}
	static GameObject trigger(string name, float x, float y, float size = 1) {
		GameObject g = Make.box(name, x, y, 0, size);
		g.GetComponent<Collider>().isTrigger = true;
		return g;
	}
	static SuperSprite sprite(string name) { return Make.obj(name).AddComponent<SuperSprite>(); }

	[Fact]
	public void The_ball_rolls_by_keys_and_tilt_spins_and_brakes_on_the_ground() {
		Make.fresh();
		Rigidbody r = rolling_ball();
		// A right push adds 0.22 and also turns the ball.
		Assert.Equal(0.22f, push(r, KeyCode.RightArrow), 4);
		Assert.NotEqual(0, r.rotation.y);
		Assert.Equal(-0.22f, push(r, KeyCode.LeftArrow), 4);
		// A tilt of -0.5 on y leaves the x speed at 0.22; at -0.1 nothing pushes, and the ground
		// brake divides the speed by 1.04.
		Player.Tilt(new Vector3(0, -0.5f, 0));
		Player.Frame();
		Assert.Equal(0.22f, r.velocity.x, 4);
		Player.Tilt(new Vector3(0, -0.1f, 0));
		Player.Frame();
		Assert.Equal(0.22f / 1.04f, r.velocity.x, 4);
		Assert.Equal(0, r.position.y, 3);
	}

	[Fact]
	public void Ball_force_limits_for_power_up_air_and_easy_control_and_drag_after_the_run() {
		Make.fresh();
		Rigidbody r = rolling_ball();
		ball.star_power_up = true;
		// With power up, a push on the ground adds 0.3.
		Assert.Equal(0.3f, push(r, KeyCode.RightArrow), 4);
		// At y 10 the ball is in the air, where a push adds 0.08 with power up, 0.06 without it
		// and 0.12 with easy control.
		r.position = new Vector3(0, 10, 0);
		Player.Frame();
		Assert.Equal(0.08f, push(r, KeyCode.RightArrow), 4);
		ball.star_power_up = false;
		Assert.Equal(0.06f, push(r, KeyCode.RightArrow), 4);
		ball.easy_control = true;
		Assert.Equal(0.12f, push(r, KeyCode.RightArrow), 4);
		Player.Frame();
		// Drag stays 0 while the stage runs and while the ball is in the goal, and becomes 2 once
		// the run ends outside the goal.
		Assert.Equal(0, r.drag);
		goal.run = false;
		ball.ball_in_goal = true;
		Player.Frame();
		Assert.Equal(0, r.drag);
		ball.ball_in_goal = false;
		Player.Frame();
		Assert.Equal(2, r.drag);
	}

	static Animation star() {
		GameObject s = trigger("starts", 0, 0);
		s.AddComponent<AudioSource>();
		s.AddComponent<starts>();
		return s.AddComponent<Animation>();
	}

	[Fact]
	public void A_touched_star_counts_plays_its_animation_and_sound_and_goes() {
		Make.fresh();
		ball_pig();
		Animation a = star();
		Player.Frame();
		// One frame of overlap counts the star and starts its disappear animation and sound, and
		// the next frame it is gone.
		Assert.Equal(1, goal.starts);
		Assert.True(a.IsPlaying("animation_starts_disappear") && a.audio.isPlaying);
		Player.Frame();
		Assert.Null(GameObject.Find("starts"));
	}

	[Fact]
	public void A_burning_ball_takes_no_star_but_ball_tools_do_and_only_once() {
		Make.fresh();
		// A burning ball gets no star, but two ball_tool objects overlapping it in the same frame
		// count it once.
		ball.ball_in_fire = true;
		ball_pig();
		star();
		Player.Frame();
		Assert.Equal(0, goal.starts);
		ball_pig().tag = "ball_tool";
		ball_pig().tag = "ball_tool";
		Player.Frame();
		Assert.Equal(1, goal.starts);
	}

	[Fact]
	public void Reaching_the_goal_saves_the_stage_freezes_the_ball_and_shows_success_then_stars() {
		Make.fresh();
		goal.stage = 5;
		goal.starts = 2;
		// The ball spans x -3.5 to -2.5, clear of the 2-unit goal from -1 to 1, until it is moved
		// in.
		Rigidbody r = ball_pig(-3, 0);
		GameObject g = trigger("goal", 0, 0, 2);
		g.AddComponent<Animation>();
		goal end = g.AddComponent<goal>();
		end.interface_goal = Player.Prefab("interface_goal");
		end.spark001_prefab = Player.Prefab("spark");
		end.goal_effect = Player.Prefab("effect");
		end.interface_starts123 = Player.Prefab("star_shown");
		for (int i = 1; i <= 3; i++) Make.obj("start" + i);
		// The pause icon is held in a static so that the goal can remove it.
		pause_menu.pause_icon = Make.obj("pause_icon(Clone)");
		// These 50 frames before the ball arrives become the saved time of 1.
		Make.frames(50);
		r.position = Vector3.zero;
		Player.Frame();
		// The touch saves the stage as reached, with its 2 stars and its time, and freezes the
		// ball.
		Assert.Equal(5, stage_select.stage_last);
		Assert.Equal(2, highscore.All_starts[5]);
		Assert.Equal(1f, highscore.All_time[5], 3);
		Assert.Equal(RigidbodyConstraints.FreezeAll, r.constraints);
		// 76 frames later the goal screen is up, the pause icon is gone and the run has ended.
		Make.frames(76);
		Assert.NotNull(GameObject.Find("interface_goal(Clone)"));
		Assert.Null(GameObject.Find("pause_icon(Clone)"));
		Assert.False(goal.run);
		// With 2 stars won, start2 is removed, start3 stays and a star display is made.
		Make.frames(50);
		Assert.Null(GameObject.Find("start2"));
		Assert.NotNull(GameObject.Find("start3"));
		Assert.NotNull(GameObject.Find("star_shown(Clone)"));
	}

	[Fact]
	public void Scores_give_10000_a_star_and_100_a_second_under_100() {
		Make.fresh();
		goal.starts = 2;
		goal.stage_time = 40;
		// Under 100 s, score = stars × 10000 + (100 - seconds) × 100: 2 stars in 40 s give 20000 +
		// 6000 = 26000, and at 100 s only 20000 is left.
		Assert.Equal(26000, goal.cal_score());
		goal.stage_time = 100;
		Assert.Equal(20000, goal.cal_score());
		highscore.Set_stage_starts(1, 2);
		highscore.Set_stage_time(1, 40.5f);
		highscore.Set_stage_starts(2, 1);
		// Stage 1, 2 stars in 40.5 s: 20000 + 5950 = 25950; stage 2 has no saved time and gets
		// only 10000, for 35950 in all.
		Assert.Equal(25950, highscore.cal_score_stage(1));
		Assert.Equal(10000, highscore.cal_score_stage(2));
		Assert.Equal(35950, highscore.cal_all_score_stage());
	}

	[Fact]
	public void Saved_stars_and_times_keep_the_best() {
		Make.fresh();
		// Fewer stars or a longer time does not replace a best: the stars stay 2, and the time
		// goes 50, stays 50 against 60, then becomes 45.
		highscore.Set_stage_starts(4, 2);
		highscore.Set_stage_starts(4, 1);
		highscore.Set_stage_time(4, 50);
		highscore.Set_stage_time(4, 60);
		Assert.Equal(50, highscore.All_time[4]);
		highscore.Set_stage_time(4, 45);
		Assert.Equal(2, highscore.All_starts[4]);
		Assert.Equal(45, highscore.All_time[4]);
	}

	[Fact]
	public void A_ball_off_the_screen_makes_the_girl_unhappy_then_fails_the_stage() {
		Make.fresh();
		// The camera's half-height is 15, so a ball at y -16, spanning -16.5 to -15.5, is below
		// the view.
		Make.camera().gameObject.AddComponent<OutRange>().interface_faild = Player.Prefab("interface_faild");
		SuperSprite girl = sprite("girl_super");
		pause_menu.pause_icon = Make.obj("pause_icon(Clone)");
		ball_pig(0, -16);
		// The girl turns unhappy on the first frame; within 30 frames the ball is removed, the
		// fail screen replaces the pause icon and the run ends.
		Player.Frame();
		Assert.Equal("unhappy", girl.playing);
		Make.frames(30);
		Assert.Null(GameObject.Find("ball_pig"));
		Assert.NotNull(GameObject.Find("interface_faild(Clone)"));
		Assert.Null(GameObject.Find("pause_icon(Clone)"));
		Assert.False(goal.run);
	}

	static void danger() {
		// Both the source and its child trigger span 2 units at the origin, and the source holds
		// the two emitters that frost removes.
		GameObject source = trigger("danger_source", 0, 0, 2);
		Make.child(source, "InnerCore").AddComponent<ParticleEmitter>();
		Make.child(source, "OuterCore").AddComponent<ParticleEmitter>();
		GameObject t = trigger("trigger", 0, 0, 2);
		t.transform.parent = source.transform;
		danger_trigger d = t.AddComponent<danger_trigger>();
		d.fire = Player.Prefab("fire");
		d.interface_faild = Player.Prefab("interface_faild");
	}

	[Fact]
	public void Fire_sets_the_ball_burning_follows_it_and_fails_the_stage_two_seconds_later() {
		Make.fresh();
		SuperSprite girl = sprite("girl_super"), boy = sprite("boy_super");
		danger();
		// The ball starts 5 units away and one frame runs before it is moved in, so the contact is
		// an entry on the next frame.
		Rigidbody r = ball_pig(5, 0);
		Player.Frame();
		r.position = Vector3.zero;
		Player.Frame();
		Assert.True(ball.ball_in_fire);
		Assert.Equal("fear", girl.playing);
		Assert.Equal("fire", boy.playing);
		// The fire follows one unit below the ball.
		r.position = new Vector3(4, 4, 0);
		Player.Frame();
		Assert.Equal(new Vector3(4, 3, 0), GameObject.Find("fire(Clone)").transform.position);
		// 100 frames, the two seconds of the test's name, bring the fail screen.
		Make.frames(100);
		Assert.NotNull(GameObject.Find("interface_faild(Clone)"));
		Assert.False(goal.run);
	}

	static GameObject frost_icon() {
		// A layer-8 box at (10, 10) to tap, with the children the frost script works on: Cube, the
		// gou tick and the ball_num count with two digit renderers.
		GameObject icon = Make.box("item_frost_icon", 10, 10, 8);
		icon.AddComponent<item_icon_frost>();
		Make.child(icon, "Cube");
		Make.child(icon, "gou").AddComponent<Renderer>();
		GameObject count = Make.child(icon, "ball_num");
		fire_ball_sum sum = count.AddComponent<fire_ball_sum>();
		// Materials named 0 to 9, so a renderer's material name is its digit.
		for (int i = 0; i < 10; i++) sum.num_material[i] = new Material("" + i);
		Make.child(count, "sum1").AddComponent<Renderer>();
		Make.child(count, "sum2").AddComponent<Renderer>();
		return icon;
	}

	[Fact]
	public void Frost_is_used_once_a_stage_keeps_fire_off_and_douses_the_danger_source() {
		Make.fresh();
		highscore.save_frost(12);
		Make.camera();
		danger();
		GameObject icon = frost_icon();
		Rigidbody r = ball_pig(5, 0);
		// The ball carries a frost trigger whose emitter is off until the icon is used.
		GameObject boy_frost = trigger("boy_frost", 5, 0);
		boy_frost.transform.parent = r.transform;
		ParticleEmitter frost = boy_frost.AddComponent<ParticleEmitter>();
		boy_frost.AddComponent<frost_trigger>().frost_ball = Player.Prefab("frost_fire_ball");
		Player.Frame();
		Assert.Equal("12", GameObject.Find("ball_num/sum1").renderer.material.name + GameObject.Find("ball_num/sum2").renderer.material.name);
		Assert.False(frost.emit);
		// Two taps spend one frost: the icon works once a stage, then shows its tick and drops the
		// count.
		Make.tap(icon);
		Make.tap(icon);
		Assert.Equal(11, highscore.frost_num);
		Assert.True(ball.ball_in_frost && frost.emit);
		Assert.True(GameObject.Find("item_frost_icon/gou").renderer.enabled);
		Assert.Null(GameObject.Find("item_frost_icon/ball_num"));
		// Over 20 frames the icon's Cube reaches 1.5 on y.
		Make.frames(20);
		Assert.Equal(1.5f, GameObject.Find("item_frost_icon/Cube").transform.localScale.y, 3);
		// A frosted ball entering the fire does not burn; the source's cores go, a frost ball is
		// made under it, and that frost ball goes when the ball leaves.
		r.position = Vector3.zero;
		Player.Frame();
		Assert.False(ball.ball_in_fire);
		Assert.Null(GameObject.Find("danger_source/InnerCore"));
		Assert.Null(GameObject.Find("danger_source/OuterCore"));
		Assert.NotNull(GameObject.Find("danger_source/frost_fire_ball(Clone)"));
		r.position = new Vector3(5, 0, 0);
		Player.Frame();
		Assert.Null(GameObject.Find("danger_source/frost_fire_ball(Clone)"));
	}

	[Fact]
	public void The_frost_count_under_ten_shows_one_digit() {
		Make.fresh();
		highscore.save_frost(5);
		// A danger source is built so that the icon stays; the next test shows the icon leaving
		// without one.
		danger();
		frost_icon();
		Player.Frame();
		// Below ten, the tens digit sum1 is hidden and sum2 holds the units.
		Assert.False(GameObject.Find("ball_num/sum1").renderer.enabled);
		Assert.Equal("5", GameObject.Find("ball_num/sum2").renderer.material.name);
	}

	[Fact]
	public void The_frost_icon_leaves_stages_without_fire() {
		Make.fresh();
		frost_icon();
		Player.Frame();
		Assert.Null(GameObject.Find("item_frost_icon"));
	}

	[Fact]
	public void The_bird_hops_once_a_ground_contact_and_the_orange_dives_only_in_the_air() {
		Make.fresh();
		Make.camera();
		// A 100-unit layer-8 box at z 20 gives the taps something to land on.
		Make.box("background", 0, 0, 8, 100).transform.position = new Vector3(0, 0, 20);
		Make.obj("fly").AddComponent<item_icon_fly>();
		highscore.select_character = ball.character_bird;
		Rigidbody r = rolling_ball();
		// A tap on the ground hops with a force of 400 against gravity 9.81 over a 0.02 step, then
		// the ground brake's 1.04: (400 - 9.81) × 0.02 / 1.04.
		Make.tap(100, 100);
		float hop = r.velocity.y;
		Assert.Equal((400 - 9.81f) * 0.02f / 1.04f, hop, 3);
		// A second tap in the air gives no hop, so the speed falls.
		Make.tap(100, 100);
		Assert.True(r.velocity.y < hop);
		highscore.select_character = ball.character_orange;
		// After 80 frames to land, the orange's tap on the ground leaves the y speed at 0.
		Make.frames(80);
		Make.tap(100, 100);
		Assert.Equal(0, r.velocity.y);
		// Rolls off the ground's edge.
		Player.Key(KeyCode.RightArrow, true);
		// 55 frames of the key carry the ball past x 5, the ground's right end.
		Make.frames(55);
		Player.Key(KeyCode.RightArrow, false);
		float fall = r.velocity.y;
		Make.tap(100, 100);
		// In the air the orange dives, and one tap lowers the y speed by (400 + 2 × 9.81) × 0.02.
		Assert.Equal(fall - (400 + 2 * 9.81f) * 0.02f, r.velocity.y, 3);
	}

	[Fact]
	public void Springs_wind_gears_falling_floors_traps_and_bouncers_act_on_the_ball() {
		Make.fresh();
		// At the origin the ball overlaps the spring and trap triggers, the falling floor below it
		// (-1.4 to -0.4) and the bouncer above it (0.4 to 1.4); the gear, at x 20, only turns.
		Rigidbody r = ball_pig();
		trigger("spring", 0, 0).AddComponent<spring_give>();
		Make.obj("wind").AddComponent<wind>().wind_power = 5;
		GameObject gear = Make.obj("gear", 20, 0);
		gear.AddComponent<Rigidbody>().isKinematic = true;
		gear.AddComponent<gear_force>().torque = 90;
		trigger("trap", 0, 0).AddComponent<trap>().danger_ball = Player.Prefab("danger_ball");
		GameObject floor = Make.box("floor", 0, -0.9f, 0, 1);
		floor.AddComponent<Rigidbody>().isKinematic = true;
		floor.AddComponent<touch_fall>().fall = true;
		GameObject bouncer = Make.box("bouncer", 0, 0.9f, 0, 1);
		bouncer.AddComponent<bounce_ani>();
		SuperSprite bounce = Make.child(bouncer, "sprite").AddComponent<SuperSprite>();
		Player.Frame();
		Assert.Equal("Bounce", bounce.playing);
		// Two frames after the ball is lifted to y 5, it moves up at 1.6 and along x at 0.3.
		r.position = new Vector3(0, 5, 0);
		Make.frames(2);
		Assert.Equal(1.6f, r.velocity.y, 3);
		Assert.Equal(0.3f, r.velocity.x, 3);
		// The floor has started to fall, and the trap is gone, with its danger ball made at x 0.
		Assert.True(floor.GetComponent<Rigidbody>().velocity.y < 0);
		Assert.Null(GameObject.Find("trap"));
		Assert.Equal(0, GameObject.Find("danger_ball(Clone)").transform.position.x);
		// By frame 49, the gear's up axis points along -x, a quarter turn.
		Make.frames(47);
		Assert.Equal(-1, gear.transform.up.x, 3);
	}

	[Fact]
	public void The_girl_is_happy_with_the_ball_near_by_character_and_goal_end_events_act() {
		Make.fresh();
		// With the bird chosen, the sprites play the _bird form of each state.
		highscore.select_character = ball.character_bird;
		SuperSprite girl = sprite("girl_super"), boy = sprite("boy_super");
		trigger("near", 0, 0, 2).AddComponent<girl_close>();
		Rigidbody r = ball_pig(5, 0);
		Player.Frame();
		Assert.Equal("normal_bird", girl.playing);
		r.position = Vector3.zero;
		Player.Frame();
		Assert.Equal("happy_bird", girl.playing);
		Assert.Equal("happy_bird", boy.playing);
		r.position = new Vector3(5, 0, 0);
		Player.Frame();
		Assert.Equal("normal_bird", boy.playing);
		// Both animation events are sent by name: one makes a firework at the goal end's y of 4,
		// and the other removes both sprites.
		GameObject end = Make.obj("goal_end", 3, 4);
		end.AddComponent<goal_end>().firework = Player.Prefab("firework");
		end.SendMessage("new_fire_work");
		end.SendMessage("not_show_girl_and_boy");
		Player.Frame();
		Assert.Null(GameObject.Find("girl_super"));
		Assert.Null(GameObject.Find("boy_super"));
		Assert.Equal(4, GameObject.Find("firework(Clone)").transform.position.y);
	}

	static elevator lift(float y, bool touch_on) {
		// A unit box moving at speed 1 along x, between offsets -1 and 1.05 from its start.
		elevator e = Make.box("lift", 0, y, 0, 1).AddComponent<elevator>();
		e.speed_x = 1;
		e.offset_Min = new Vector3(-1, 0, 0);
		e.offset_Max = new Vector3(1.05f, 0, 0);
		e.touch_on = touch_on;
		return e;
	}

	[Fact]
	public void An_elevator_turns_at_its_bounds_and_with_touch_on_waits_for_a_touch() {
		Make.fresh();
		elevator free = lift(0, false), waiting = lift(10, true);
		// The wall overlaps the waiting lift, yet the lift stays at 0 for 15 frames while the free
		// lift has already turned at a bound and is back at 0.7.
		waiting.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		Make.box("wall", -0.9f, 10, 0, 1);
		Make.frames(15);
		Assert.Equal(0.7f, free.transform.position.x, 3);
		Assert.Equal(0, waiting.transform.position.x);
		// The ball set on the waiting lift starts it, and 20 frames later the lift is at 1.1.
		ball_pig(0, 10);
		Make.frames(20);
		Assert.Equal(1.1f, waiting.transform.position.x, 3);
	}

	static void pausable() {
		Make.camera();
		// The pause scripts instantiate both prefabs; the icon is a layer-8 collider so that a tap
		// can hit it.
		GameObject icon = Player.Prefab("pause_icon");
		icon.layer = 8;
		icon.AddComponent<Collider>();
		GameObject menu = Player.Prefab("pause_menu");
		menu.AddComponent<AudioSource>();
		Make.obj("pause").AddComponent<pause>().pausemenu_prefab = menu;
		Make.obj("menus").AddComponent<pause_menu>().pause_icon_prefab = icon;
		Player.Frame();
	}

	[Fact]
	public void Pause_opens_the_menu_stops_time_and_escape_resumes() {
		Make.fresh();
		pausable();
		// A tap on the icon opens the menu, sets timeScale to 0 and removes the icon; Escape
		// undoes all three.
		Make.tap(GameObject.Find("pause_icon(Clone)"));
		Assert.NotNull(GameObject.Find("pause_menu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Assert.Null(GameObject.Find("pause_icon(Clone)"));
		Player.Key(KeyCode.Escape, true);
		Player.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pause_menu(Clone)"));
		Assert.NotNull(GameObject.Find("pause_icon(Clone)"));
	}

	[Fact]
	public void Pause_is_refused_while_a_goal_or_fail_screen_is_up() {
		Make.fresh();
		pausable();
		// An object named as the fail screen, and then one named as the goal screen, is enough to
		// refuse the tap; the destroyed fail screen is gone by the second tap.
		GameObject failed = Make.obj("interface_faild(Clone)");
		Make.tap(GameObject.Find("pause_icon(Clone)"));
		Object.Destroy(failed);
		Make.obj("interface_goal(Clone)");
		Make.tap(GameObject.Find("pause_icon(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pause_menu(Clone)"));
	}

	/// <summary>
	/// continues and resumes set the textures that decide which buttons the stage menu draws.
	/// </summary>
	static void stage_menu(bool continues, bool resumes) {
		gui_botton m = Make.obj("stage_menu").AddComponent<gui_botton>();
		m.sound = Player.Prefab("bg_sound");
		m.pause_icon_prefab = Player.Prefab("pause_icon");
		if (continues) m.continue_t = new Texture("continue");
		if (resumes) m.resume = new Texture("resume");
	}

	[Fact]
	public void Stage_menu_resumes_restarts_the_stage_and_goes_to_the_worlds_or_next_stage() {
		Make.fresh();
		goal.stage = 5;
		goal.starts = 2;
		// The paused state as the pause script leaves it: the menu object held in the static, and
		// time stopped.
		pause.pausemenu_obj_temp = Make.obj("pause_menu(Clone)");
		Time.timeScale = 0;
		stage_menu(false, true);
		// Resume at (480, 330) loads nothing, restarts time, removes the menu and makes a new
		// pause icon.
		Make.tap_gui(480, 330);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pause_menu(Clone)"));
		Assert.NotNull(GameObject.Find("pause_icon(Clone)"));
		// Restart at (480, 400) reloads stage 5 at scene_select_stage + 5 and drops the stars
		// collected.
		Make.tap_gui(480, 400);
		Assert.Equal(5 + dialog_show.scene_select_stage, Application.loadedLevel);
		Assert.Equal(0, goal.starts);
		// After a success, (480, 600) goes to world selection and moves goal.stage on to 6.
		goal.success = true;
		stage_menu(true, false);
		Make.tap_gui(480, 600);
		Assert.Equal(dialog_show.scene_model_select, Application.loadedLevel);
		Assert.Equal(6, goal.stage);
	}

	static void continue_from(int stage) {
		goal.stage = stage;
		stage_menu(true, false);
		// Continue is the button at (480, 300).
		Make.tap_gui(480, 300);
	}

	[Fact]
	public void Continue_plays_the_next_stage_checks_a_new_world_and_ends_after_72() {
		Make.fresh();
		goal.success = true;
		// Stage 5 continues to 6. Stage 18 ends world 1 and leads to the app_review scene until
		// flag 1 opens world 2, and then it leads to 19. Stage 72 leads to the end scene.
		continue_from(5);
		Assert.Equal(6 + dialog_show.scene_select_stage, Application.loadedLevel);
		continue_from(18);
		Assert.Equal(dialog_show.scene_app_review, Application.loadedLevel);
		highscore.Save_model_level(1, true);
		continue_from(18);
		Assert.Equal(19 + dialog_show.scene_select_stage, Application.loadedLevel);
		continue_from(72);
		Assert.Equal(dialog_show.scene_gameend, Application.loadedLevel);
	}
}
