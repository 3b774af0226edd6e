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
		GameObject girl=GameObject.Find("girl_super");
		if(girl!=null){
			Destroy(girl);
		}
		GameObject boy=GameObject.Find("boy_super");
		if(boy!=null){
			Destroy(boy);
		}
	}
	
	void new_fire_work(){
		if(firework!=null){
			Instantiate(firework,transform.position,Quaternion.identity);
		}
	}
}
