/*
 * Sets the ball on fire when it enters this trigger, unless it is frosted. A fire object is
 * spawned and kept 1 unit below the ball, and after 2 seconds the level fails once. While a
 * frosted boy_frost collider stays inside, the sibling InnerCore and OuterCore particle emitters
 * are switched off; when it leaves, they are restored and a sibling frost_fire_ball clone is
 * removed.
 */
using UnityEngine;

public class danger_trigger : MonoBehaviour {
	public GameObject fire;
	public GameObject interface_faild;
	private GameObject fire_temp;
	private float ttm;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// This local name shadows the ball class; elsewhere in the file, ball refers to the
		// class's static flags.
		GameObject ball = GameObject.FindWithTag("ball");
		if(ball!=null && fire_temp!=null){
		
			fire_temp.transform.position=ball.transform.position-new Vector3(0,1.0f,0);
		
			// Clearing goal.run makes the failure fire only once.
			if(Time.timeSinceLevelLoad-ttm>2.0f && goal.run){
				goal.run=false;
								
				Instantiate(interface_faild);
				Destroy(pause_menu.pause_icon);
			}
		
		}	
		
	}
	
	void OnTriggerEnter (Collider othercollider){		
		if(othercollider.tag=="ball" && !ball.ball_in_frost){
			// Only one fire per hit: later entries are ignored while fire_temp exists.
			if(fire_temp==null){
				ttm=Time.timeSinceLevelLoad;
				fire_temp = (GameObject)Instantiate(fire);
				set_girl_fear_ani();
				ball.ball_in_fire=true;
			}
		}
	}
	
	void OnTriggerStay (Collider othercollider){		
		touch_frost(othercollider.name);
	}
	
	void OnTriggerExit (Collider othercollider){		
		if(othercollider.name=="boy_frost"){
			
			Transform inner_core= transform.parent.FindChild("InnerCore");
			if(inner_core!=null){
				inner_core.gameObject.GetComponent<ParticleEmitter>().emit=true;
			}
			
			Transform outer_core= transform.parent.FindChild("OuterCore");
			if(outer_core!=null){
				outer_core.gameObject.GetComponent<ParticleEmitter>().emit=true;
			}
			
			Transform frost_fire_ball= transform.parent.Find("frost_fire_ball(Clone)");
			if(frost_fire_ball!=null){
				Destroy(frost_fire_ball.gameObject);
			}
		
		
		}
		
	}

	
	
	void touch_frost(string collider_name){
		if(ball.ball_in_frost==false){
			return;
		}
		
		if(collider_name == "boy_frost"){
			Transform inner_core= transform.parent.FindChild("InnerCore");
			if(inner_core!=null && inner_core.gameObject.GetComponent<ParticleEmitter>().emit==true){
				inner_core.gameObject.GetComponent<ParticleEmitter>().emit=false;
			}
			
			Transform outer_core= transform.parent.FindChild("OuterCore");
			if(outer_core!=null && outer_core.gameObject.GetComponent<ParticleEmitter>().emit==true){
				outer_core.gameObject.GetComponent<ParticleEmitter>().emit=false;
			}
			
		}	
	}

	
	
	void set_girl_fear_ani(){
		girl_close.draw_girl_ani("fear");
		girl_close.draw_boy_ani("fire");
	}
	

}
