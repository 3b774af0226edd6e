/*
 * Checks the shop level: a paged row of items that follows drags and snaps to a page, buy and
 * cancel dialogs that spend saved stars, the star total's digits, and the language of the help
 * texts. shop_scene builds the row as IphoneSelectScreen reads it, with pages of three tappable
 * items, each holding a tick and a price child. It then runs one frame so that the select_N and
 * selectSphere_N objects exist. Drags go through Make.press and release in screen pixels, and the
 * tests wait 45 frames for the row to settle before reading page positions.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ShopTests {
	/// <summary>
	/// Shared materials, compared by reference to tell the selected page dot from the others.
	/// </summary>
	static Material on = new Material("on"), off = new Material("off");

	// The shop level: pages of 3 items 45 units apart, the last entry left out by the shop.
	static void shop_scene() {
		GameObject cam = Make.camera().gameObject;
		IphoneSelectScreen row = cam.AddComponent<IphoneSelectScreen>();
		shop s = cam.AddComponent<shop>();
		// Pages stand 45 units apart along x; at this camera, 320 pixels of drag move the row 15
		// units.
		row.GameObjectDistance = new Vector2(45, 0);
		row.isShowPages = true;
		row.selectObj = Player.Prefab("dot");
		row.selectObj.AddComponent<Renderer>();
		IphoneSelectSphere dot = row.selectObj.AddComponent<IphoneSelectSphere>();
		dot.selectMaterial = on;
		dot.unselectMaterial = off;
		row.selectGameObject = new GameObject[4];
		// Four pages are set, but only pages 0 and 1 get items: Cube1 to Cube3 at x -15, 0 and 15
		// on page 0, and Cube4 to Cube6 on page 1.
		for (int p = 0; p < 4; p++) {
			row.selectGameObject[p] = Player.Prefab("page" + p);
			for (int k = 0; k < 3 && p < 2; k++) {
				GameObject item = Make.child(row.selectGameObject[p], "Cube" + (p * 3 + k + 1), 15 * k - 15, 0);
				item.layer = 8;
				item.transform.localScale = new Vector3(12, 15, 1);
				item.AddComponent<Collider>();
				Make.child(item, "gou").AddComponent<Renderer>();
				Make.child(item, "100");
			}
		}
		s.dialog_bird = Player.Prefab("dialog_bird");
		s.dialog_orange = Player.Prefab("dialog_orange");
		s.dialog_power = Player.Prefab("dialog_power");
		s.dialog_control = Player.Prefab("dialog_control");
		s.dialog_frost = Player.Prefab("dialog_frost");
		s.dialog_not_enough = Player.Prefab("dialog_not_enough");
		Player.Frame();
	}

	/// <summary>
	/// A page's x is 0 when it is the centred one.
	/// </summary>
	static float x_of(int page) { return GameObject.Find("select_" + page).transform.position.x; }
	static bool tick(int item) { return GameObject.Find("Cube" + item + "/gou").renderer.enabled; }

	// Presses at x, moves by dx over the frames, releases, lets the snap end.
	static void drag(float x, float dx, int frames) {
		Make.press(x, 320);
		// Each frame presses at the next of equal steps, so a larger dx over the same frames is a
		// faster swipe.
		for (int k = 1; k <= frames; k++) Make.press(x + dx * k / frames, 320);
		Make.release(x + dx, 320);
		Make.frames(45);
	}
	// The OK and Cancel buttons of a dialog, OK of the not-enough dialog, Back.
	static void ok() { Make.tap_gui(343, 420); }
	static void cancel() { Make.tap_gui(617, 420); }
	static void not_enough_ok() { Make.tap_gui(480, 365); }

	[Fact]
	public void The_row_opens_on_the_start_page_follows_a_drag_and_snaps_the_nearest_item() {
		Make.fresh();
		shop.shop_start_page = 1;
		shop_scene();
		// Start page 1 is centred at once, and no select_3 exists.
		Assert.Equal(0, x_of(1));
		Assert.Null(GameObject.Find("select_3"));
		Make.press(480, 320);
		// A 320-pixel move left shifts page 1 by 15 units.
		Make.press(480 - 320, 320);
		Assert.Equal(-15, x_of(1), 2);
		// A slow drag to -120, 600 pixels in all, is about 28.1 units, which puts page 1 at -28.1
		// and page 2 at 16.9, so the row snaps to page 2, the nearer one.
		for (int k = 1; k <= 40; k++) Make.press(160 - 280 * k / 40f, 320);
		Make.release(-120, 320);
		Make.frames(45);
		Assert.Equal(0, x_of(2), 3);
		Assert.Equal(on, GameObject.Find("selectSphere_2").renderer.material);
		Assert.Equal(off, GameObject.Find("selectSphere_1").renderer.material);
	}

	[Fact]
	public void A_fast_swipe_goes_one_item_further_and_stops_at_either_end() {
		Make.fresh();
		shop_scene();
		drag(300, 300, 8);
		Assert.Equal(0, x_of(0), 3);
		// 300 pixels, about 14 units, is under half the 45-unit spacing, yet a fast swipe still
		// moves one page.
		drag(700, -300, 8);
		Assert.Equal(0, x_of(1), 3);
		drag(700, -300, 8);
		// Page 2 is the last one built, so a further swipe stays on it.
		drag(700, -300, 8);
		Assert.Equal(0, x_of(2), 3);
	}

	[Fact]
	public void A_swipe_picks_nothing_and_the_row_stands_still_while_a_dialog_is_open() {
		Make.fresh();
		shop_scene();
		// A 100-pixel drag that starts on Cube2 opens no dialog, and once a dialog is open the row
		// ignores drags.
		drag(480, 100, 8);
		Assert.Null(GameObject.Find("dialog_bird(Clone)"));
		Make.tap(GameObject.Find("Cube2"));
		Assert.NotNull(GameObject.Find("dialog_bird(Clone)"));
		drag(700, -300, 8);
		Assert.Equal(0, x_of(0));
	}

	[Fact]
	public void Buying_an_item_spends_stars_gives_a_frost_and_selects_it_then_back_goes_to_worlds() {
		Make.fresh();
		highscore.save_buy_stars(150);
		shop_scene();
		// This point is off the middle of Cube2 but inside its 12 × 15 box, so it opens the bird
		// dialog without spending anything.
		Make.tap(400, 220);
		Assert.NotNull(GameObject.Find("dialog_bird(Clone)"));
		Assert.Equal(150, highscore.get_star_sum());
		cancel();
		Make.tap(GameObject.Find("Cube3"));
		Assert.NotNull(GameObject.Find("dialog_orange(Clone)"));
		// OK on the orange costs 100 of the 150 stars, gives one frost, selects the orange and
		// removes its price.
		ok();
		Player.Frame();
		Assert.Null(GameObject.Find("dialog_orange(Clone)"));
		Assert.Equal(50, highscore.get_star_sum());
		Assert.Equal(1, highscore.frost_num);
		Assert.Equal(ball.character_orange, highscore.select_character);
		Assert.Null(GameObject.Find("Cube3/100"));
		Assert.True(tick(3));
		Assert.False(tick(1));
		// Tapping an owned item selects it with no dialog, and the tick moves to it.
		Make.tap(GameObject.Find("Cube1"));
		Player.Frame();
		Assert.True(tick(1));
		Assert.False(tick(3));
		Make.tap(GameObject.Find("Cube3"));
		Assert.Equal(ball.character_orange, highscore.select_character);
		Assert.Null(GameObject.Find("dialog_orange(Clone)"));
		Make.tap_gui(480, 576);
		Assert.Equal(dialog_show.scene_model_select, Application.loadedLevel);
	}

	[Fact]
	public void Too_few_stars_spend_nothing_and_the_not_enough_dialog_moves_the_row_to_page_2() {
		Make.fresh();
		// 179 stars are too few for the bird, so OK spends nothing and puts the not-enough dialog
		// in place of the bird dialog.
		highscore.save_buy_stars(179);
		shop_scene();
		Make.tap(GameObject.Find("Cube2"));
		ok();
		Assert.NotNull(GameObject.Find("dialog_not_enough(Clone)"));
		Assert.Null(GameObject.Find("dialog_bird(Clone)"));
		Assert.Equal(0, highscore.cost_stars);
		Assert.Equal(0, highscore.shop_item_open[highscore.payment_bird]);
		// Its OK closes it, and the row settles on page 2.
		not_enough_ok();
		Make.frames(45);
		Assert.Null(GameObject.Find("dialog_not_enough(Clone)"));
		Assert.Equal(0, x_of(2), 3);
	}

	[Fact]
	public void Power_control_and_frost_are_bought_once_each_with_a_frost_apiece() {
		Make.fresh();
		// Power, control and frost together cost all 400 stars, and each gives one frost.
		highscore.save_buy_stars(400);
		shop.shop_start_page = 1;
		shop_scene();
		Make.tap(GameObject.Find("Cube4"));
		ok();
		Make.tap(GameObject.Find("Cube5"));
		ok();
		Make.tap(GameObject.Find("Cube6"));
		ok();
		Player.Frame();
		Assert.Equal(0, highscore.get_star_sum());
		Assert.Equal(3, highscore.frost_num);
		Assert.True(ball.star_power_up && ball.easy_control);
		Assert.True(tick(4) && tick(5));
		Assert.Null(GameObject.Find("Cube5/100"));
	}

	[Fact]
	public void An_owned_power_toggles_and_cancel_closes_a_dialog_without_buying() {
		Make.fresh();
		highscore.save_buy_stars(400);
		// With power already owned, one tap turns it on and the next turns it off, with no dialog.
		highscore.Set_payment(highscore.payment_power, true);
		shop.shop_start_page = 1;
		shop_scene();
		Make.tap(GameObject.Find("Cube4"));
		Player.Frame();
		Assert.True(ball.star_power_up && tick(4));
		Make.tap(GameObject.Find("Cube4"));
		Player.Frame();
		Assert.False(ball.star_power_up || tick(4));
		Make.tap(GameObject.Find("Cube5"));
		// Cancel closes the control dialog with nothing spent.
		cancel();
		Assert.Null(GameObject.Find("dialog_control(Clone)"));
		Assert.Equal(0, highscore.cost_stars);
		Assert.False(ball.easy_control);
	}

	[Fact]
	public void The_star_total_shows_in_digits_the_thousands_only_when_there_are_any() {
		Make.fresh();
		highscore.save_buy_stars(1234);
		stars_sum sum = Make.obj("stars_sum").AddComponent<stars_sum>();
		for (int i = 0; i < 10; i++) sum.num_material[i] = new Material("" + i);
		GameObject show = Make.obj("stars_sum_show");
		for (int i = 1; i <= 4; i++) Make.child(show, "sum" + i).AddComponent<Renderer>();
		Player.Frame();
		// 1234 shows as sum1 to sum4 = 2, 3, 4, 1: hundreds, tens and units, then thousands.
		Assert.Equal("2341", digit(1) + digit(2) + digit(3) + digit(4));
		// 1234 - 1178 = 56 shows as 0, 5, 6, with sum4 hidden.
		highscore.save_cost_stars(1178);
		Player.Frame();
		Assert.Equal("056", digit(1) + digit(2) + digit(3));
		Assert.False(GameObject.Find("stars_sum_show/sum4").renderer.enabled);
	}
	static string digit(int n) { return GameObject.Find("stars_sum_show/sum" + n).renderer.material.name; }

	[Fact]
	public void Help_texts_follow_the_system_language() {
		Make.fresh();
		// The UI culture is process-wide, so the finally block restores it even when an assertion
		// fails.
		CultureInfo before = CultureInfo.CurrentUICulture;
		try {
			CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
			TextMesh help = text<givestar>(), hint = text<item>();
			CultureInfo.CurrentUICulture = new CultureInfo("en-US");
			TextMesh help_en = text<givestar>(), hint_en = text<item>();
			// Chinese texts and the zh font follow zh-CN; under en-US givestar writes English
			// text, and item with type 2 leaves "Power up" as it was.
			Assert.StartsWith("星星不足", help.text);
			Assert.StartsWith("速度更快", hint.text);
			Assert.StartsWith("Your Star", help_en.text);
			Assert.Equal("Power up", hint_en.text);
			Assert.Equal("zh", help.font.name);
			Assert.Equal("en", help_en.font.name);
		} finally {
			CultureInfo.CurrentUICulture = before;
		}
	}
	/// <summary>
	/// Both scripts are added to a text object preset to "Power up"; the as cast is null for item,
	/// which then gets type 2 and only a Chinese material.
	/// </summary>
	static TextMesh text<T>() where T : MonoBehaviour, new() {
		GameObject g = Make.obj("text");
		g.AddComponent<Renderer>();
		TextMesh tm = g.AddComponent<TextMesh>();
		tm.text = "Power up";
		givestar help = g.AddComponent<T>() as givestar;
		if (help != null) {
			help.chinese_f = new Font("zh");
			help.eng_f = new Font("en");
			help.chinese_m = help.eng_m = new Material("text");
		} else {
			g.GetComponent<item>().type = 2;
			g.GetComponent<item>().chinese_m = new Material("text");
		}
		// One frame lets the script set the text for the current culture.
		Player.Frame();
		return tm;
	}
}
