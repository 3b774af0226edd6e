using UnityEngine;

/// <summary>
/// Shows the failure screen with two hint buttons that both lead to the shop. Start removes one of
/// two labels depending on whether the ball died in fire. OnGUI shows the frost hint in that case
/// and the powerful hint otherwise.
/// </summary>
public class interface_failed : MonoBehaviour {
	public GUIStyle botton_;
	public Texture frost;
	public Texture control;
	public Texture powerful;
	public GameObject sound;
	// Use this for initialization
	void Start () {
		if(ball.ball_in_fire){
			GameObject temp=GameObject.Find("w_po");
			Destroy(temp);
		}else{
			GameObject temp=GameObject.Find("w_frost");
			Destroy(temp);
		}
	}
	void OnGUI(){
		Texture hint=powerful;
		if(ball.ball_in_fire){
			hint=frost;
		}
		if(GUI.Button (new Rect(Screen.width*0.2f/6,Screen.height*1.2f/5,
			Screen.width/3,Screen.height/2
			), 
			hint, botton_)){
			go_to_shop();
		}
		
		if(GUI.Button (new Rect(Screen.width*4.3f/6,Screen.height*1.2f/5,
			Screen.width/3,Screen.height/2
			), 
			control, botton_)){
			go_to_shop();
		}
	}
	void go_to_shop(){
		
		GameObject background_sounds=GameObject.Find("menu_back");
		if(background_sounds!=null){
			background_sounds.audio.Play();
		}
		Instantiate(sound);
		goal.starts=0;
		shop.shop_start_page=1;
		loading.set_load_level(dialog_show.scene_shop);
		// The shop level is stored first; then one of three loading scenes, indices 2 to 4, is
		// loaded at random.
		Application.LoadLevel(dialog_show.scene_loading+Random.Range(0,3));
	}
	
	void FixedUpdate () {
	
	}
}
