/*
 * Fails the level when the object named ball_pig leaves an extended screen area. OnGUI projects it
 * to screen space and check_out flags it, then Update waits half a second before spawning the
 * failure interface once, guarded by goal.run.
 */
using UnityEngine;

public class OutRange : MonoBehaviour {
	
	private GameObject target;
	public GameObject interface_faild;
	public static bool is_out=false;
	
	private float ttm;
	
	// Use this for initialization
	void Start () {
		// is_out is static and would otherwise carry over into a reloaded level.
		is_out=false;
		if(Screen.width>800 && Screen.height==480){
			GameObject forebackground = GameObject.Find("background");
			if (forebackground!=null){
				forebackground.transform.localScale = new Vector3(46, 28, 1);
			}
		}
	}
	
	void OnGUI(){		
		target = GameObject.Find("ball_pig");
		
		if( target!=null && is_out==false && goal.success==false){
			Vector3 pos = camera.WorldToScreenPoint(target.transform.position);
			check_out(pos);
		}
	}
	
	public void check_out(Vector3 screenPos) {        
		
		if(goal.success==true){
			return;
		}
		
		// The ball counts as out when x passes 110% of the width or falls below -10%, or y passes
		// 130% of the height or drops below 0. At width 480 that means x > 528 or x < -48.
		if    ( screenPos.x > Screen.width*1.1f  
				|| screenPos.x < 0-Screen.width*0.1f
				|| screenPos.y > Screen.height*1.3f
				|| screenPos.y < 0){ 
				
				is_out = true;
				ttm=Time.timeSinceLevelLoad;
				girl_close.draw_girl_ani("unhappy");
		}
		
		
    }
	// Update is called once per frame
	void Update () {
		if(is_out && Time.timeSinceLevelLoad-ttm>0.5f){
			mission_faild();
		}
	}
	
	void mission_faild(){
		if(goal.run){
			Destroy(target);
			Instantiate(interface_faild);
			
			Destroy(pause_menu.pause_icon);
			goal.run=false;
		}
	}
	
	public static void draw_texture(Texture image,float scale) {
		float width = image.width*scale;
		float height = image.height*scale;		
        float left = (Screen.width  - width )/2;
        float top = (Screen.height - height)/2;
        GUI.DrawTexture(new Rect(left, top,  width ,  height), image, ScaleMode.StretchToFill, true, 0.0f);

    }
}
