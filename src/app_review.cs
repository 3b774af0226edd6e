/*
 * Runs a screen that pays stars once for each tapped link and then returns to the main menu. Start
 * moves the object named super_star to 8 world units left of the right screen edge. Update
 * raycasts each left click against physics layer 8. By the hit object's name, it grants stars
 * through highscore while that link's flag is 0, saves the flag as 1, then opens the link or the
 * review prompt. OnGUI draws a single button that plays this object's audio and loads the main
 * menu scene.
 */
using UnityEngine;


public class app_review : MonoBehaviour {

	public GUIStyle botton_;
	// Use this for initialization
	void Start () {
		// World position of the top-right screen corner, one unit in front of the main camera.
		Vector3 MostUR = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 1));

		GameObject super_star=GameObject.Find("super_star");
		if(super_star!=null){
			super_star.transform.position=new Vector3(MostUR.x-8,super_star.transform.position.y,super_star.transform.position.z);
		}


	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;

			// Only colliders on layer 8 can be hit; 200 is the ray length.
			int layerMask_ = 1<<8 ;
			if (Physics.Raycast(ray, out hit,200,layerMask_)){
				if(hit.transform.name=="facebook"){
					// The reward is paid only while the saved flag is 0, so later taps just open
					// the link.
					if(highscore.facebook_stars==0){
						highscore.save_buy_stars(10);
						highscore.Save_facebook_stars(1);
					}


					Application.OpenURL("http://weibo.com/FennodorInc");
					print ("facebook");
				}
				if(hit.transform.name=="twitter"){
					if(highscore.twitter_stars==0){
						highscore.save_buy_stars(10);
						highscore.Save_twitter_stars(1);
					}




					Application.OpenURL("http://twitter.com/FennodorInc");
					print ("twitter");
				}
				// The review button pays 20 stars and the more-games button pays 30; the others
				// pay 10.
				if(hit.transform.name=="appstore"){
					if(highscore.review_stars==0){
						highscore.save_buy_stars(20);
						highscore.Save_review_stars(1);
					}

					Review.ShowReviewWithURL();
					print ("appstore");
				}
				if(hit.transform.name=="weibo"){
					if(highscore.weibo_stars==0){
						highscore.save_buy_stars(10);
						highscore.Save_weibo_stars(1);
					}

					Application.OpenURL("http://weibo.com/FennodorInc");
					print ("weibo");
				}
				if(hit.transform.name=="moregame"){
					if(highscore.moregame_stars==0){
						highscore.save_buy_stars(30);
						highscore.Save_moregame_stars(1);
					}


					Application.OpenURL("http://www.syteria.example/moregames/");
					print ("moregame");
				}


			}
			
		}

	
	}

	public Texture ok;
	public Texture cancel;

	
	void OnGUI(){

		
		
		
		// The button is a third of the screen wide and centred, e.g. at 960 wide x = 480 - 160 =
		// 320.
		if(GUI.Button (new Rect(
			Screen.width*4/8-Screen.width/6,Screen.height*4/5f,
			Screen.width/3,Screen.height/6.5f
		), cancel, botton_)){
			audio.Play();
			Application.LoadLevel(dialog_show.scene_mainmenu);
		}



	}
	
}
