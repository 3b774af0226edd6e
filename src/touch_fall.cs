using UnityEngine;

/// <summary>
/// Moves a platform by a fixed offset each physics step. It replays its animation at a random
/// interval of 1 to 3 seconds, chosen once. When fall is set, it drops the platform after something
/// above it leaves contact.
/// </summary>
public class touch_fall : MonoBehaviour {

	public bool fall;
	public float offset_x;
	public float offset_y;
	
	
	public float rand;
	public float ttm;
	// Use this for initialization
	void Start () {
		// Integer range, so rand is 1000 to 2999, read as milliseconds below.
		rand=Random.Range(1000,3000);
		ttm=Time.timeSinceLevelLoad;
	}
	
	void FixedUpdate () {
		transform.position+=new Vector3(offset_x,offset_y,0);
		
		if(Time.timeSinceLevelLoad-ttm>rand/1000f){
			ttm=Time.timeSinceLevelLoad;
			if(animation!=null){
				animation.Play();
			}
		}
	}
	void OnCollisionExit (Collision collisionInfo) {
		if(fall==true && collisionInfo.gameObject!=null){
			if(collisionInfo.transform.position.y>transform.position.y){
				rigidbody.isKinematic=false;
				rigidbody.useGravity =true;
			}
		}
	}
}
