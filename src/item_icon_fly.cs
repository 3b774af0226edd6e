using UnityEngine;

/// <summary>
/// Applies a one-shot boost when the background on layer 8 is clicked during play and can_fly is
/// set. The bird gets an upward force of 400 at any time, and the orange gets a downward force of
/// 400 only while in the air. Either use clears can_fly, which Start also clears.
/// </summary>
public class item_icon_fly : MonoBehaviour {
	public static bool can_fly=false;
	// Use this for initialization
	void Start () {
		can_fly=false;
	}
	public Texture orange;
	private float ttm;
	// Update is called once per frame
	void Update () {
		if( goal.run==true ){
			if(Input.GetMouseButtonDown(0)){
				click();
			}
		}
	}
	void click(){
		
		Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		int layerMask_ = 1<<8;
		
		if (Physics.Raycast(ray, out hit,200,layerMask_)){
			if(hit.transform.name=="background" ){

				if(can_fly){

					// No boost is given while the ball is in fire, and can_fly stays set.
					if(ball.ball_in_fire==false){
						GameObject temp=GameObject.Find("ball_pig");
						if(temp!=null){
							if(highscore.select_character==ball.character_bird){
								print("bird fly   can_fly = false;");
								temp.rigidbody.AddForce(new Vector3(0,400,0));
								can_fly=false;
							}else if(highscore.select_character==ball.character_orange){
								if(ball.ball_in_air){
									print("orange fly   can_fly = false;");
									temp.rigidbody.AddForce(new Vector3(0,-400,0));
									can_fly=false;
								}
							}
						}
					}
				}
			}
		}
		
	}
	
	
}
