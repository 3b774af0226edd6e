/*
 * Checks the screens outside play: loading, story fades, world and stage selection, free-star
 * links, and the end and fail screens. Each test builds only the objects that a screen's script
 * finds by name. It taps them through Make and reads the outcome from Application.loadedLevel and
 * the statics of highscore, goal and shop. Loads go through Player, and loading_levels hooks
 * Player.Scenes so that a loading level gets its script and moves on to its target one frame
 * later.
 */
using UnityEngine;
using Xunit;

public class ScreenTests {
	// Levels 2 to 5 are loading screens.
	static void loading_levels() {
		// Player calls this for each level it loads; only levels from scene_loading up to
		// scene_shop, not including it, get a loading object.
		Player.Scenes = level => {
			if (level >= dialog_show.scene_loading && level < dialog_show.scene_shop) Make.obj("loading").AddComponent<loading>();
		};
	}

	[Fact]
	public void Loading_loads_the_level_it_was_given() {
		Make.fresh();
		loading_levels();
		// The target is set before level 3 loads, and one more frame lets the loading script go on
		// to it.
		loading.set_load_level(dialog_show.scene_shop);
		Player.Load(3);
		Player.Frame();
		Assert.Equal(dialog_show.scene_shop, Application.loadedLevel);
	}

	static Light story_screen(int next_level) {
		Make.camera();
		Make.box("skip", 10, -10);
		Light light = Make.obj("light").AddComponent<Light>();
		Make.obj("story").AddComponent<story>().next_level = next_level;
		return light;
	}

	[Fact]
	public void Story_fades_the_light_up_then_down_then_shows_the_next_story() {
		Make.fresh();
		Light light = story_screen(1);
		float brightest = 0;
		// Runs at most 1000 frames and stops as soon as a level loads, keeping the highest
		// intensity seen.
		for (int i = 0; i < 1000 && Application.loadedLevel == 0; i++) {
			Player.Frame();
			brightest = System.Math.Max(brightest, light.intensity);
		}
		Assert.True(brightest > 0.4f);
		Assert.Equal(0, light.intensity);
		Assert.Equal(dialog_show.scene_story + 1, Application.loadedLevel);
	}

	[Fact]
	public void Skip_ends_the_story_at_once_and_the_last_story_starts_stage_one() {
		Make.fresh();
		loading_levels();
		// next_level 4 is the last story, so a skip goes to the loading level and, one frame
		// later, to stage one at scene_select_stage + 1.
		story_screen(4);
		Make.tap(GameObject.Find("skip"));
		Assert.Equal(dialog_show.scene_loading, Application.loadedLevel);
		Player.Frame();
		Assert.Equal(dialog_show.scene_select_stage + 1, Application.loadedLevel);
	}

	static void world_select() {
		Make.camera().gameObject.AddComponent<stage_select>();
		string[] prices = { "40", "100", "160" };
		for (int n = 1; n <= 4; n++) {
			// Worlds 1 to 4 stand at x -15, -5, 5 and 15, and worlds 2 to 4 carry a price child
			// (40, 100, 160) and an open child.
			GameObject world = Make.box("Cube" + n, 10 * n - 25, 5);
			world.AddComponent<AudioSource>();
			if (n > 1) {
				Make.child(world, prices[n - 2]);
				Make.child(world, "open");
			}
		}
	}

	[Fact]
	public void World_select_shows_locked_worlds_prices_and_opens_the_first_world() {
		Make.fresh();
		world_select();
		// A tap on a locked world loads nothing, keeps its price and takes its open child out of
		// Find's reach.
		Make.tap(GameObject.Find("Cube2"));
		Assert.NotNull(GameObject.Find("Cube2/40"));
		Assert.Null(GameObject.Find("Cube2/open"));
		Assert.NotNull(GameObject.Find("Cube4/160"));
		Assert.Equal(0, Application.loadedLevel);
		Make.tap(GameObject.Find("Cube1"));
		Assert.Equal(dialog_show.scene_model_select + 1, Application.loadedLevel);
	}

	[Fact]
	public void World_select_back_and_escape_go_to_the_menu_and_store_to_the_shop_first_page() {
		Make.fresh();
		world_select();
		// In GUI coordinates, (480, 550) is Back and (480, 440) is the store.
		Make.tap_gui(480, 550);
		Assert.Equal(dialog_show.scene_mainmenu, Application.loadedLevel);
		shop.shop_start_page = 1;
		world_select();
		Make.tap_gui(480, 440);
		// The store goes through a loading level and puts the shop back on its first page.
		Assert.InRange(Application.loadedLevel, 2, 4);
		Assert.Equal(0, shop.shop_start_page);
		world_select();
		Player.Key(KeyCode.Escape, true);
		Player.Frame();
		Assert.Equal(dialog_show.scene_mainmenu, Application.loadedLevel);
	}

