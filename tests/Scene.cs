using System;
using UnityEngine;
using Xunit;

// the tests share the engine's static scene
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// each test builds its small scene from the game's classes on an emptied engine
public class Scene
{
	public Scene ()
	{
		Engine.Reset ();
		StaticVariables.soundsEnabled = true;
		StaticVariables.game_Pause = false;
	}

	public static GameObject Obj (string name = "object")
	{
		return new GameObject (name);
	}

	public static GameObject Hidden (string name = "hidden")
	{
		GameObject hidden = Obj (name);
		hidden.SetActive (false);
		return hidden;
	}

	// an animated character: the dog, a bystander or a suspect
	public static GameObject Animated (string name = "Dog")
	{
		GameObject animated = Obj (name);
		Animation clips = animated.AddComponent<Animation> ();
		foreach (string clip in new [] { "idle", "walk", "walk2", "run", "Run 2", "Sniff", "attack", "attackNail", "backpack idle", "backpack run" })
			clips.AddClip (clip, 2);
		animated.AddComponent<CharacterController> ();
		return animated;
	}

	public static void Play (float seconds)
	{
		for (int frame = 0; frame < Math.Round (seconds * 30); frame++)
			Engine.Step (1 / 30f);
	}
}
