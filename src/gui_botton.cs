using UnityEngine;

/// <summary>
/// Draws the end-of-stage or pause button column and handles each button. The top button depends on
/// which textures are assigned: continue when continue_t is set, otherwise resume when resume is
/// set, otherwise none, in which case restart and menu move up. Every handler sets Time.timeScale
/// back to 1. Restart, menu and continue also clear goal.starts. Menu and continue advance
/// goal.stage only after a success.
/// </summary>
public class gui_botton : MonoBehaviour {
	public static bool return_failed=false;
	// Use this for initialization
	public GameObject sound;
	void Start () {
		return_failed=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public GUIStyle  botton_restart;
	public Texture restart;
	public Texture menu;
	public Texture continue_t;
	public Texture resume;
	void OnGUI() {
		
		int width=Screen.width;
		int height=Screen.height;
		int botton_restart_width=Screen.width/2;
		int botton_restart_height=Screen.height/4;
		int offset_y=Screen.height/5;
		int offset_add_y=0;
		
		// E.g. at height 600 with continue, offset_y is 100 and offset_add_y is 37, so the
		// buttons' tops are at 237, 337 and 437.
		if(continue_t!=null)
		{
			offset_y=Screen.height/6;
			offset_add_y=Screen.height/16;
			if(GUI.Button (new Rect((width-botton_restart_width)/2,
				height/2 -offset_y+offset_add_y,botton_restart_width,botton_restart_height),
				continue_t, botton_restart)){
				continue_fuc();	
			}
		}else if(resume!=null){

			if(GUI.Button (new Rect((width-botton_restart_width)/2,
				height/2 -offset_y,botton_restart_width,botton_restart_height),
				resume, botton_restart)){
				resume_fuc();	
			}

		}else{

			// E.g. at height 600 with no top button, restart's top is at 300 - 50 = 250 and menu's
			// at 250 + 120 = 370.
			offset_add_y=-Screen.height/12;

		}



		if(GUI.Button (new Rect((width-botton_restart_width)/2,
			height/2+offset_add_y,botton_restart_width,botton_restart_height), 
			restart, botton_restart)){
			restart_fuc();	
		}
		if(GUI.Button (new Rect((width-botton_restart_width)/2,
			height/2+offset_y+offset_add_y,botton_restart_width,botton_restart_height), 
			menu, botton_restart)){
			menu_fuc();	
		}
	}
	
	public GameObject pause_icon_prefab;

	
	void resume_fuc(){

		play_botton_sound();

		Time.timeScale=1;
		Destroy(pause.pausemenu_obj_temp);
		// A pause icon is created only when none exists, so icons don't stack.
		if(pause_menu.pause_icon==null){
			pause_menu.pause_icon=Instantiate(pause_icon_prefab) as GameObject;
		}

	}
	void restart_fuc(){
		play_botton_sound();
		
		// Stage scenes follow scene_select_stage, so stage 1 loads scene 14.
		Application.LoadLevel(goal.stage+dialog_show.scene_select_stage);
		Time.timeScale=1;
		goal.starts=0;
	}
	void menu_fuc(){
		play_botton_sound();
		Time.timeScale=1;
		goal.starts=0;
		
		if(goal.success){
			goal.stage++;
		}
		Instantiate(sound);
		Application.LoadLevel(dialog_show.scene_model_select);
	}
	void continue_fuc(){
		
		Time.timeScale=1;
		goal.starts=0;
		if(goal.success){
			goal.stage++;
		}
		play_botton_sound();
		// A remainder of 1 marks the first stage of a new page of list_width*list_height stages,
		// e.g. with 24 per page, stage 25 gives 25/24 = 1, so leve2_open decides.
		if(goal.stage>1 && goal.stage%(stage_select.list_width*stage_select.list_height) ==1 ){
			if(goal.stage>=72){
				Application.LoadLevel(dialog_show.scene_gameend);
			}else{
				if( (goal.stage/(stage_select.list_width*stage_select.list_height)==1 && stage_select.leve2_open() )  ||
				(goal.stage/(stage_select.list_width*stage_select.list_height)==2 && stage_select.leve3_open() )   ||
				(goal.stage/(stage_select.list_width*stage_select.list_height)==3 && stage_select.leve4_open() )
				){
					Application.LoadLevel(goal.stage+dialog_show.scene_select_stage);
				}else{
					// When the next level is locked, the player goes to the review scene instead
					// of the stage.
					Instantiate(sound);
					Application.LoadLevel(dialog_show.scene_app_review);
				}
			}

		}else{
			Application.LoadLevel(goal.stage+dialog_show.scene_select_stage);
		}
		
	}
	
	void play_botton_sound(){
		GameObject background_sounds=GameObject.Find("menu_back");
		if(background_sounds!=null){
			background_sounds.audio.Play();	
		}
		
	}
}
