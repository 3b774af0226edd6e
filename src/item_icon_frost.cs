using UnityEngine;

public class item_icon_frost : MonoBehaviour {
	private bool use_fire_ball;
	// Use this for initialization
	void Start () {
	
		// Removes the frost item on stages with no fire hazards.
		GameObject temp1=GameObject.Find("danger_elevator");
		GameObject temp2=GameObject.Find("danger_source");
		if(temp1==null && temp2==null){
			Destroy(gameObject);
		}else{
			GameObject temp5=GameObject.Find("item_frost_icon/gou");
			temp5.renderer.enabled=false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(use_fire_ball==false){
			if(Input.GetMouseButtonDown(0)){
				
				click();
			}
		}
	}
	
	void click(){
		if(goal.run){
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			int layerMask_ = 1<<8;
			
			if (Physics.Raycast(ray, out hit,200,layerMask_) ){

				// Uses one stored frost charge; the use_fire_ball flag limits it to once per
				// stage.
				if(hit.transform.name=="item_frost_icon" && highscore.frost_num>0){
					highscore.save_frost(-1);
					
					use_fire_ball=true;
					
					ball.ball_in_frost=true;
					
					GameObject background_UI=GameObject.Find("item_frost_icon/Cube");
					iTween.ScaleTo(background_UI,new Vector3(1.2f,1.5f,1),0.3f);

					GameObject temp3=GameObject.Find("item_frost_icon/gou");
					temp3.renderer.enabled=true;
					GameObject temp4=GameObject.Find("item_frost_icon/ball_num");
					if(temp4!=null){
						Destroy(temp4);
					}
				}
				
				
			}
		}
		
	}
	
	
}
