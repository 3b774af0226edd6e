using UnityEngine;

/// <summary>
/// Pushes objects tagged ball along this object's up direction as they leave the trigger.
/// </summary>
public class spring_give : MonoBehaviour {
	public int power_give;
	void Start () {
	
	}
	

	void Update () {
	
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag=="ball"){

		}
	}
	void OnTriggerExit(Collider other) {
		if(other.tag=="ball"){
			if(power_give==0){
				// Zero power defaults to 80; scaling the force by mass makes the push the same for
				// every ball.
				power_give=80;
			}
			other.rigidbody.AddForce(transform.up*power_give*(other.rigidbody.mass));
		}
	}
	

}
