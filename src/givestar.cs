/*
 * Fills this object's TextMesh with a help message in Chinese or English depending on
 * zgame.is_chinese, swapping the font, character size and material to match.
 */
using UnityEngine;

public class givestar : MonoBehaviour {
	public Font chinese_f;
	public Material chinese_m;
	
	public Font eng_f;
	public Material eng_m;
	
	
	// Use this for initialization
	void Start () {		
		TextMesh tm=(TextMesh)this.GetComponent("TextMesh");
		 
		if(zgame.is_chinese){
			
			tm.font = chinese_f;
			tm.characterSize=0.7f;
			this.transform.renderer.material= chinese_m;
			tm.text = "星星不足？\n1. 尽量在游戏中多获得星星,\n星星可以用来开启新角色和技能哦！\n2.关注我们的twitter和Facebook及\n新浪微博可以免费获得星星呢。\n3.请在Appstore留下您的想法 *^o^*\n4.下载我们的游戏获得赠送的星星吧！";
			
		}else{
			tm.font = eng_f;			
			tm.characterSize=0.5f;
			this.transform.renderer.material= eng_m;
			tm.text = "Your Star is not enough?\n1. Try your best get more stars \nin every game levels\n2.Follow us in twitter or facebook \nor weibo you can get some stars\n3.Tell us your idea in review\n4.Download our games get stars";
		}
		
		// The tint is set after the material swap so it applies to whichever material is in use.
		tm.renderer.material.color=Color.white;	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
