using UnityEngine;

public class trap : MonoBehaviour {

	public GameObject danger_ball;
	private GameObject danger_ball_temp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Spawns one danger ball where the trap stands when a ball leaves, then removes the trap.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if(other.tag=="ball" &&danger_ball_temp==null ){
			danger_ball_temp=Instantiate(danger_ball,
				transform.position,
				Quaternion.identity	
			) as GameObject;
			
			Destroy(gameObject);
		}
	}
}
