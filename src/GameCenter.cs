/*
 * Holds static leaderboard and achievement name tables, integer state codes, and static entry
 * points for showing leaderboards and achievements and for submitting scores and achievements. The
 * three result fields are static, so every caller reads the same values. The entry points shown
 * never assign them, so they keep their starting values.
 */
using UnityEngine;
 
public class GameCenter : MonoBehaviour {

	public string curSubmitAchievement;

	/// <summary>
	/// Callers pick a leaderboard by index; for example, index 1 selects the stars board.
	/// </summary>
	public static string[] LEADER_BOARD_NAME = {"High_Score_full","Stars_full"};
	public static string[] ACHIEVEMENTS_NAME = {"earn_10_stars_full","earn_50_stars_full","earn_100_stars_full","earn_300_stars_full"};

    public static int AUTHENTICATION_STATE_READY = 0;
    public static int AUTHENTICATION_STATE_ERROR = 1;
    public static int AUTHENTICATION_STATE_SUCCESS = 2;
    
    /// <summary>
    /// Submit codes add -1 as NONE, so "never attempted" stays distinct from READY (0). The ERROR
    /// and SUCCESS codes match the authentication codes.
    /// </summary>
    public static int SUBMIT_SCORE_STATE_NONE = -1;
    public static int SUBMIT_SCORE_STATE_READY = 0;
    public static int SUBMIT_SCORE_STATE_ERROR = 1;
    public static int SUBMIT_SCORE_STATE_SUCCESS = 2;

    public static int SUBMIT_ACHIEVEMENT_STATE_NONE = -1;
    public static int SUBMIT_ACHIEVEMENT_STATE_READY = 0;
    public static int SUBMIT_ACHIEVEMENT_STATE_ERROR = 1;
    public static int SUBMIT_ACHIEVEMENT_STATE_SUCCESS = 2;
    public static int Authentication_Result = AUTHENTICATION_STATE_READY;
    public static int Submit_Score_Result = SUBMIT_SCORE_STATE_NONE;
    public static int Submit_Achievement_Result = SUBMIT_ACHIEVEMENT_STATE_NONE;

    
    // Use this for initialization
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

    }
    
    public static void InitGamecenter(GameObject obj)
    {
       
    }
    
    public static void ShowLeaderBoard(string leaderboardname)
    {
       
    }
    
    public static void SubmitScore(GameObject obj, int score, string leaderboardname)
    {
      
    }
    
    public static void ShowAchievement()
    {
       
    }
    
    public static void SubmitAchievement(string achieve)
    {
       
    }
}
