using UnityEngine;

/// <summary>
/// Switches the girl and boy sprite animations between normal and happy as ball_pig enters and
/// leaves this trigger. The animation names get a suffix chosen by the selected character. Both
/// draw methods do nothing while ball.ball_in_fire is true, so Start clears that flag first to let
/// the normal pose play.
/// </summary>
public class girl_close : MonoBehaviour {

	void Start () {
		ball.ball_in_fire=false;
		draw_girl_ani("normal");
		draw_boy_ani("normal");
	}
	
	
	void Update () {

	}

	void OnTriggerEnter(Collider other) {
		if(other!=null && other.name=="ball_pig"){
			draw_girl_ani("happy");
			draw_boy_ani("happy");
		}
	}

	void OnTriggerExit(Collider other) {
		// The normal pose is not restored when OutRange.is_out is true.
		if(other!=null && other.name=="ball_pig" && OutRange.is_out==false){
			draw_girl_ani("normal");
			draw_boy_ani("normal");
		}
	}
	
	public static void draw_girl_ani(string name){
		if(ball.ball_in_fire==true){
			return;
		}
		GameObject temp=GameObject.Find("girl_super");
		if(temp!=null){
			SuperSprite temp_anim=temp.GetComponent("SuperSprite") as SuperSprite;
			temp_anim.PlayAnim(deal_name(name));
		}
	}
	
	public static void draw_boy_ani(string name){
		if(ball.ball_in_fire==true){
			return;
		}

		GameObject temp=GameObject.Find("boy_super");
		if(temp!=null){
			SuperSprite temp_anim=temp.GetComponent("SuperSprite") as SuperSprite;
			temp_anim.PlayAnim(deal_name(name));
		}
	}
	
	/// <summary>
	/// E.g. happy with the bird selected gives happy_bird; any other character leaves the name
	/// unchanged.
	/// </summary>
	public static string deal_name(string name){
		string ball_name=string.Empty;
		if(highscore.select_character==ball.character_bird){
			ball_name="_bird";
		}else if(highscore.select_character==ball.character_orange){
			ball_name="_orange";
		}
		return name+ball_name;
	}
}
