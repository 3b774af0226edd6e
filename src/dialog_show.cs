using UnityEngine;

/// <summary>
/// Holds scene build indices shared by the other scripts; a stage scene is loaded at its stage
/// number plus scene_select_stage.
/// </summary>
public class dialog_show : MonoBehaviour {
	public static int scene_mainmenu=1;
	public static int scene_loading=2;
	public static int scene_shop=6;
	public static int scene_story=9;
	public static int scene_model_select=7;
	public static int scene_gameend=12;
	public static int scene_app_review=13;
	public static int scene_select_stage=13;
	
}
