using UnityEngine;

public class bounce_ani : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Plays the bounce animation on any hit; requires a SuperSprite in the children.
	/// </summary>
	void OnCollisionEnter(Collision collisionInfo) {
		if(collisionInfo!=null){
			SuperSprite _sprite = GetComponentInChildren<SuperSprite>();			
			_sprite.PlayAnim(ANIM.Bounce);
		}
	}
}
