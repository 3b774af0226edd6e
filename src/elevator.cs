using UnityEngine;

/// <summary>
/// Platform moving back and forth between offset_Min and offset_Max; with touch_on it moves only
/// after being touched.
/// </summary>
public class elevator : MonoBehaviour {
	
	public Vector3 offset_Max; //the max range that your platform can move
	public Vector3 offset_Min; //the min range that your platform can move
	
	public float speed_x;
	public float speed_y;
		
	public bool touch_on;
	
	
	private bool forward = true; // when forward is true the platform will move forward to the locaiton Max ,otherwise the platform will move to the location Min
		
	private bool run = true; //when touch_on is true this is esay to control the platform
		
	private float ttm;
	private bool loop1;
	
	
	// Use this for initialization
	void Start () {
		// Starting at or past the max makes the platform begin by moving backward.
		if(speed_x>0 && this.transform.position.x >= offset_Max.x
		||speed_y>0 && this.transform.position.y >= offset_Max.y 
		){
			forward=false;
		}
		
		if(touch_on){			
			run=false;
		}
	}
	
	void FixedUpdate () {
		
		// Ten seconds after a touch, a new touch can restart it.
		if(Time.timeSinceLevelLoad-ttm>10.0f){
			loop1=false;
		}
		
		if(forward){
			if(speed_x>0 && this.transform.position.x > offset_Max.x 
			|| speed_y>0 && this.transform.position.y > offset_Max.y){
				forward=false;
				// With touch_on the platform stops at each end and waits for the next touch.
				if(touch_on){			
					run=false;
				}
			}
		
		}else if(!forward){
					
			if(speed_x>0 && this.transform.position.x < offset_Min.x 
			|| speed_y>0 && this.transform.position.y < offset_Min.y){
				forward=true;
				if(touch_on){			
					run=false;
				}
			}
		
		}
		
		if(run){	
			// Speeds are multiplied by 5, e.g. speed_x 1 moves 0.1 units per 0.02 s step.
			Vector3 speed = new Vector3(speed_x*5,speed_y*5,0);
			if(forward==false){
				speed=-speed;
			}
			
			if(this.rigidbody==null || transform.tag=="bounce"){
				// Fixed 0.02 assumes the default physics step; bounce-tagged platforms move by
				// transform even with a rigidbody.
				this.transform.position += speed * 0.02f;
			}else{
				this.rigidbody.MovePosition(this.rigidbody.position + speed * Time.deltaTime);
			}
		}
		
	
	}
	
	void OnCollisionEnter(Collision col){
		if(loop1==false){
			run = true;
			loop1=true;
			ttm=Time.timeSinceLevelLoad;
		}
	}
}
