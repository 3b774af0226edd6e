using UnityEngine;

/// <summary>
/// No behaviour; acts only as a component on the object.
/// </summary>
public class ball_trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
