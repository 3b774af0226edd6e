/*
 * Loads, on start, whichever scene index was last stored through set_load_level.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	
	private static int load_level;
	public static void set_load_level(int level){
		load_level = level;
	}
	
	// Use this for initialization
	void Start () {
      Application.LoadLevel (load_level);
	}
}
