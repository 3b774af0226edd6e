/*
 * Runs the star shop, built on an IphoneSelectScreen carousel of item cubes. A tap on a cube
 * either selects or toggles an item that is already bought, or opens a purchase dialog and moves
 * shop_state off the main state. OnGUI draws the buttons for the current state, and
 * dialog_ok_click spends stars through highscore. Update refreshes each cube's price and check
 * marks every frame and turns the carousel off while any dialog is open.
 */
using UnityEngine;
using System.Collections;

public class shop : MonoBehaviour {
	public GUIStyle botton_back;
	public Texture back_t;
	public int shop_id;
	public GUIStyle botton_dialog;
	public Texture ok;
	public Texture cancel;
	public GameObject dialog_bird;
	public GameObject dialog_orange;
	public GameObject dialog_power;
	public GameObject dialog_control;
	public GameObject dialog_frost;
	public GameObject dialog_not_enough;
	private GameObject dialog_bird_temp;
	private GameObject dialog_orange_temp;
	private GameObject dialog_power_temp;
	private GameObject dialog_control_temp;
	private GameObject dialog_frost_temp;
	private GameObject dialog_not_enough_temp;
	
	/// <summary>
	/// Holds the screen that is currently showing. It is 0 for the main carousel, and 1 to 6 while
	/// one of the dialogs is open.
	/// </summary>
	public static int shop_state;
	public static int shop_state_shop;
	public static int shop_state_character_niao = 1;
	public static int shop_state_character_orange = 2;
	public static int shop_state_power = 3;
	public static int shop_state_control = 4;
	public static int shop_state_frost = 5;
	public static int shop_state_not_enough = 6;
	
	/// <summary>
	/// Sets the carousel page the shop opens on. It is read in Awake, before the first frame.
	/// </summary>
	public static int shop_start_page;
	
	/// <summary>
	/// Removes the last entry from the carousel's item array, so that item cannot be selected here.
	/// </summary>
	void Awake(){
		gameObject.camera.GetComponent<IphoneSelectScreen>().currentSelectIndex = shop_start_page;
		
		GameObject[] items = gameObject.camera.GetComponent<IphoneSelectScreen>().selectGameObject;
		int a_length = items.Length;
		ArrayList item_list = new ArrayList();
		for(int i =0;i < a_length;i++){
			item_list.Add(items[i]);
		}
		item_list.RemoveAt(a_length-1);
		item_list.TrimToSize();
		gameObject.camera.GetComponent<IphoneSelectScreen>().selectGameObject = (GameObject[])item_list.ToArray(typeof(GameObject));
	}
	
	// Use this for initialization
	void Start () {
		// The state is static and lasts across scene loads, so it is reset to the main carousel
		// each time.
		shop_state = shop_state_shop;
		show_lock_or_on();
	}
	
