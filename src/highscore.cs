/*
 * Keeps the player's progress in static fields and copies each change into PreviewLabs.PlayerPrefs
 * under a fixed key, flushing after every write. load_game_data fills the fields from those keys;
 * until it runs, the arrays hold zeros. Scores and star balances are worked out on demand from the
 * per-stage star and time arrays and the bought and spent counters. It also reads and writes
 * statics on ball and stage_select, keeping them in step with the stored values.
 */
using UnityEngine.UI; 
using UnityEngine;

public class highscore {
    public static int stage_MAX = 100;
    public static int level_MAX = 4;
    /// <summary>
    /// These arrays are sized from stage_MAX and level_MAX when the type initialises, so changing
    /// those values later does not resize them.
    /// </summary>
    public static int[] All_starts = new int[stage_MAX];
    public static float[] All_time = new float[stage_MAX];
    /// <summary>
    /// Indexed by the payment_ constants 0 to 3, which fit level_MAX.
    /// </summary>
    public static int[] shop_item_open = new int[level_MAX];
    public static int[] model_level_open = new int[level_MAX];
    public static int payment_bird = 0;
    public static int payment_orange = 1;
    public static int payment_power = 2;
    public static int payment_control = 3;
	public static int buy_stars;
	public static int cost_stars;
	public static int review_stars;
	public static int twitter_stars;
	public static int weibo_stars;
	public static int facebook_stars;
	public static int moregame_stars;
	public static int weibo_send;
	public static int local_notification;
	public static int select_character;
	public static int frost_num;

	/// <summary>
	/// For example, 3 stars and a time of 40 give 30000 + 100*(100-40) = 36000. A time of 0 or of
	/// 100 or more adds no bonus, and the cast truncates fractions.
	/// </summary>
	public static int cal_score_stage(int stage){
		int re = 10000 * All_starts[stage];
		if(All_time[stage] > 0 && All_time[stage] < 100){
			re += (int)(100 * (100 - All_time[stage]));
		}
		return re;
	}

	/// <summary>
	/// Uses the same formula as cal_score_stage, summed over every stage.
	/// </summary>
	public static int cal_all_score_stage(){
		int re = 0;
		for(int i=0;i<stage_MAX;i++){
			re += 10000*All_starts[i];
			if(All_time[i] > 0 && All_time[i] < 100){
				re+= (int)(100 * (100 - All_time[i]));
			}
		}
		return re;
	}

	/// <summary>
	/// Saves a new value only if it beats the stored best, but always flushes.
	/// </summary>
	public static void Set_stage_starts(int stage, int starts){
		if(All_starts[stage] < starts){
			All_starts[stage] = starts;
			PreviewLabs.PlayerPrefs.SetInt ("All_starts"+stage, starts);
		}
		save_end_must_flush();
	}

	/// <summary>
	/// A lower time is better. A stored 0 counts as no record, so the first time is always kept.
	/// </summary>
	public static void Set_stage_time(int stage, float time){
		if(All_time[stage]>time || All_time[stage]==0){
			All_time[stage] = time;
			PreviewLabs.PlayerPrefs.SetFloat ("All_time"+stage, time);
		}
		save_end_must_flush();
	}
	public static void Set_payment(int item, bool pay){
		shop_item_open [ item] = 1;
		PreviewLabs.PlayerPrefs.SetInt ("payment" + item, 1);
		save_end_must_flush();
	}

	/// <summary>
	/// Copies stage_select.stage_last, so that value must be set before this call.
	/// </summary>
	public static void save_stage_last(){
		PreviewLabs.PlayerPrefs.SetInt ("stage_last", stage_select.stage_last);
		save_end_must_flush();
	}

	/// <summary>
	/// For example, 120 earned, 50 bought and 30 spent give 140.
	/// </summary>
	public static int get_star_sum(){
		return stars_in_game () + buy_stars - cost_stars;
	}

	/// <summary>
	/// Adds to the running total rather than replacing it.
	/// </summary>
	public static void save_buy_stars(int sum){
		buy_stars += sum;
		PreviewLabs.PlayerPrefs.SetInt ("buy_stars", buy_stars);
		save_end_must_flush();
	}


	/// <summary>
	/// Spending is kept as its own running total, so spent stars are subtracted in get_star_sum and
	/// never removed from All_starts.
	/// </summary>
	public static void save_cost_stars(int sum){
		cost_stars += sum;
		PreviewLabs.PlayerPrefs.SetInt ("cost_stars", cost_stars);
		save_end_must_flush();
		Debug.Log ("cost_stars"+cost_stars);
	}

	public static int stars_in_game(){
		int re = 0;
		for(int i=0;i<stage_MAX;i++){
			re += All_starts [i];
		}
		return re;
	}

