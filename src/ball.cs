/*
 * Drives the player ball's physics each fixed step from arrow keys or device tilt, and publishes
 * its state through static flags that other scripts read and set. Collision callbacks mark it
 * grounded or airborne, which selects drag, force limits and spin. While goal.run is false, it
 * only applies braking drag.
 */
using UnityEngine;

public class ball : MonoBehaviour {
	private Vector3 acceleration;
	public static bool ball_in_air;
	public static bool ball_in_fire;
	public static bool ball_in_frost;
	public static bool ball_in_goal;
	public static int character_bird=1;
	public static int character_orange=2;
	public static int character_star=0;		
	public static bool star_power_up	;
	public static bool easy_control	;
	
	
	// Use this for initialization
	void Start () {
		// Statics outlive the level, so Start resets them.
		ball_in_air=true;
		ball_in_fire=false;
		ball_in_goal=false;
		ball_in_frost=false;
	}
	
		

	
	void OnCollisionEnter(Collision col){
		
		if(col!=null){
			if(col.gameObject.name!="starts" && col.gameObject.tag!="no drag"){
				item_icon_fly.can_fly=true;
				print("item_icon_fly.can_fly = true; ");
			}
		}
		
	}
	
	
	     
	void OnCollisionStay(Collision col) {
		
		if(col!=null){
			if(col.gameObject.name!="starts" && col.gameObject.tag!="no drag"){
				ball_in_air=false;
			}
		}
		
	}
	
	void OnCollisionExit(Collision col) {
		if(col!=null){
			// Unlike OnCollisionStay, this checks only the name, so leaving a no drag object still
			// marks the ball airborne.
			if(col.gameObject.name!="starts"){
				ball_in_air=true;
			}	
		}
	}	
	
	
	void FixedUpdate () {		 
		
		float tilt_min=0.2f;
		
		if(goal.run){			
		acceleration=Vector3.zero;
			
			if(Input.GetKey(KeyCode.LeftArrow)){
				acceleration.x = -rigidbody.mass * 200f;
			}else if(Input.GetKey(KeyCode.RightArrow)){
				acceleration.x = rigidbody.mass * 200f;
			}else if(Input.acceleration.y > tilt_min || Input.acceleration.y < -1*tilt_min){
				acceleration.x = -Input.acceleration.y * rigidbody.mass * 1000f;								
			}



        
		// With no input on the ground, drag 2 brakes the ball.
		if(acceleration == Vector3.zero && ball_in_air==false){
			rigidbody.drag = 2;
		}else{
			rigidbody.drag = 0;
		}
		
		
		
		//判断相反方向 略微减速
        if(acceleration != Vector3.zero){
            // Mathf.Sign returns 1 for 0, so a ball at rest given leftward input counts as
            // reversing. Only easy_control actually trims speed here, removing 8% of X velocity
            // per step.
            if( Mathf.Sign(rigidbody.velocity.x) != Mathf.Sign(acceleration.x) ){
				
				float keep_speed =1.0f;
				
				if(easy_control){
					keep_speed =0.92f;
				}
				
                rigidbody.velocity = new Vector3(rigidbody.velocity.x * keep_speed, rigidbody.velocity.y, rigidbody.velocity.z);
            }
        }
		        
		//限制最大左右加速度
        float maxAccel = 11f * rigidbody.mass;
		
		if(ball_in_air){
			maxAccel = 3.0f * rigidbody.mass;
		}
		
		if(star_power_up){
			if(ball_in_air){
				maxAccel = 4f * rigidbody.mass;
			}else{
				maxAccel = 15f * rigidbody.mass;
			}
		}
		
		if(easy_control && ball_in_air){
			// Unlike the other limits, this one is not scaled by mass, and it overrides the star
			// power value.
			maxAccel = 6f;
		}
		
        if(acceleration.x < -maxAccel) {
            acceleration.x = -maxAccel;
        }else if(acceleration.x > maxAccel) {
            acceleration.x = maxAccel;
        }   
		
        //加速度变力量 施加力
        rigidbody.AddForce(acceleration);
		
		//根据加速度施加旋转加速度 并限制旋转
		Vector3 angularAccel = new Vector3(0, -acceleration.x * .16f, 0);
		
		if(ball_in_air){
			// Airborne spin is ten times stronger: 3 × 0.16 × 10 gives 4.8 degrees per step at the
			// air limit with mass 1.
			angularAccel=10f * angularAccel;
		}
        Quaternion deltaRotation = Quaternion.Euler(angularAccel);
        rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);		
		
		float maxAngularSpeed = 1;
		
		if(ball_in_air){
			if(rigidbody.angularVelocity.z>maxAngularSpeed){
				// Replacing the whole vector also zeroes the X and Y spin.
				rigidbody.angularVelocity=new Vector3(0,0, maxAngularSpeed);
			}else if(rigidbody.angularVelocity.z<-maxAngularSpeed){
				rigidbody.angularVelocity=new Vector3(0,0, -maxAngularSpeed);
			}
		}	
		
		}else{
			if(ball_in_goal!=true){
				rigidbody.drag = 2;
			}
		}
								
	}//fixupdate	
	
	void OnGUI(){
		
	}
}
