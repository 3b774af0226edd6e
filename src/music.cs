/*
 * Music objects that survive scene loads. gamesound removes any "MenuMusic" object before keeping
 * itself, so the two tracks never overlap.
 */
using UnityEngine;
// /游戏背景音乐
public class gamesound : MonoBehaviour {
	
	void Start () {
		
	
	}	
	
	
	void Update () {
		
	}
	 void Awake() {
      GameObject temp = GameObject.Find("MenuMusic");	
		
			if(temp )
    		Destroy(temp);
  
    DontDestroyOnLoad(gameObject);
    }
}
public class menusound : MonoBehaviour {
	
	void Start () {
		
	
	}	
	
	
	void Update () {
		
	}
	 void Awake() {
    
    
    
    DontDestroyOnLoad(gameObject);
    }
}
