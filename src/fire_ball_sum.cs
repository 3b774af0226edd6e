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
		
		int tens;
		int units=frost_sum%10;
		frost_sum=frost_sum/10;
		tens=frost_sum%10;
		
		if(tens>0){
			GameObject tens_UI=GameObject.Find("ball_num/sum1");
			if(tens_UI!=null){
				tens_UI.renderer.material=num_material[tens];
				tens_UI.renderer.enabled=true;
			}
		}else{
			GameObject tens_UI=GameObject.Find("ball_num/sum1");
			if(tens_UI!=null){
				tens_UI.renderer.enabled=false;
			}
		}
		
		GameObject units_UI=GameObject.Find("ball_num/sum2");
		if(units_UI!=null){
			units_UI.renderer.material=num_material[units];
		}
	}
}
