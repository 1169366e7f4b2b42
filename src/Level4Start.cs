/*
 * Stages a level's opening. Awake freezes the first three others and the main suspect by disabling
 * hoMove, hides the player, eight policemen, siren and HUD, and shows the dummy camera.
 * doneAnimatingHalf then sets the suspects running. doneAnimatingFull switches to the main camera
 * and turns on the HUD, policemen and player.
 */
using UnityEngine;


public class Level4Start : MonoBehaviour
{

		public GameObject dummyCam;
		public GameObject mainCam;
		public GameObject buttons;
		public GameObject pause;
		public GameObject boost;
		public GameObject player;
		public GameObject policeSiren;
		public GameObject mainSuspect;
		public GameObject[] others;
		public GameObject[] policeMen;
		/// <summary>
		/// Stays false until doneAnimatingFull runs, and while it is false Update rehides the
		/// buttons every frame.
		/// </summary>
		private bool doneAni;

		void Awake ()
		{
				policeSiren.SetActive (false);
				// The loop bounds are fixed, so others needs at least three entries and policeMen
				// at least eight, or these loops throw.
				for (int i = 0; i < 3; i++) {
						others [i].GetComponent<hoMove> ().enabled = false;
						others [i].animation.Play ("idle");
				}
				mainSuspect.GetComponent<hoMove> ().enabled = false;
				for (int i=0; i<8; i++) {
						policeMen [i].SetActive (false);
				}
				player.SetActive (false);
				mainSuspect.animation.Play ("backpack idle");
				dummyCam.SetActive (true);
				mainCam.SetActive (false);
				buttons.SetActive (false);
				pause.SetActive (false);
				boost.SetActive (false);
		}

		void Start ()
		{
				dummyCam.SetActive (true);
				mainCam.SetActive (false);
				buttons.SetActive (false);
				pause.SetActive (false);
				boost.SetActive (false);		
		}

		void Update ()
		{
		
				if (!doneAni) {
						buttons.SetActive (false);
				}
		}

		void doneAnimatingFull ()
		{
				dummyCam.SetActive (false);
				mainCam.SetActive (true);
				buttons.SetActive (true);
				pause.SetActive (true);
				boost.SetActive (true);
				for (int i = 0; i < 3; i++) {
						others [i].animation.Play ("idle");
				}
				for (int i=0; i<8; i++) {
						policeMen [i].SetActive (true);
				}
				player.SetActive (true);
				doneAni = true;
		}
        
		void doneAnimatingHalf ()
		{
				Debug.Log ("Entered in Animating");
				for (int i = 0; i < 3; i++) {
						others [i].GetComponent<hoMove> ().enabled = true;
						others [i].animation.Play ("run");
				}
				mainSuspect.GetComponent<hoMove> ().enabled = true;
				mainSuspect.animation.Play ("backpack run");
		}

		/// <summary>
		/// Only switches the siren object on; nothing here switches it off again.
		/// </summary>
		public void spwanPoliceSound ()
		{
				policeSiren.SetActive (true);
		}
}
