using UnityEngine;

/// <summary>
/// Detects the ball reaching the goal, records the stage result and plays the win sequence over
/// several frames. The first ball_pig entry while the ball is not in fire saves stars and time
/// through highscore, freezes the ball and sets is_goal to 1. Update then waits 1.5 seconds before
/// mission_success shows the goal interface, sets run to false and sets is_goal to 2. OnGUI keeps
/// stage_time equal to level time until success, then spawns one star object per collected star.
/// Start resets only success and run.
/// </summary>
public class goal : MonoBehaviour {
	public static int stage=1;
	public static bool run=true;
	public GameObject interface_goal;
	public GameObject spark001_prefab;
	public static float stage_time;
	public static int starts=0;
	public GameObject interface_starts123;
	public GameObject goal_effect;

	// Use this for initialization
	void Start () {
		success=false;
		run=true;
	}
	public static bool success=false;

	float ttm;
	
	
	private int is_goal=0 ;
	private float ttm_goal_wait;
	private GameObject effect_goal_end;
	
	private GameObject[] starts_123=new GameObject[3];
	void OnTriggerEnter(Collider othercollider) {
		// A nonzero is_goal blocks later entries, so results are saved once per level.
		if( is_goal!=0 )return;
		if(othercollider.name=="ball_pig" && (ball.ball_in_fire==false) ){
			print("next stage:"+stage);
			// stage_last only ever grows.
			if(stage>stage_select.stage_last){
				stage_select.stage_last=stage;
			}
			
			highscore.Set_stage_starts(stage,starts);
			
			highscore.Set_stage_time(stage,stage_time);
			
			highscore.save_stage_last();
			
			is_goal=1;
			
			success=true;
			
			ttm_goal_wait=Time.timeSinceLevelLoad;
			
			effect_goal_end=Instantiate(goal_effect) as GameObject;
			effect_goal_end.transform.position=(transform.position+othercollider.transform.position)/2+new Vector3(0,0,-1);
			
			othercollider.gameObject.rigidbody.constraints=RigidbodyConstraints.FreezeAll;
			//响声
			GameObject  sound_temp=GameObject.Find("sound_win");
			if(sound_temp!=null){
				print("sound win");
				sound_temp.audio.Play();
			}
			
		}
	}
	public static int cal_score(){
		
		// E.g. 2 stars in 40 s gives 20000 + 100*60 = 26000; a time of 100 s or more adds nothing.
		int temp_score=10000*starts;
		if(stage_time<100){
			temp_score+= (int)(100*(100-stage_time) );
		}
		return temp_score;
	}
	public float offset_x;
	public float offset_y;
	void Update () {
		if(is_goal==1 && Time.timeSinceLevelLoad-ttm_goal_wait > 1.5f){
			mission_success();
		}
	}
	void mission_success(){
		animation.Stop();
		Instantiate(spark001_prefab,transform.position,Quaternion.identity);

		Instantiate(interface_goal);
		
		Destroy(effect_goal_end);

		Destroy(pause_menu.pause_icon);
		
		ttm=Time.timeSinceLevelLoad;
		
		run=false;
		
		is_goal=2;
		print("success");
	}
	void OnGUI(){
		if(run==true){
			if(success==false){
				stage_time=Time.timeSinceLevelLoad;
			}
			
		}else{
			
			float star_delay=0.3f;
			if(success && Time.timeSinceLevelLoad-ttm>star_delay){
				for(int i=0;i<starts;i++){
					// Star i appears once 0.3*(i+2) seconds have passed since success (0.6, 0.9
					// and 1.2 s) and replaces the object named start(i+1).
					if(Time.timeSinceLevelLoad-ttm>star_delay+ star_delay*(i+1) && starts_123[i]==null){
						
						starts_123[i]=Instantiate(
							interface_starts123,
							new Vector3(-5+5*i,5f,-6),
							new Quaternion(0,0,180,0)
						) as GameObject;
						
						GameObject temp=GameObject.Find("start"+(i+1));
						if(temp!=null){
							Destroy(temp);
						}
					}
				}
			}
			
		}
	}
	


	void FixedUpdate () {
		// Shifts the goal by a fixed offset every physics step.
		transform.position+=new Vector3(offset_x,offset_y,0);
	}
}
