using UnityEngine;

public class hearteffect : MonoBehaviour {
	public GameObject effect;
	GameObject effect_now;
	// Update is called once per frame
	void Update () {
		// Fires every frame while held, moving the effect after the pointer.
		if(Input.GetMouseButton(0)){
			show_effect();
		}
		if (Input.touchCount > 0 ){
			// Touch only starts the effect; release is detected through the mouse-up check.
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				show_effect();
			}
		}
		if(Input.GetMouseButtonUp(0)){
			close_effect();
		}
	}

	void show_effect (){
		// Uses mouse position even for touches.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// On a miss the effect goes to the ray's origin, under the pointer.
		if (Physics.Raycast(ray, out hit, 100.0F)){
			Debug.DrawLine(ray.origin, hit.point);
		}else{
			hit.point = ray.origin;
		}
		if(effect_now == null){
			// Z is forced to 0 regardless of the hit depth.
			effect_now =	(GameObject)Instantiate(effect, new Vector3(hit.point.x,hit.point.y,0), Quaternion.identity);
		}else{
			effect_now.transform.position = new Vector3(hit.point.x,hit.point.y,0);
		}

	}
	void close_effect(){
		if(effect_now!=null){
			// Cleared after Destroy so the next show creates a new instance.
			Destroy(effect_now);
			effect_now = null;
		}
	}
}