	/// <summary>
	/// Stores the booleans as 1 or 0; load_game_data treats only 1 as true.
	/// </summary>
	public static void save_power_and_control_on(bool power,bool control){
		ball.star_power_up = power;
		ball.easy_control= control;
		PreviewLabs.PlayerPrefs.SetInt ("power_up", ball.star_power_up ? 1 : 0);
		PreviewLabs.PlayerPrefs.SetInt ("control", ball.easy_control ? 1 : 0);
		save_end_must_flush();
	}
	public static void save_select_character(int index){
		select_character = index;
		PreviewLabs.PlayerPrefs.SetInt("character",select_character);
		save_end_must_flush();
	}
	/// <summary>
	/// Adds sum to the running count.
	/// </summary>
	public static void save_frost(int sum){
		frost_num += sum;
		PreviewLabs.PlayerPrefs.SetInt("frost",frost_num);
		save_end_must_flush();
	}
	public static void Save_model_level(int level,bool pay){
		model_level_open[level] = 1;
		PreviewLabs.PlayerPrefs.SetInt ("model_level" + level, 1);
		save_end_must_flush();
	}
	/// <summary>
	/// Unlike the buy and cost counters, this setter and the ones below overwrite the stored value
	/// instead of adding to it.
	/// </summary>
	public static void Save_review_stars(int review){
		review_stars = review;
		PreviewLabs.PlayerPrefs.SetInt("review_stars",review_stars);
		save_end_must_flush();
	}
	public static void Save_twitter_stars (int twitter){
		twitter_stars = twitter;
		PreviewLabs.PlayerPrefs.SetInt("twitter_stars",twitter_stars);
		save_end_must_flush();
	}
	public static void Save_weibo_stars(int weibo){
		weibo_stars = weibo;
		PreviewLabs.PlayerPrefs.SetInt("weibo_stars",weibo_stars);
		save_end_must_flush();
	}
	public static void Save_facebook_stars(int facebook){
		facebook_stars = facebook;
		PreviewLabs.PlayerPrefs.SetInt("facebook_stars",facebook_stars);
		save_end_must_flush();
	}
	public static void Save_moregame_stars(int moregame){
		moregame_stars = moregame;
		PreviewLabs.PlayerPrefs.SetInt("moregame_stars",moregame_stars);
		save_end_must_flush();
	}
	public static void Save_weibo_send(int is_send){
		weibo_send = is_send;
		PreviewLabs.PlayerPrefs.SetInt("weibo_send",weibo_send);
		save_end_must_flush();
	}

	public static void Save_local_notification(int save){
		local_notification = save;
		PreviewLabs.PlayerPrefs.SetInt("local_notification",local_notification);
		save_end_must_flush();
	}

	/// <summary>
	/// Reads back every key written by the setters, so a key renamed in a setter must also be
	/// renamed here.
	/// </summary>
	public static void load_game_data(){
		for (int i = 0; i < stage_MAX; i++){
			All_starts [i] = PreviewLabs.PlayerPrefs.GetInt ("All_starts" + i);
			All_time [i] = PreviewLabs.PlayerPrefs.GetFloat ("All_time" + i);
		}
		for (int i = 0; i < level_MAX; i++) {
			shop_item_open [i] = PreviewLabs.PlayerPrefs.GetInt ("payment" + i);
			model_level_open[i] = PreviewLabs.PlayerPrefs.GetInt ("model_level" + i);
		}
		ball.star_power_up = PreviewLabs.PlayerPrefs.GetInt ("power_up") == 1;
		ball.easy_control = PreviewLabs.PlayerPrefs.GetInt ("control") == 1;
		select_character = PreviewLabs.PlayerPrefs.GetInt ("character");
		Debug.Log ("select_character" +select_character);
		frost_num = PreviewLabs.PlayerPrefs.GetInt ("frost");
		stage_select.stage_last = PreviewLabs.PlayerPrefs.GetInt ("stage_last");

		buy_stars = PreviewLabs.PlayerPrefs.GetInt ("buy_stars");
		cost_stars = PreviewLabs.PlayerPrefs.GetInt ("cost_stars");
		weibo_send = PreviewLabs.PlayerPrefs.GetInt ("weibo_send");
		review_stars = PreviewLabs.PlayerPrefs.GetInt ("review_stars");
		twitter_stars = PreviewLabs.PlayerPrefs.GetInt ("twitter_stars");
		weibo_stars = PreviewLabs.PlayerPrefs.GetInt ("weibo_stars");
		facebook_stars = PreviewLabs.PlayerPrefs.GetInt ("facebook_stars");
		moregame_stars = PreviewLabs.PlayerPrefs.GetInt ("moregame_stars");
		local_notification = PreviewLabs.PlayerPrefs.GetInt ("local_notification");
	}

	/// <summary>
	/// Every setter calls this, so each change is written at once.
	/// </summary>
	public static void save_end_must_flush(){
		PreviewLabs.PlayerPrefs.Flush ();
	}

}