	[Fact]
	public void A_world_opens_by_stages_reached_and_stars_or_by_its_saved_flag() {
		Make.fresh();
		// With 40 stars bought, 17 stages reached is too few; at 18, with the 40 stars spent,
		// world 2 opens.
		highscore.save_buy_stars(40);
		stage_select.stage_last = 17;
		Assert.False(stage_select.leve2_open());
		stage_select.stage_last = 18;
		highscore.save_cost_stars(40);
		Assert.True(stage_select.leve2_open());
		stage_select.stage_last = 36;
		Assert.False(stage_select.leve3_open());
		stage_select.stage_last = 0;
		// World 2 stays open after stage_last drops to 0.
		Assert.True(stage_select.leve2_open());
		Assert.False(stage_select.leve4_open());
		// Model-level flag 3 opens world 4, as flag 1 opens world 2 in the stage menu's continue
		// test.
		highscore.Save_model_level(3, true);
		Assert.True(stage_select.leve4_open());
	}

	/// <summary>
	/// Counts Awake calls, so the test can tell how many star objects the grid made.
	/// </summary>
	class counted : MonoBehaviour {
		public static int made;
		void Awake () { made++; }
	}

	static stage_select stage_grid() {
		stage_select grid = Make.camera().gameObject.AddComponent<stage_select>();
		grid.heart_box = Player.Prefab("heart_box");
		// The prefab's 4 × 4 scale is the resting size that the release test compares with.
		grid.heart_box.transform.localScale = new Vector3(4, 4, 1);
		grid.heart_box.AddComponent<Renderer>();
		grid.heart_box.AddComponent<AudioSource>();
		grid.heart_box.AddComponent<Collider>();
		grid.interface_star = Player.Prefab("star");
		grid.interface_star.AddComponent<counted>();
		for (int i = 0; i < 10; i++) grid.num_obj[i] = Player.Prefab("n" + i);
		grid.locked = new Texture("locked");
		return grid;
	}

	[Fact]
	public void Stage_grid_numbers_open_tiles_shows_stars_and_loads_a_tapped_stage() {
		Make.fresh();
		loading_levels();
		stage_select.stage_last = 2;
		highscore.Set_stage_starts(1, 2);
		counted.made = 0;
		stage_select grid = stage_grid();
		Make.obj("bg_sound(Clone)").AddComponent<menusound>();
		Player.Frame();
		// Tiles are numbered up to stage 3, one past the last stage reached; tile index 3 (stage
		// 4) shows the locked texture, and only stage 1's two saved stars are made.
		Assert.NotNull(GameObject.Find("n3(Clone)"));
		Assert.Null(GameObject.Find("n4(Clone)"));
		Assert.Equal(grid.locked, GameObject.Find("heart_box(Clone)3").renderer.material.mainTexture);
		Assert.Equal(2, counted.made);
		// Tile index 1 is stage 2: the tap sets goal.stage, removes the menu music object and
		// loads through the loading level.
		Make.tap(GameObject.Find("heart_box(Clone)1"));
		Assert.Equal(2, goal.stage);
		Assert.Null(GameObject.Find("bg_sound(Clone)"));
		Assert.Equal(dialog_show.scene_loading, Application.loadedLevel);
		Player.Frame();
		Assert.Equal(dialog_show.scene_select_stage + 2, Application.loadedLevel);
	}

	[Fact]
	public void Stage_grid_release_elsewhere_cancels_a_locked_tile_does_nothing_and_back_goes_to_worlds() {
		Make.fresh();
		stage_select.stage_last = 2;
		stage_grid();
		Player.Frame();
		// Pressing an open tile grows it to 6.5, and releasing over another tile puts it back to 4
		// at z 0 without loading.
		GameObject open = GameObject.Find("heart_box(Clone)0"), locked = GameObject.Find("heart_box(Clone)5");
		Make.press(open);
		Assert.Equal(6.5f, open.transform.localScale.x);
		Make.release(locked);
		Assert.Equal(4f, open.transform.localScale.x);
		Assert.Equal(0f, open.transform.position.z);
		Make.tap(locked);
		Assert.Equal(4f, locked.transform.localScale.x);
		Assert.Equal(0, Application.loadedLevel);
		Make.tap_gui(480, 560);
		Assert.Equal(dialog_show.scene_model_select, Application.loadedLevel);
	}

