// Stand-in for the Unity engine: sound, animation, lights, GUI textures and colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	// a blank placeholder: a name and a length, no data
	public class AudioClip : Object
	{
		public float length;

		public AudioClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake;
		public float volume = 1;
		bool playing;
		double startedAt;

		public bool isPlaying { get { return playing && clip != null && (loop || Engine.now - startedAt < clip.length); } }

		public void Play ()
		{
			playing = true;
			startedAt = Engine.now;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class AnimationState
	{
		public float speed = 1, length;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		// for the host: the clip playing
		public string playing { get; private set; }

		public AnimationState this [string clipName] { get { return states.GetValueOrDefault (clipName); } }

		public bool Play (string clipName)
		{
			if (!states.ContainsKey (clipName))
				return false;
			playing = clipName;
			return true;
		}

		// for the host, as the imported model's clips
		public void AddClip (string clipName, float length)
		{
			states [clipName] = new AnimationState { length = length };
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;

		// the inset is placed at the transform's position read as viewport coordinates
		public bool HitTest (Vector3 screenPosition)
		{
			float x = screenPosition.x - transform.position.x * Screen.width - pixelInset.x;
			float y = screenPosition.y - transform.position.y * Screen.height - pixelInset.y;
			return x >= 0 && x <= pixelInset.width && y >= 0 && y <= pixelInset.height;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		// the stand-in's size of a trigger
		public float radius = 0.5f;
	}

	public class CharacterController : Collider
	{
		List<Collider> inside = new List<Collider> ();

		// moves, then tells each active trigger that it has just come within reach of
		public void Move (Vector3 motion)
		{
			transform.position += motion;
			foreach (GameObject o in Engine.objects.ToArray ())
				foreach (Collider trigger in o.GetComponents<Collider> ()) {
					if (!trigger.isTrigger || !o.activeInHierarchy || Vector3.Distance (trigger.transform.position, transform.position) > trigger.radius)
						inside.Remove (trigger);
					else if (!inside.Contains (trigger)) {
						inside.Add (trigger);
						o.SendMessage ("OnTriggerEnter", this);
					}
				}
		}
	}
}
