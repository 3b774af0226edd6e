using UnityEngine;

public class GameEnd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// No caller here; likely run by an animation event at the end screen.
	/// </summary>
	void gotomainmenu(){


		Application.LoadLevel(dialog_show.scene_mainmenu);

		
	}

}
