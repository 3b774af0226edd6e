using UnityEngine;

/// <summary>
/// Pushes ball_pig along x by wind_power every physics step.
/// </summary>
public class wind : MonoBehaviour {
	public int wind_power;	
	void Start () {
		
	}
	

	void FixedUpdate () {
	
		GameObject temp=GameObject.Find("ball_pig");
		
		if(temp!=null){
			temp.rigidbody.AddForce(new Vector3(wind_power,0,0));
		}
			
		
	}
}
