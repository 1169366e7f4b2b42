// Stand-in for the Unity engine: the frame loop, coroutines, time, input, screen and platform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// the host's side: plays frames over the scene, and empties it
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static double now;

		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			now += Time.deltaTime;
			Input.NextFrame ();
			MonoBehaviour[] all = objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
			// Awake runs here, at the next Step, for components on active objects; Unity calls it
			// as soon as AddComponent adds one to an active object.
			foreach (MonoBehaviour b in all.Where (b => !b.awoken && b.gameObject.activeInHierarchy)) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (MonoBehaviour b in all.Where (b => !b.started && Runs (b))) {
				b.started = true;
				b.Call ("Start");
			}
			foreach (MonoBehaviour b in all.Where (b => b.started && Runs (b)))
				b.Call ("Update");
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.owner.gameObject.activeInHierarchy || (now >= c.resumeAt - 1e-6 && !c.Resume ()))
					coroutines.Remove (c);
			foreach (MonoBehaviour b in all.Where (b => b.started && Runs (b)))
				b.Call ("LateUpdate");
		}

		static bool Runs (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		public static void Reset ()
		{
			objects.Clear ();
			coroutines.Clear ();
			now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.touches = new Touch [0];
			Input.mousePosition = new Vector3 ();
			Input.mouseHeld = Input.wasHeld = false;
			Screen.width = 800;
			Screen.height = 480;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;

		// runs the routine to its next yield; false once it has ended
		internal bool Resume ()
		{
			if (!routine.MoveNext ())
				return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Only WaitForSeconds delays; any other yield, a nested Coroutine included, resumes
			// next frame, whereas Unity waits for a yielded coroutine to finish.
			resumeAt = Engine.now + (wait == null ? 0 : wait.seconds);
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position;
		public int fingerId;
		public TouchPhase phase;
	}

	public static class Input
	{
		// set by the host, as the device: this frame's touches, the mouse, and whether its left button is held
		public static Touch[] touches = new Touch [0];
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool wasHeld;
		static bool down, up;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetMouseButtonDown (int button)
		{
			// Only the left button, 0, is tracked; Unity also reports buttons 1 and 2.
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && up;
		}

		internal static void NextFrame ()
		{
			down = mouseHeld && !wasHeld;
			up = !mouseHeld && wasHeld;
			wasHeld = mouseHeld;
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}
