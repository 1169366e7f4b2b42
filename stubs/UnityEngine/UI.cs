// Stand-in for the Unity engine: UnityEngine.UI's Image and Button.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;

		// held to [0,1], as the real one is
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0f, 1f); }
		}
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