	static void free_stars() {
		Make.camera();
		// Each link is a layer-8 box, at x -12, -6, 0, 6 and 12.
		Make.obj("free stars").AddComponent<app_review>().gameObject.AddComponent<AudioSource>();
		string[] links = { "facebook", "twitter", "weibo", "moregame", "appstore" };
		for (int i = 0; i < 5; i++) Make.box(links[i], 6 * i - 12, 5, 8);
	}

	[Fact]
	public void A_free_star_link_pays_once_opens_its_page_each_time_and_cancel_goes_to_the_menu() {
		Make.fresh();
		free_stars();
		// Two taps on one link pay its 10 stars once but open its page both times.
		Make.tap(GameObject.Find("twitter"));
		Make.tap(GameObject.Find("twitter"));
		Assert.Equal(10, highscore.get_star_sum());
		Assert.Equal(new[] { "http://twitter.com/FennodorInc", "http://twitter.com/FennodorInc" }, Player.Urls);
		Make.tap_gui(480, 560);
		Assert.Equal(dialog_show.scene_mainmenu, Application.loadedLevel);
	}

	[Fact]
	public void Each_free_star_link_pays_its_own_stars_and_sets_its_flag() {
		Make.fresh();
		free_stars();
		Make.tap(GameObject.Find("facebook"));
		Make.tap(GameObject.Find("weibo"));
		Make.tap(GameObject.Find("moregame"));
		// Facebook, weibo and moregame together pay 50, and the review link pays 20 only once;
		// five taps open three pages, and the four flags add up to 4.
		Assert.Equal(50, highscore.buy_stars);
		Make.tap(GameObject.Find("appstore"));
		Make.tap(GameObject.Find("appstore"));
		Assert.Equal(70, highscore.buy_stars);
		Assert.Equal(3, Player.Urls.Count);
		Assert.Equal(4, highscore.facebook_stars + highscore.weibo_stars + highscore.moregame_stars + highscore.review_stars);
	}

	[Fact]
	public void The_end_screen_animation_event_goes_to_the_main_menu() {
		Make.fresh();
		GameObject end = Make.obj("game_end");
		end.AddComponent<GameEnd>();
		Player.Frame();
		end.SendMessage("gotomainmenu");
		Player.Frame();
		Assert.Equal(dialog_show.scene_mainmenu, Application.loadedLevel);
	}

	static void fail_screen() {
		// The fail screen finds menu_back and the two hint objects by name, and is instantiated
		// from its prefab.
		Make.obj("menu_back").AddComponent<AudioSource>();
		Make.obj("w_po");
		Make.obj("w_frost");
		GameObject screen = Player.Prefab("interface_faild");
		screen.AddComponent<interface_failed>().sound = Player.Prefab("bg_sound");
		Object.Instantiate(screen);
	}

	[Fact]
	public void Fail_screen_after_a_fire_keeps_the_frost_hint_and_opens_the_shop_second_page() {
		Make.fresh();
		loading_levels();
		// After a fire, the power hint goes and the frost hint stays; the left button sets the
		// shop's second page and loads the shop through a loading level.
		ball.ball_in_fire = true;
		fail_screen();
		Player.Frame();
		Assert.Null(GameObject.Find("w_po"));
		Assert.NotNull(GameObject.Find("w_frost"));
		Make.tap_gui(100, 300);
		Assert.Equal(1, shop.shop_start_page);
		Assert.InRange(Application.loadedLevel, 2, 4);
		Player.Frame();
		Assert.Equal(dialog_show.scene_shop, Application.loadedLevel);
	}

	[Fact]
	public void Fail_screen_keeps_the_power_hint_otherwise_and_drops_the_stage_stars() {
		Make.fresh();
		goal.starts = 3;
		fail_screen();
		// menu_back is destroyed before the first frame, so the screen runs without it.
		Object.Destroy(GameObject.Find("menu_back"));
		Player.Frame();
		Assert.Null(GameObject.Find("w_frost"));
		Assert.NotNull(GameObject.Find("w_po"));
		// The right button drops the stars collected in the stage and goes to a loading level.
		Make.tap_gui(800, 300);
		Assert.Equal(0, goal.starts);
		Assert.InRange(Application.loadedLevel, 2, 4);
	}
}
