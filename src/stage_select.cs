/*
 * Drives two scenes. Without heart_box it is the world picker, with cubes Cube1 to Cube4 that
 * unlock from progress and stars. With heart_box it is an 18-tile stage grid for the page in
 * stage_select_index. Start builds the grid once. Each press is handled in two steps: click_down
 * enlarges the hit object and records it in temp_hit_name and temp_hit, and click_Up acts only
 * when the release lands on that same object. The static stage_last and list sizes are shared with
 * other scripts.
 */
using UnityEngine;

public class stage_select : MonoBehaviour
{
	
	public	GUIStyle	botton_back;
	
	public	Texture back_t;
	
	public	Texture store_t;
	public	GameObject	heart_box;
	
	public	GameObject	interface_star;
	public	Texture locked;
	public	GameObject[] num_obj=new GameObject[10];
	private	GameObject[] stage_list=new GameObject[99];
	public	int stage_select_index=0;
	
	/// <summary>
	/// Stage numbers up to stage_last+1 count as playable.
	/// </summary>
	public	static	int stage_last ;
	public	static int list_width=6;
	 public static int list_height=3;//每页高度
	private int list_max;
	public static	void kill_sound()
	{
		 // Unity names an instantiated copy with a "(Clone)" suffix, so this finds the spawned
		 // music object.
		 GameObject sound_obj  =GameObject.Find( "bg_sound(Clone)");
		if(sound_obj)
		Destroy(sound_obj);
	}
	void OnGUI()
	{
		if(heart_box==null)
		{
			// With no heart_box assigned, this is the world-picker layout with back and shop
			// buttons.
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*(3.8f)/5f,Screen.width/2.5f,Screen.height/5),back_t,botton_back))
			{
				 audio.Play();
				Application.LoadLevel(dialog_show.scene_mainmenu);
			}
			if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*(2.95f)/5f,Screen.width/2.5f,Screen.height/5),store_t,botton_back))
			{
				
				 audio.Play();
				shop.shop_start_page=0;
				loading.set_load_level(dialog_show.scene_shop);
				// Random.Range with ints excludes the upper bound, so this picks one of three
				// loading scenes, offsets 0 to 2.
				Application.LoadLevel(dialog_show.scene_loading+Random.Range(0,3));
			
			}
		}
		else
		{
			
			if(GUI.Button(new Rect(Screen.width/4,Screen.height*3/4,Screen.width/2,Screen.height/4),back_t,botton_back))
			{
				 audio.Play();
				Application.LoadLevel(dialog_show.scene_model_select);
			}
			
		}
		
		
	}
	
	public	static	bool leve2_open()
	{
		bool open=false;
		// Because && binds tighter than ||, a saved open flag alone unlocks the world. Otherwise
		// the player needs more than 18 reached stages and at least 40 stars, counting stars
		// already spent. Opening also persists the flag.
		if(stage_last+1 >list_width*list_height && (highscore.get_star_sum()+highscore.cost_stars)>=10*4 ||
		highscore.model_level_open[1]==1)
		{
			open= true;
				highscore.Save_model_level(1,true);
		}
		return open;
	}
	public static	bool leve3_open()
	{
		bool open=false;
		// Same rule with 36 stages and 100 stars.
		if(stage_last+1 >list_width*list_height*2 && (highscore.get_star_sum()+highscore.cost_stars )>=10*10
		|| highscore.model_level_open[2]==1)
		{
			open = true;
				highscore.Save_model_level(2,true);
		}
		return open;
	}
	public static	bool leve4_open()
	{
		bool open=false;
		// Same rule with 54 stages and 160 stars.
		if(stage_last+1 >list_width*list_height*3 && (highscore.get_star_sum()+highscore.cost_stars)>=10*16
		|| highscore.model_level_open[3]==1)
		{
			open= true;
				highscore.Save_model_level(3,true);
		}
		
		return open;
	}
	void Update()
	{
		if(Input.GetMouseButtonUp(0)){
			click_Up();
		}
		
		if(Input.GetMouseButtonDown(0)){
			click_down();
		}
		if(Input.GetKeyDown(KeyCode.Escape)){
       		Application.LoadLevel(dialog_show.scene_mainmenu);
       }
		
	}

	void Start()
	{
		
		// Gets the world point at the screen's top-right corner, so super_star sits 8 units left
		// of the right edge at any aspect ratio.
		Vector3 MostUR = camera.ScreenToWorldPoint(new Vector3(Screen.width,Screen.height,1));
		GameObject super_star = GameObject.Find("super_star");
		if(super_star != null)
		super_star.transform.position = new Vector3(MostUR.x-8,super_star.transform.position.y,super_star.transform.position.z);
		
		
		
		
		// Each world cube keeps either its child named after its star threshold or its "open"
		// child, depending on whether it is unlocked.
		if(leve2_open())
		{
			GameObject temp_obj =GameObject.Find("Cube2/40");
					if(temp_obj !=null){
				Destroy(temp_obj);
			}
		}
		else
		{
			GameObject temp_obj =GameObject.Find("Cube2/open");
					if(temp_obj !=null){
				Destroy(temp_obj);
			}
		}
		if(leve3_open())
		{
			GameObject temp_obj =GameObject.Find("Cube3/100");
					if(temp_obj !=null){
				Destroy(temp_obj);
			}
		}
		else
		{
			GameObject temp_obj =GameObject.Find("Cube3/open");
					if(temp_obj !=null){
				Destroy(temp_obj);
			}
		}
		if(leve4_open())
		{
			GameObject temp_obj =GameObject.Find("Cube4/160");
					if(temp_obj !=null){
				Destroy(temp_obj);
			}
		}
		else
		{
			GameObject temp_obj =GameObject.Find("Cube4/open");
					if(temp_obj !=null){
				Destroy(temp_obj);
			}
		}
		

		// This must be set before any click handler loops over stage_list.
		list_max =list_width *list_height;
		
	init_screen_stage();
	}
	void init_screen_stage()
	{
		if(heart_box == null)
		return;
		for(int i=0;i<list_height;i++)
		{
			for(int j=0;j<list_width;j++)
			{
				
				// 36/list_width is integer division: 6 here, giving x values of -14.5, -8.5 and so
				// on up to 15.5. y takes the values -3, 3 and 9.
				float tx=(36/list_width)*j-14.5f;
				float	ty=(18/list_height)*i-3;
				
			Vector3	position = new Vector3(tx,ty,0);
				// Rows are numbered from the top, so the top-left tile gets index 0 and the bottom
				// row gets 12 to 17.
				int _list_index = (list_height-1-i)*list_width+j;
				
				
				stage_list[_list_index ]	=	Instantiate(heart_box,position,heart_box.transform.rotation) as GameObject;
				
				stage_list[_list_index].name+=_list_index;
				
				
				
				// Gives the 1-based stage number across pages. On page 1, the top-left tile is
				// 0+1+18 = 19.
				int _num_index = _list_index+1+stage_select_index*list_max;
				
				
				if(_num_index <=stage_last+1)
				{
					
					
					
						// Restarts the shown number on each page: ((19-1)%18)+1 = 1.
						int _index_temp=((_num_index-1)%list_max)+1;
						draw_stage_index_texture(_index_temp,stage_list[_list_index].transform.position);
					
				}
				else
				{
					stage_list[_list_index].renderer.material.mainTexture=locked;
				}
				
				///画星星
				for(int _starindex=0;_starindex<3;_starindex++)
				{
					// Spawns one star for each star earned, up to three, spaced 1 unit apart and
					// placed below the tile.
					if( highscore.All_starts[_num_index]>_starindex)
					{
						Instantiate(interface_star,position+new Vector3(-1+_starindex*1,-2.5f,-0.5f),new Quaternion(0,0,180,0));
					}
				}
			}
		}
	}
	void slide_mouse()
	{
		
	}
	
	void click_Up()
	{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			// Raycasts hit every layer except layer 8, up to 200 units.
			LayerMask bgMask = 1<<8;
			bgMask= ~bgMask;
			if(Physics.Raycast(ray,out hit,200,bgMask)){
				Debug.DrawLine (ray.origin,hit.point);
				
				
				// If the release lands on something other than the pressed object, the press is
				// cancelled. The enlarged object is restored and nothing loads. This also returns
				// when nothing was pressed.
				if(hit.transform.name !=temp_hit_name)//处理2次点击
				{
					
					
					if(temp_hit_name !=null)
					{
						show_small(ref temp_hit);
							
					
					
					}
					return;
				}
				


				for(int i=0;i<list_max;i++)
				{
				if(stage_list[i] == hit.transform.gameObject)
				{
					// The index i is 0-based here, so the test below (less than stage_last+1)
					// matches the grid's 1-based test (at most stage_last+1).
					int _num_index=i+stage_select_index *list_max;
					
					print("temp1"+_num_index);
					if(_num_index <stage_last+1)
					{
						
							goal.stage=_num_index+1;
							
							
							// The loading scene reads this target. The loading scene variant
							// depends on the current page.
							loading.set_load_level(goal.stage+dialog_show.scene_select_stage);
						
						Application.LoadLevel(dialog_show.scene_loading+stage_select_index);
					kill_sound();
					}
					
				}
				}
				///点击返回
				if(hit.transform.name =="Cube1")
				{
					
			
					Application.LoadLevel(1+dialog_show.scene_model_select);
					
				}
				
				///////解封前2个场景
				if(hit.transform.name =="Cube2" && leve2_open())
				{
					
					Application.LoadLevel(2+dialog_show.scene_model_select);
				}
				if(hit.transform.name =="Cube3" && leve3_open())
				{
					
					Application.LoadLevel(3+dialog_show.scene_model_select);
				}
				if(hit.transform.name =="Cube4" && leve4_open())
				{
					
					Application.LoadLevel(4+dialog_show.scene_model_select);
				}
					
			}else if(temp_hit_name !=null){
				// A release over nothing also cancels the press.
				show_small(ref temp_hit);
			}
	}
	
	void click_down()
	{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			LayerMask bgMask = 1<<8;
			bgMask= ~bgMask;
			if(Physics.Raycast(ray,out hit,200,bgMask)){
				Debug.DrawLine (ray.origin,hit.point);

				
				for(int i=0;i<list_max;i++)
				{
				if(stage_list[i] == hit.transform.gameObject)
				{
					int _num_index=i+stage_select_index *list_max;
					if(_num_index <stage_last+1)
					{
						show_big(ref hit);
					hit.transform.audio.Play();
					}
					
				}
				}
				if(hit.transform.name =="Cube1")
				{
					hit.transform.audio.Play();
					show_big(ref hit);
				}
				
				///////解封前2个场景
				if(hit.transform.name =="Cube2" && leve2_open())
				{
					hit.transform.audio.Play();
					show_big(ref hit);
				}
				if(hit.transform.name =="Cube3" && leve3_open())
				{
					hit.transform.audio.Play();
					show_big(ref hit);
				}
				if(hit.transform.name =="Cube4" && leve4_open())
				{
					hit.transform.audio.Play();
					show_big(ref hit);
				}
					
			}
	}
	string temp_hit_name;
	RaycastHit temp_hit;
	/// <summary>
	/// Grows the object by 2.5 on x and y and moves it 0.8 toward the camera. show_small undoes
	/// exactly this, so calls must pair.
	/// </summary>
	void show_big(ref RaycastHit hit){
		hit.transform.localScale += new Vector3(2.5f,2.5f,0);
		
		hit.transform.position += new Vector3(0,0,-0.8f);
		temp_hit_name = hit.transform.name;
		temp_hit=hit;
	}
	void show_small(ref RaycastHit hit){
		
		hit.transform.localScale -= new Vector3(2.5f,2.5f,0);
		
		hit.transform.position -= new Vector3(0,0,-0.8f);
		
		temp_hit_name=null;
		
	}
	
	/// <summary>
	/// Digits are taken from the least significant one. For stage 12, the 2 sits at x+0.5 and the 1
	/// at x-0.5. Numbers with more than two digits get no offset.
	/// </summary>
	void draw_stage_index_texture(int stage_index,Vector3 num_position)
	{
		int _num=stage_index;
		
		int _digit=count_digit(stage_index);
		for(int j=0;j<_digit;j++)
		{
			
			int temp = _num%10;
			_num/=10;
			
			float _offset_x=0;
			
			if(_digit==1)
			{
				_offset_x =0;
			}
			else if(_digit==2)
			{
				_offset_x=(j-_digit)*-1-1.5f;
				
			}
			
			
			
			GameObject num_obj_temp = Instantiate(num_obj[temp],num_position+new Vector3(_offset_x,0,-1),new Quaternion(0,180,0,0)) as GameObject;
			
			if(stage_index>stage_last+1)
			{
				// Pushes the digit 2 units back along z.
				num_obj_temp.transform.position+=new Vector3(0,0,2);
			}
			
		}
	}
	
	/// <summary>
	/// Returns at least 1: 0 and 9 give 1, 10 gives 2, 123 gives 3.
	/// </summary>
	public static int  count_digit(long score)
	{
		int digit =1;
		while(score >9)
		{
			score/=10;
			digit++;
		}
		return digit;
		}
	
		
}
