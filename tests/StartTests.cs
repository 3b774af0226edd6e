/*
 * Each test resets shared state with Make.fresh, registers a scene builder in Player.Scenes, then
 * loads levels and advances frames through Player. Assertions then check the loaded level, which
 * objects GameObject.Find can still see, and the highscore fields.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void Boot_loads_saved_progress_keeps_its_sound_and_opens_the_main_menu() {
		Make.fresh();
		highscore.save_buy_stars(25);
		// Zeroing buy_stars after saving 25 means the later assertion passes only if booting
		// reloads the saved value.
		highscore.buy_stars = 0;
		GameObject bg_sound = Player.Prefab("bg_sound");
		bg_sound.AddComponent<menusound>();
		Player.Scenes = level => {
			if (level == 0) Make.obj("logo").AddComponent<logo>().sound = bg_sound;
		};
		Player.Load(0);
		Player.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(25, highscore.buy_stars);
		Assert.NotNull(GameObject.Find("bg_sound(Clone)"));
	}

	[Fact]
	public void Game_music_removes_the_menu_music_and_both_outlive_level_loads() {
		Make.fresh();
		Player.Scenes = level => {
			if (level == 1) Make.obj("MenuMusic").AddComponent<menusound>();
		};
		Player.Load(1);
		// Loading level 7 after level 1 checks that MenuMusic survives a level change before any
		// game music exists.
		Player.Load(7);
		Assert.NotNull(GameObject.Find("MenuMusic"));
		GameObject game_music = Player.Prefab("game_music");
		game_music.AddComponent<gamesound>();
		Object.Instantiate(game_music);
		Player.Frame();
		Assert.Null(GameObject.Find("MenuMusic"));
		Player.Load(14);
		Assert.NotNull(GameObject.Find("game_music(Clone)"));
	}

	[Fact]
	public void Saved_progress_comes_back_in_the_next_run() {
		Make.fresh();
		highscore.Set_stage_starts(3, 2);
		highscore.Set_stage_time(3, 41.5f);
		highscore.Set_payment(highscore.payment_orange, true);
		highscore.save_select_character(ball.character_orange);
		highscore.save_frost(3);
		highscore.save_power_and_control_on(true, false);
		highscore.save_cost_stars(5);
		highscore.Save_twitter_stars(1);
		stage_select.stage_last = 3;
		highscore.save_stage_last();
		string saved = Application.persistentDataPath;
		// Loading from a different persistentDataPath must give 0, which shows the data is read
		// from that path. Restoring the path then brings back the saved values.
		Application.persistentDataPath = saved + "_elsewhere";
		highscore.load_game_data();
		Assert.Equal(0, highscore.All_starts[3]);
		Application.persistentDataPath = saved;
		highscore.load_game_data();
		Assert.Equal(2, highscore.All_starts[3]);
		Assert.Equal(41.5f, highscore.All_time[3]);
		Assert.Equal(1, highscore.shop_item_open[highscore.payment_orange]);
		Assert.Equal(ball.character_orange, highscore.select_character);
		Assert.Equal(3, highscore.frost_num);
		// The first argument of save_power_and_control_on(true, false) comes back as
		// ball.star_power_up.
		Assert.True(ball.star_power_up);
		Assert.Equal(5, highscore.cost_stars);
		Assert.Equal(1, highscore.twitter_stars);
		Assert.Equal(3, stage_select.stage_last);
	}
}
