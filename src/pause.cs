/*
 * On a mouse press while goal.run is set, raycasts for the pause icon and opens the pause menu.
 * The menu object is kept in a static field so pause_menu can close it later.
 */
using UnityEngine;

public class pause : MonoBehaviour {

	public GameObject pausemenu_prefab;
	public static GameObject pausemenu_obj_temp;
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			click();	
		}
	}
	
	void click() {
		if(goal.run){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only colliders on layer 8 are hit.
			int layerMask = (1 << 8);
			if (Physics.Raycast(ray, out hit, 200, layerMask)) {
				Debug.DrawLine(ray.origin, hit.point);
				
				if(hit.transform.name == "pause_icon(Clone)"){
					GameObject temp_goal = GameObject.Find("interface_goal(Clone)");
					GameObject temp_faild = GameObject.Find("interface_faild(Clone)");
					// Pausing is refused while a goal or failed interface is already on screen.
					if(temp_goal == null && temp_faild == null){
						// An existing menu is reused rather than duplicated.
						if(pausemenu_obj_temp == null){
							pausemenu_obj_temp = (GameObject)Instantiate(pausemenu_prefab);
						}
						Time.timeScale=0;
						pausemenu_obj_temp.audio.Play();
						// The icon is removed here. pause_menu makes a new one when the menu
						// closes.
						Destroy(hit.transform.gameObject);
					}
					else{
						print("interface is exist");
					}
				}
				if(hit.transform.name == "item_frost_icon"){
				}
	        }
		}
	}
	
}
