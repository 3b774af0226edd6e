// The example host: does the engine's part of starting the game. Level 0 holds the logo, whose sound is
// the "bg_sound" prefab; the game then loads level 1, the main menu.
using UnityEngine;

GameObject bg_sound = Player.Prefab("bg_sound");
bg_sound.AddComponent<menusound>();
bg_sound.AddComponent<AudioSource>();
Player.Scenes = level => {
	if (level == 0) new GameObject("logo").AddComponent<logo>().sound = bg_sound;
};
Player.Load(0);
while (Application.loadedLevel != 1) Player.Frame();
