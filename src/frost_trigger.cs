using UnityEngine;

/// <summary>
/// Puts out danger sources this frost effect touches, but only while the static ball.ball_in_frost
/// flag is set. Both trigger callbacks pass objects named danger_source or its clone to clear_fire.
/// That method destroys their InnerCore and OuterCore children and parents a new frost_ball to the
/// source. Start turns the particle emitter off, and Update turns it on once the flag becomes true.
/// </summary>
public class frost_trigger : MonoBehaviour {

	public GameObject frost_ball;
	
	void OnTriggerEnter(Collider othercollider) {
		if(othercollider.name=="danger_source" || othercollider.name=="danger_source(Clone)" ){
			clear_fire(othercollider.gameObject);
		}

	}
	/// <summary>
	/// Repeating the check while staying clears a source that was already inside when frost was
	/// switched on.
	/// </summary>
	void OnTriggerStay(Collider othercollider) {
		if(othercollider.name=="danger_source"|| othercollider.name=="danger_source(Clone)"){
			clear_fire(othercollider.gameObject);
		}

	}
	void clear_fire(GameObject obj){
		if(ball.ball_in_frost==false)return;
		
		bool success=false;
		Transform TheInnerCore=obj.transform.FindChild("InnerCore");
		if(TheInnerCore!=null){
			Destroy(TheInnerCore.gameObject);
			success=true;
		}
		Transform TheOuterCore=obj.transform.FindChild("OuterCore");
		if(TheOuterCore!=null){
			Destroy(TheOuterCore.gameObject);
			success=true;
		}
		// A frost ball is added only when a core was found, so a source whose cores are gone gets
		// no more.
		if(success==true){
			GameObject frost_ball_temp=(GameObject)Instantiate(frost_ball,obj.transform.position,obj.transform.rotation);
			frost_ball_temp.transform.parent=obj.transform;
		}
		
		
	}

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<ParticleEmitter>().emit=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(ball.ball_in_frost){
			if(gameObject.GetComponent<ParticleEmitter>().emit==false){
				gameObject.GetComponent<ParticleEmitter>().emit=true;
			}
		}
	}
}
