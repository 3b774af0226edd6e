using UnityEngine;

public class fire_ball_sum : MonoBehaviour {
	private int frost_sum;
	public Material[] num_material=new Material[10];
	// Use this for initialization
	void Start () {
	
		draw_num();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		draw_num();
		
	}
	/// <summary>
	/// Shows the two lowest digits; the tens digit is hidden when it is 0.
	/// </summary>
	void draw_num(){
		
		frost_sum=highscore.frost_num;
		
		int frost_num1_1;
		int frost_num1_2=frost_sum%10;
		frost_sum=frost_sum/10;
		frost_num1_1=frost_sum%10;
		
		if(frost_num1_1>0){
			GameObject frost_UI=GameObject.Find("ball_num/sum1");
			if(frost_UI!=null){
				frost_UI.renderer.material=num_material[frost_num1_1];
				frost_UI.renderer.enabled=true;
			}
		}else{
			GameObject frost_UI=GameObject.Find("ball_num/sum1");
			if(frost_UI!=null){
				frost_UI.renderer.enabled=false;
			}
		}
		
		GameObject frost_UIs=GameObject.Find("ball_num/sum2");
		if(frost_UIs!=null){
			frost_UIs.renderer.material=num_material[frost_num1_2];
		}
	}
}
