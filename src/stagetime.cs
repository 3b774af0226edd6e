/*
 * Picks the scene background by world, one texture per 18 stages. For example, stage 19 gives
 * (19-1)/18 = 1.
 */
using UnityEngine;

public class stagetime : MonoBehaviour {
	public Texture[] background_texture=new Texture[10];
	void Start()
	{
		GameObject _obj=GameObject.Find("background");
		int  bg_id = (goal.stage-1)/(stage_select.list_width*stage_select.list_height);
		
		_obj.renderer.material.mainTexture=background_texture[bg_id];
		
	}
	
	void OnGUI()
	{
	}
}
