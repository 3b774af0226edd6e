/*
 * Shows the current stage as a world digit and a level number by swapping number textures onto
 * named scene objects. Start splits goal.stage into pages of stage_select.list_width × list_height
 * stages, and show_num writes the digits to objects whose names end in name_add.
 */
using UnityEngine;

public class level_show : MonoBehaviour {
	public Texture[] num = new Texture[10];
	public string name_add = "";

	// Use this for initialization
	void Start () {
		int pre_one_page = stage_select.list_width * stage_select.list_height;
		// Stage numbers are 1-based, so one is taken off before dividing. With 15 stages per page,
		// stage 17 gives world 2 and level 2.
		int world = (goal.stage - 1) / pre_one_page + 1;
		int level = (goal.stage - 1) % pre_one_page + 1;
		show_num(world,level,name_add);
	}
	void show_num(int world,int level,string name){
		GameObject	new_object = GameObject.Find("big_level" + name);
		if(new_object != null){
			new_object.renderer.material.mainTexture = num[world];
		}
		
		int x = 0;
		int y = 0;
		// Two-digit levels are split into tens and units, so 12 gives 1 and 2. A single-digit
		// level keeps only x.
		if(level > 9){
			x = level / 10;
			y = level % 10;
		}
		else{
			x = level;
		}
		GameObject	pos_x = GameObject.Find("sm_level1" + name);
		if(pos_x != null){
			pos_x.renderer.material.mainTexture = num[x];
		}
		
		GameObject	pos_y = GameObject.Find("sm_level2" + name);
		if(pos_y != null){
			if(level > 9){
				pos_y.renderer.material.mainTexture = num[y];
			}
			else{
				// A single-digit level needs no second digit object, so it is removed.
				Destroy(pos_y);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
