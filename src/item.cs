/*
 * Shows a hint chosen by type on this object's TextMesh when zgame.is_chinese is set.
 */
using UnityEngine;

public class item : MonoBehaviour {
	public Font chinese_f;
	public Material chinese_m;
	
	public Font eng_f;
	public Material eng_m;
	
	public int type;
	
	// Use this for initialization
	void Start () {		
		TextMesh tm=(TextMesh)this.GetComponent("TextMesh");
		 
		// Without the flag, the TextMesh keeps its existing font and text, and only the white tint
		// applies.
		if(zgame.is_chinese){
			
			tm.font = chinese_f;
			tm.characterSize=1.2f;
			this.transform.renderer.material= chinese_m;
			// A type outside 0 to 5 leaves the text unchanged.
			if(type==0){
				tm.text = "点击屏幕可以小飞一下下。\n";
			}else if(type==1){
				tm.text = "点击屏幕极速下坠\n";
			}else if(type==2){
				tm.text = "速度更快，力量更强！\n过关时间越短，分数越高。\n";
			}else if(type==3){
				tm.text = "在空中都能随心所欲。\n";
			}else if(type==4){
				tm.text = "灵活的操控，不论在地面还是\n";
			}else if(type==5){
				tm.text = "冰寒气可以保护你不被火球伤害\n";
			}
			
		}
		
		tm.renderer.material.color=Color.white;	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
