using UnityEngine;

public class gear_force : MonoBehaviour {
	
	public float torque;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Turns the body by a fixed angle rate rather than applying a physical torque.
	/// </summary>
	void FixedUpdate () {
		Vector3 torqueVector = new	Vector3(0,0,torque) ;
		// torque is in degrees per second: 90 with a 0.02 step rotates 1.8 degrees each physics
		// step.
		Quaternion deltaRotation = Quaternion.Euler(torqueVector * Time.deltaTime);// keep the torque exactly  
		rigidbody.MoveRotation (rigidbody.rotation * deltaRotation); 
	}
}
