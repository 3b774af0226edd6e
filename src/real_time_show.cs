/*
 * Draws times as pairs of digit textures on named objects. Start shows the stored best time for
 * the stage with the small digits. FixedUpdate keeps redrawing the running stage time with the
 * large digits and lights the stars gained so far.
 */
using UnityEngine;

public class real_time_show : MonoBehaviour {
	public Texture star;
	public Texture[] num = new Texture[10];
	public Texture[] num_little = new Texture[10];
	
	// Use this for initialization
	void Start() {
		// A best time of zero or less counts as no record, so the small time panel is removed.
		float total_time_temp = highscore.All_time[goal.stage];
		if(total_time_temp > 0){
		draw_minute("m_1","m_2", (int)(total_time_temp/60),num_little);
		draw_second("s_1","s_2", (int)(total_time_temp%60),num_little);
		// The fraction is shown in hundredths. For 125.5 seconds this gives minutes 2, seconds 5
		// and hundredths 50.
		draw_msecond("ms_1","ms_2", (int)((total_time_temp-(int)total_time_temp)*100),num_little);
		}
		else{
			GameObject time_show_little = GameObject.Find("time_show_little");
			if(time_show_little != null){
				Destroy(time_show_little);
			}
		}
	}
	void FixedUpdate() {
		float stage_time_temp = goal.stage_time;
		draw_minute("m1","m2", (int)(stage_time_temp/60),num);
		draw_second("s1","s2", (int)(stage_time_temp%60),num);
		draw_msecond("ms1","ms2", (int)((stage_time_temp-(int)stage_time_temp)*100),num);
	
		draw_stars();
	}
	
	void draw_stars(){
		// Stars are filled in order, gain_star1 up to gain_star(goal.starts). Objects past that
		// count are left unchanged.
		for(int i = 0 ; i< goal.starts; i++){
			GameObject temp = GameObject.Find("gain_star"+(i+1));
			if(temp != null){
				temp.renderer.material.mainTexture = star;
			}
		}
	}
	
	void draw_minute(string name1,string name2,int minute,Texture[] num){
		draw_num(name1,name2, minute,num);
	}
	void draw_second(string name1,string name2,int second,Texture[] num){
		draw_num(name1,name2, second,num);
	}
	void draw_msecond(string name1,string name2,int msecond,Texture[] num){
		draw_num(name1,name2, msecond,num);
	}
	
	/// <summary>
	/// Each value fills two objects: name1 gets the tens digit and name2 gets the units digit. So 5
	/// is drawn as 0 and 5.
	/// </summary>
	void draw_num(string name1,string name2,int value,Texture[] num){
		GameObject real_time1 = GameObject.Find(name1);
		if(real_time1 != null){
			real_time1.renderer.material.mainTexture = num[value/10];
		}
		GameObject real_time2 = GameObject.Find(name2);
		if(real_time2 != null){
			real_time2.renderer.material.mainTexture = num[value%10];
		}
	}
}