	/// <summary>
	/// For each bought item, the "100" child is destroyed. The "gou" child is shown only when the
	/// item is bought and currently chosen or switched on. Cube1 needs no purchase.
	/// </summary>
	void show_lock_or_on(){
		GameObject temp1 = GameObject.Find("Cube1/gou");
		if(temp1 != null){
			if(highscore.select_character != ball.character_star){
				temp1.renderer.enabled = false;
			}
			else{
				temp1.renderer.enabled = true;
			}
		}
		temp1 = GameObject.Find("Cube2/100");
		if(temp1 != null && highscore.shop_item_open[highscore.payment_bird] == 1){
			Destroy(temp1);
		}
		temp1 = GameObject.Find("Cube2/gou");
		if(temp1 != null){
			if(highscore.select_character != ball.character_bird 
			|| (highscore.shop_item_open[highscore.payment_bird] == 0)){
				temp1.renderer.enabled = false;
			}
			else{
				temp1.renderer.enabled = true;
			}
		}
		
		temp1 = GameObject.Find("Cube3/100");
		if(temp1 != null && highscore.shop_item_open[highscore.payment_orange] == 1){
			Destroy(temp1);
		}
		temp1 = GameObject.Find("Cube3/gou");
		if(temp1 != null){
			if(highscore.select_character != ball.character_orange 
			|| (highscore.shop_item_open[highscore.payment_orange] == 0)){
				temp1.renderer.enabled = false;
			}
			else{
				temp1.renderer.enabled = true;
			}
		}
		
		
		temp1 = GameObject.Find("Cube4/100");
		if(temp1 != null && highscore.shop_item_open[highscore.payment_power] == 1){
			Destroy(temp1);
		}
		temp1 = GameObject.Find("Cube4/gou");
		if(temp1 != null){
			if(!ball.star_power_up 
			|| (highscore.shop_item_open[highscore.payment_power] == 0)){
				temp1.renderer.enabled = false;
			}
			else{
				temp1.renderer.enabled = true;
			}
		}
		
		
		
		temp1 = GameObject.Find("Cube5/100");
		if(temp1 != null && highscore.shop_item_open[highscore.payment_control] == 1){
			Destroy(temp1);
		}
		temp1 = GameObject.Find("Cube5/gou");
		if(temp1 != null){
			if(!ball.easy_control 
			|| (highscore.shop_item_open[highscore.payment_control] == 0)){
				temp1.renderer.enabled = false;
			}
			else{
				temp1.renderer.enabled = true;
			}
		}
	}
	/// <summary>
	/// Holds the screen position where the last press began. It is compared on release to tell a
	/// tap from a swipe.
	/// </summary>
	private Vector2 first_mouse;
	void slide_mouse(){
		// A release counts as a tap only if it lands within one twentieth of the screen width of
		// the press. On a 960-pixel screen that is under 49 pixels, and anything further counts as
		// a carousel swipe.
		int x = Screen.width / 20;
		if (Input.GetMouseButtonDown(0)) {
			first_mouse = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0)){
			if(Mathf.Abs(Input.mousePosition.x-first_mouse.x) < x+1
				&& shop_state == shop_state_shop){   
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				int layerMask = (1 << 8);
				if (Physics.Raycast(ray, out hit, 200, layerMask)) {
					Debug.DrawLine(ray.origin, hit.point);
					// The tapped cube pulses: it grows to 13×16 over 0.2 s, then goes back to
					// 12×15 after a 0.2 s delay.
					iTween.ScaleTo(hit.transform.gameObject, new Vector3(13,16,1), 0.2f);
					iTween.ScaleTo(hit.transform.gameObject, iTween.Hash("x", 12, "y", 15, "time", 0.3f, "delay", 0.2f));
			        click_big_icon(hit.transform.name);
				}
			}
		}
	}
	void Update () {
		show_lock_or_on();
		
		slide_mouse();
		
		// The carousel is frozen while a dialog is open, so swipes do not scroll the cubes behind
		// it.
		if(shop_state == shop_state_shop){
			this.camera.GetComponent<IphoneSelectScreen>().isActive = true;
		}
		else{
			this.camera.GetComponent<IphoneSelectScreen>().isActive = false;
		}
	}
	
	/// <summary>
	/// Maps a tapped cube name to an action. Each dialog is created only when its field is null, so
	/// repeated taps do not stack copies.
	/// </summary>
	void click_big_icon(string name){
		if(name == "Cube1"){
			highscore.save_select_character(ball.character_star);
		}
		else if(name == "Cube2"){
			if(highscore.shop_item_open[highscore.payment_bird] == 1){
				highscore.save_select_character(ball.character_bird);
			}
			else{
				shop_state = shop_state_character_niao;
				if(dialog_bird_temp == null){
					dialog_bird_temp = (GameObject)Instantiate(dialog_bird);
				}
			}
		}
		else if(name == "Cube3"){
			if(highscore.shop_item_open[highscore.payment_orange] == 1){
				highscore.save_select_character(ball.character_orange);
			}
			else{
				shop_state = shop_state_character_orange;
				if(dialog_orange_temp == null){
					dialog_orange_temp = (GameObject)Instantiate(dialog_orange);
				}
			}
		}
		else if(name == "Cube4"){
			if(highscore.shop_item_open[highscore.payment_power] == 1){
				// Power and control are toggles once bought. Both flags are saved together on
				// every change.
				ball.star_power_up = !ball.star_power_up;
				highscore.save_power_and_control_on(ball.star_power_up,ball.easy_control);
			}
			else{
				shop_state = shop_state_power;
				if(dialog_power_temp == null){
					dialog_power_temp = (GameObject)Instantiate(dialog_power);
				}
			}
		}
		else if(name == "Cube5"){
			if(highscore.shop_item_open[highscore.payment_control] == 1){
				ball.easy_control = !ball.easy_control;
				highscore.save_power_and_control_on(ball.star_power_up,ball.easy_control);
			}else{
				shop_state = shop_state_control;
				if(dialog_control_temp == null){
					dialog_control_temp = (GameObject)Instantiate(dialog_control);
				}
			}
		}
		else if(name == "Cube6"){
			// Frost opens its dialog even if bought before, so it can be bought again and again.
			shop_state = shop_state_frost;
			if(dialog_frost_temp == null){
					dialog_frost_temp = (GameObject)Instantiate(dialog_frost);
			}
		}
		else if(name == "Cube7"){
		}
		else if(name == "Cube8"){
		}
		else if(name == "Cube9"){
		}
	}
	
	/// <summary>
	/// Prices are in stars and are checked against highscore.get_star_sum().
	/// </summary>
	public static int price_bird = 180;
	public static int price_orange = 100;
	public static int price_power = 180;
	public static int price_control = 200;
	public static int price_frost = 20;
	
	
	void OnGUI(){
		// Sets the button size unit to one seventh of the screen height.
		int width = Screen.height/7;
		if(shop_state == shop_state_shop){
			if(GUI.Button(new Rect(Screen.width/3,Screen.height*4/5f,Screen.width/3,Screen.height/5),back_t,botton_back)){
				audio.Play();
				Application.LoadLevel(dialog_show.scene_model_select);
			}
		}
		if(shop_state == shop_state_character_niao
			||shop_state == shop_state_character_orange
			||shop_state == shop_state_power
			||shop_state == shop_state_control
			||shop_state == shop_state_frost){
			// An unbought item or frost gets OK and Cancel buttons. A dialog for an item already
			// owned shows only OK, which just closes it.
			if(shop_state == shop_state_character_niao && highscore.shop_item_open[highscore.payment_bird] == 0
				||shop_state == shop_state_character_orange && highscore.shop_item_open[highscore.payment_orange] == 0
				||shop_state == shop_state_power && highscore.shop_item_open[highscore.payment_power] == 0
				||shop_state == shop_state_control && highscore.shop_item_open[highscore.payment_control] == 0
				||shop_state == shop_state_frost){
				if(GUI.Button(new Rect(Screen.width/2+0.5f*width,Screen.height*4.1f/7,2*width,width),cancel,botton_dialog)){
					return_to_shop_main();
				}
				if(GUI.Button(new Rect(Screen.width/2-2.5f*width,Screen.height*4.1f/7,2*width,width),ok,botton_dialog)){
					audio.Play();
					dialog_ok_click();
				}
			}
			else{
				if(GUI.Button(new Rect(Screen.width/2-1*width,Screen.height*4.1f/7,2*width,width),ok,botton_dialog)){
					audio.Play();
					return_to_shop_main();
				}
			}
		}
		if(shop_state == shop_state_not_enough){
			if(GUI.Button(new Rect(Screen.width/2-1*width,Screen.height*3.5f/7,2*width,width),ok,botton_dialog)){
				audio.Play();
				// After the shortage notice, the carousel scrolls to index 2 and the shop goes
				// back to its main state.
				gameObject.camera.GetComponent<IphoneSelectScreen>().setCurrentSelectIndex_ITween(2);
				shop_state = shop_state_shop;
				if(dialog_not_enough_temp != null){
					Destroy(dialog_not_enough_temp);
				}
			}
		}

	}
	
	/// <summary>
	/// Destroys every purchase dialog that is open. The not-enough dialog is left for OnGUI to
	/// clear.
	/// </summary>
	void return_to_shop_main(){
		audio.Play();
		shop_state = shop_state_shop;
		if(dialog_bird_temp != null){
			Destroy(dialog_bird_temp);
		}
		if(dialog_orange_temp != null){
			Destroy(dialog_orange_temp);
		}
		if(dialog_power_temp != null){
			Destroy(dialog_power_temp);
		}
		if(dialog_control_temp != null){
			Destroy(dialog_control_temp);
		}
		if(dialog_frost_temp != null){
			Destroy(dialog_frost_temp);
		}
	}
	/// <summary>
	/// Each purchase checks the star sum, spends the price, and marks the item paid for where it is
	/// not frost. It then calls highscore.save_frost(1), selects or switches on the item, and
	/// closes the dialog. With 150 stars, a bird at 180 goes to the not-enough screen, while an
	/// orange at 100 is bought.
	/// </summary>
	void dialog_ok_click(){
		if(shop_state == shop_state_character_niao && highscore.shop_item_open[highscore.payment_bird] == 0){
			if(highscore.get_star_sum() >= price_bird){
				highscore.save_cost_stars(price_bird);
				highscore.Set_payment(highscore.payment_bird,true);
				highscore.save_frost(1);
				highscore.save_select_character(ball.character_bird);
				return_to_shop_main();
			}
			else{
				go_not_enough();
			}
		}
		else if(shop_state == shop_state_character_orange && highscore.shop_item_open[highscore.payment_orange] == 0){
			if(highscore.get_star_sum() >= price_orange){
				highscore.save_cost_stars(price_orange);
				highscore.Set_payment(highscore.payment_orange,true);
				highscore.save_frost(1);
				highscore.save_select_character(ball.character_orange);
				return_to_shop_main();
			}
			else{
				go_not_enough();
			}
		}
		else if(shop_state == shop_state_power && highscore.shop_item_open[highscore.payment_power] == 0){
			if(highscore.get_star_sum() >= price_power){
				highscore.save_cost_stars(price_power);
				highscore.Set_payment(highscore.payment_power,true);
				highscore.save_frost(1);
				highscore.save_power_and_control_on(true,ball.easy_control);
				return_to_shop_main();
			}
			else{
				go_not_enough();
			}
		}
		else if(shop_state == shop_state_control && highscore.shop_item_open[highscore.payment_control] == 0){
			if(highscore.get_star_sum() >= price_control){
				highscore.save_cost_stars(price_control);
				highscore.Set_payment(highscore.payment_control,true);
				highscore.save_frost(1);
				highscore.save_power_and_control_on(ball.star_power_up,true);
				return_to_shop_main();
			}
			else{
				go_not_enough();
			}
		}
		else if(shop_state == shop_state_frost){
			if(highscore.get_star_sum() >= price_frost){
				highscore.save_cost_stars(price_frost);
				highscore.save_frost(1);
				return_to_shop_main();
			}
			else{
				go_not_enough();
			}
		}
	}
	
	
	/// <summary>
	/// The purchase dialog is closed first because return_to_shop_main resets shop_state. Setting
	/// the not-enough state afterwards keeps that reset from undoing it.
	/// </summary>
	void go_not_enough(){
				return_to_shop_main();
				shop_state = shop_state_not_enough;
				if(dialog_not_enough_temp == null){
					dialog_not_enough_temp = (GameObject)Instantiate(dialog_not_enough);
				}
	}
}
