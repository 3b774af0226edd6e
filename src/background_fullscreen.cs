using UnityEngine;

/// <summary>
/// Fits full-screen backgrounds to this orthographic camera's view. Awake picks size 15 for screens
/// whose height is at least three quarters of their width, then scales the object named background
/// once. Update rescales menu_back every frame.
/// </summary>
public class background_fullscreen : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
		// Integer maths, e.g. 800x600 gives 800*3/4 = 600 <= 600, so size 15 is used.
		if(Screen.width*3/4<=Screen.height){
			camera.orthographicSize=15;	
		}
		
		Vector3 MostUR = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 1));
		GameObject background=GameObject.Find("background");
		if(background!=null){
			// Twice the top-right corner coordinates, plus 0.5 on each axis.
			background.transform.localScale=new Vector3(MostUR.x*2+0.5f,MostUR.y*2+0.5f,1);	
		}

		
	}

	void Update () {
		
		GameObject menu_back=GameObject.Find("menu_back");
		if(menu_back!=null){
			Vector3 MostUR = camera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 1));
			
			menu_back.transform.localScale=new Vector3(MostUR.x*2+0.5f,MostUR.y*2+0.5f,1);
		}
		
		
	}
}
