using UnityEngine;

/// <summary>
/// Lets the player spend one frost item per level to set ball.ball_in_frost. Start destroys the
/// icon when the level has neither danger_elevator nor danger_source, and otherwise hides the tick.
/// A click on the icon while play runs and stock is above zero uses one item, sets the flag, grows
/// the icon, shows the tick and removes the count display. Then use_fire_ball stops further clicks.
/// </summary>
public class item_icon_frost : MonoBehaviour {
	private bool use_fire_ball;
	// Use this for initialization
	void Start () {
	
		GameObject danger_elevator=GameObject.Find("danger_elevator");
		GameObject danger_source=GameObject.Find("danger_source");
		if(danger_elevator==null && danger_source==null){
			Destroy(gameObject);
		}else{
			GameObject tick=GameObject.Find("item_frost_icon/gou");
			tick.renderer.enabled=false;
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

				// With no frost left, the click does nothing and can be tried again.
				if(hit.transform.name=="item_frost_icon" && highscore.frost_num>0){
					highscore.save_frost(-1);
					
					use_fire_ball=true;
					
					ball.ball_in_frost=true;
					
					GameObject background_UI=GameObject.Find("item_frost_icon/Cube");
					iTween.ScaleTo(background_UI,new Vector3(1.2f,1.5f,1),0.3f);

					GameObject tick=GameObject.Find("item_frost_icon/gou");
					tick.renderer.enabled=true;
					GameObject ball_num=GameObject.Find("item_frost_icon/ball_num");
					if(ball_num!=null){
						Destroy(ball_num);
					}
				}
				
				
			}
		}
		
	}
	
	
}
