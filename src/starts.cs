using UnityEngine;

/// <summary>
/// A star pickup: the first valid touch adds one to goal.starts and plays the disappear animation
/// and sound. FixedUpdate destroys the star once that animation stops.
/// </summary>
public class starts : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	private bool is_traigger=false;
	public Vector3 offset;
	void FixedUpdate(){
		transform.position+=offset;
		
		if(is_traigger==true && !animation.IsPlaying("animation_starts_disappear")){
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider othercollider) {
		if(is_traigger==false){
			// This reads as (ball and not in fire) or ball_tool, so a tool collects even while the
			// ball is in fire.
			if(othercollider.tag=="ball" && ball.ball_in_fire==false 
				|| othercollider.tag=="ball_tool"){
				goal.starts++;
				is_traigger=true;
				animation.CrossFade("animation_starts_disappear");
				audio.Play();
			}
		}
	}
	
}
