/*
 * Creates the pause icon on start. Escape closes the menu that pause opened, restores time and
 * brings the icon back.
 */
using UnityEngine;

public class pause_menu : MonoBehaviour {
	public GameObject pause_icon_prefab;
	public static GameObject pause_icon;
	
	public Texture botton_up ;
	// Use this for initialization
	void Start () {
		pause_icon = (GameObject)Instantiate(pause_icon_prefab);
	}
	
	void click_down(){
	}
	void click_up(){
	}
	
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
		}
		
		if(Input.GetMouseButtonDown(0)){
			click_down();
		}
		// The Escape key only acts while a pause menu exists. Otherwise it does nothing.
		if(Input.GetKeyDown(KeyCode.Escape) && pause.pausemenu_obj_temp != null){
			Time.timeScale=1;
			Destroy(pause.pausemenu_obj_temp);
			if(pause_icon == null){
				pause_icon = (GameObject)Instantiate(pause_icon_prefab);
			}
		}
	}
}
