// Stand-in for the SuperSprite sprite animation component, a sprite renderer, not the component itself:
// there is no screen, so PlayAnim only keeps the name of the animation now playing.
using UnityEngine;

public enum ANIM { Bounce }

public class SuperSprite : MonoBehaviour {
	public string playing;

	public void PlayAnim(string name) { playing = name; }
	public void PlayAnim(ANIM anim) { playing = anim.ToString(); }
}
