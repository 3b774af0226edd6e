using UnityEngine;

public class goal_end : MonoBehaviour {
	public GameObject firework;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Probably called by an animation event, as nothing here calls it.
	/// </summary>
	void not_show_girl_and_boy(){
		GameObject temp1=GameObject.Find("girl_super");
		if(temp1!=null){
			Destroy(temp1);
		}
		GameObject temp2=GameObject.Find("boy_super");
		if(temp2!=null){
			Destroy(temp2);
		}
	}
	
	void new_fire_work(){
		if(firework!=null){
			Instantiate(firework,transform.position,Quaternion.identity);
		}
	}
}
