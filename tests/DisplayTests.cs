/*
 * Drives the stage HUD, backdrop, cloud, falling-star and heart-pointer scripts through Make and
 * Player, then reads what they show from texture names, scales and positions of objects found by
 * name. Each test sets the static goal and highscore state it needs before building the scene,
 * because stage_display ends by running the first frame.
 */
using UnityEngine;
using Xunit;

public class DisplayTests {
	/// <summary>
	/// Ten textures named prefix plus digit, so a shown texture's name reads back as its digit:
	/// prefix "s" gives "s0" to "s9".
	/// </summary>
	static Texture[] digits(string prefix) {
		Texture[] t = new Texture[10];
		for (int i = 0; i < 10; i++) t[i] = new Texture(prefix + i);
		return t;
	}
	// The digit objects the stage display looks up by name, and the display's scripts.
	static void stage_display() {
		foreach (string name in new[] { "m1", "m2", "s1", "s2", "ms1", "ms2", "gain_star1", "gain_star2", "gain_star3", "big_level", "sm_level1", "sm_level2", "background" })
			Make.obj(name).AddComponent<Renderer>();
		// The six best-time digits are children of one parent, so the second test can check that
		// they all go by finding neither the parent nor m_1.
		GameObject little = Make.obj("time_show_little");
		foreach (string name in new[] { "m_1", "m_2", "s_1", "s_2", "ms_1", "ms_2" })
			Make.child(little, name).AddComponent<Renderer>();
		GameObject display = Make.obj("display");
		real_time_show time = display.AddComponent<real_time_show>();
		time.num = digits("");
		time.num_little = digits("s");
		time.star = new Texture("*");
		display.AddComponent<level_show>().num = digits("");
		display.AddComponent<stagetime>().background_texture = digits("w");
		Player.Frame();
	}
	/// <summary>
	/// Joins the texture names of the named objects in order; a missing texture would throw on
	/// .name, so the tests check absent digits with Assert.Null instead.
	/// </summary>
	static string shown(params string[] names) {
		string s = "";
		foreach (string name in names) s += GameObject.Find(name).renderer.material.mainTexture.name;
		return s;
	}

	[Fact]
	public void The_stage_shows_its_time_stars_best_time_level_and_world_background() {
		Make.fresh();
		goal.stage = 30;
		highscore.Set_stage_time(30, 75.25f);
		goal.starts = 2;
		goal.stage_time = 61.5f;
		stage_display();
		// 61.5 s is minutes 01, seconds 01 and hundredths 50.
		Assert.Equal("010150", shown("m1", "m2", "s1", "s2", "ms1", "ms2"));
		// 75.25 s is 1 min 15.25 s, so the small digits read 0 1 1 5 2 5.
		Assert.Equal("s0s1s1s5s2s5", shown("m_1", "m_2", "s_1", "s_2", "ms_1", "ms_2"));
		Assert.Equal("**", shown("gain_star1", "gain_star2"));
		Assert.Null(GameObject.Find("gain_star3").renderer.material.mainTexture);
		// Stage 30 shows world 2 and level 12, that is, 12 stages past the 18 of world 1.
		Assert.Equal("212", shown("big_level", "sm_level1", "sm_level2"));
		Assert.Equal("w1", shown("background"));
	}

	[Fact]
	public void Without_a_best_time_its_digits_go_and_a_one_digit_level_loses_its_second_digit() {
		Make.fresh();
		goal.stage = 5;
		stage_display();
		// With no saved best time, the whole best-time group is gone.
		Assert.Null(GameObject.Find("time_show_little"));
		Assert.Null(GameObject.Find("m_1"));
		Assert.Equal("15", shown("big_level", "sm_level1"));
		Assert.Null(GameObject.Find("sm_level2"));
		Assert.Equal("w0", shown("background"));
	}

	[Fact]
	public void The_backdrop_fills_the_screen_and_a_screen_three_quarters_high_shows_more() {
		Make.fresh();
		// On a 4:3 screen the test expects size 10 raised to 15, and a backdrop 40.5 by 30.5: a
		// view 30 high and 40 wide (30 × 1024 / 768), each plus 0.5.
		Screen.SetResolution(1024, 768, true);
		GameObject background = Make.obj("background");
		Camera cam = Make.camera(10);
		cam.gameObject.AddComponent<background_fullscreen>();
		Player.Frame();
		Assert.Equal(15, cam.orthographicSize);
		Assert.Equal(new Vector3(40.5f, 30.5f, 1), background.transform.localScale);
		GameObject menu_back = Make.obj("menu_back");
		Player.Frame();
		Assert.Equal(new Vector3(40.5f, 30.5f, 1), menu_back.transform.localScale);
		Make.fresh();
		Screen.SetResolution(854, 480, true);
		background = Make.obj("background");
		cam = Make.camera(10);
		cam.gameObject.AddComponent<background_fullscreen>();
		cam.gameObject.AddComponent<OutRange>();
		Player.Frame();
		Assert.Equal(10, cam.orthographicSize);
		Assert.Equal(new Vector3(46, 28, 1), background.transform.localScale);
	}

	[Fact]
	public void Clouds_drift_smaller_ones_slower_and_farther_back_and_a_falling_star_crosses_down_left() {
		Make.fresh();
		cloud sky = Make.obj("sky").AddComponent<cloud>();
		for (int i = 0; i < 4; i++) sky.yun_prefab[i] = Player.Prefab("yun");
		fallingstar stars = Make.obj("stars").AddComponent<fallingstar>();
		stars.fallingstar_t = Player.Prefab("shooting");
		stars.size = 1;
		Player.Frame();
		Transform yun = GameObject.Find("yun(Clone)").transform;
		float scale = yun.localScale.x, x = yun.position.x;
		// Depth is 5 minus scale and x drops by scale × 0.02 a frame: a cloud of scale 2 sits at z
		// 3 and moves 0.04 per frame.
		Assert.Equal(5 - scale, yun.position.z, 4);
		Player.Frame();
		Assert.Equal(x - scale * 0.02f, yun.position.x, 4);
		GameObject star = null;
		for (int i = 0; i < 800 && star == null; i++) {
			Player.Frame();
			star = GameObject.Find("shooting(Clone)");
		}
		Vector3 from = star.transform.position;
		Player.Frame();
		Assert.True(star.transform.position.x < from.x && star.transform.position.y < from.y);
		Make.frames(50);
		Assert.Null(GameObject.Find("shooting(Clone)"));
	}

	[Fact]
	public void The_heart_effect_follows_the_pressed_pointer_and_goes_on_release() {
		Make.fresh();
		Make.camera();
		// A 40-unit box behind the points used gives each press a collider to land on.
		Make.box("wall", 0, 0, 0, 40);
		Make.obj("hearts").AddComponent<hearteffect>().effect = Player.Prefab("heart");
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(3, 4, 0));
		Make.press(p.x, p.y);
		Transform heart = GameObject.Find("heart(Clone)").transform;
		Assert.Equal(new Vector3(3, 4, 0), heart.position);
		// At this camera, 64 pixels to the right move the heart 3 units, from x 3 to 6.
		Make.press(p.x + 64, p.y);
		Assert.Equal(new Vector3(6, 4, 0), heart.position);
		Make.release(p.x + 64, p.y);
		Assert.Null(GameObject.Find("heart(Clone)"));
	}
}
