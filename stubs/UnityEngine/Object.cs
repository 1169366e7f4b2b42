// Stand-in for the Unity engine: the scene's objects, their components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a null reference is false in this stub; Unity also makes a destroyed object false.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return (object) o != null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Light light { get { return GetComponent<Light> (); } }

		/// <summary>
		/// Only the flag changes here; in Unity, switching an object's activity also calls OnEnable
		/// or OnDisable on its behaviours.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> ()
		{
			return GetComponents<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		// the 4.6 API's AddComponent by class name, for the engine's own types
		public Component AddComponent (string className)
		{
			return Add ((Component) Activator.CreateInstance (Type.GetType ("UnityEngine." + className)));
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			return (T) Add (new T ());
		}

		Component Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		// calls that method, public or not, on each of the object's behaviours
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Light light { get { return GetComponent<Light> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Resume ())
				Engine.coroutines.Add (coroutine);
			return coroutine;
		}

		public void StopAllCoroutines ()
		{
			Engine.coroutines.RemoveAll (c => c.owner == this);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new [] { value }, null);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field in this stub, so moving a parent leaves a child's position alone; Unity's
		/// position is in world space and follows the parent.
		/// </summary>
		public Vector3 position;
		public Transform parent;
		Vector3 angles;

		// each angle kept in [0,360)
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Vector3 forward { get { return TransformDirection (Vector3.forward); } }
		public Vector3 right { get { return TransformDirection (new Vector3 (1, 0, 0)); } }
		public Vector3 up { get { return TransformDirection (new Vector3 (0, 1, 0)); } }

		static float Wrap (float angle)
		{
			angle %= 360;
			// a tiny negative angle plus 360 rounds to 360 itself
			return angle < 0 ? (angle + 360) % 360 : angle;
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return Quaternion.Euler (angles.x, angles.y, angles.z) * direction;
		}

		public void Rotate (Vector3 eulers)
		{
			eulerAngles = angles + eulers;
		}

		public void LookAt (Transform target)
		{
			Vector3 to = target.position - position;
			double degrees = 180 / Math.PI;
			eulerAngles = new Vector3 ((float) (-Math.Asin (to.y / Vector3.Distance (to, new Vector3 ())) * degrees), (float) (Math.Atan2 (to.x, to.z) * degrees), 0);
		}
	}
}
