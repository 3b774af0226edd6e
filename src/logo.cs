using UnityEngine;

public class logo : MonoBehaviour {
	public GameObject sound;
	// Use this for initialization
	void Start () {
		highscore.load_game_data();
		// The sound object is created before the scene change, which only happens at the end of
		// the frame.
		Object.Instantiate(sound);
		Application.LoadLevel (dialog_show.scene_mainmenu);
		tts = Time.timeSinceLevelLoad;
	}
	private float tts;
	// Update is called once per frame
	void Update () {
		
	}
}
