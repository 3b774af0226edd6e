/*
 * Plays a story screen where the light fades up and then down, then moves on. A tap on "skip"
 * moves on at once. next_level 4 ends the story and starts stage 1 through the loading scene.
 */
using UnityEngine;

public class story : MonoBehaviour {
	public int next_level;
	
	GameObject light_temp;
	bool light_on;
	void Start()
	{
		 light_temp =GameObject.Find("light");
		if(light_temp!=null)
		light_temp.light.intensity=0;
	}
	void OnGUI()
	{
		if(Input.GetMouseButtonUp(0))
		{
			
			
			
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			
			if(Physics.Raycast(ray,out hit,200))
			{
				
				if( hit.transform.name=="skip")
				{
				
					next_();
				}
				
			}
		}
	}
	void FixedUpdate()
	{
		if(light_temp!=null)
		{
			
			if(light_on)
			{
				light_temp.light.intensity-=0.003f;
			}
			else
				
				
			{
				// The light starts at 0, so the first step raises it to 0.003 before the zero
				// check runs and the screen cannot end immediately.
				light_temp.light.intensity+=0.003f;
			}
			 
			if(light_temp.light.intensity> 0.4f)
			{
				light_on=true;
			}
			// Only an exact reading of 0 ends the screen.
			if(light_temp.light.intensity ==0)
			{
				next_();
			}
		}
	}
	void next_()
	{
		if(next_level==4)
		start_game();
	else
		Application.LoadLevel(dialog_show.scene_story+next_level);
	}
	void start_game()
	{
		loading.set_load_level(dialog_show.scene_select_stage+1);
		Application.LoadLevel(dialog_show.scene_loading);
	}
}
