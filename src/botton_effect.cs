using UnityEngine;

public class botton_effect : MonoBehaviour {

	public GameObject botton_particles;	
	public bool enable;
	private GameObject now_effect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			
		}
	}
}
