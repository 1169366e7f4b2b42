/*
 * Runs a level's intro. Two female and two male walkers and the idle suspect play under the dummy
 * camera while four canvas items are hidden. After thirty seconds the objective and main camera
 * appear, and ok then dismisses the objective and shows the canvas items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Level6Start : MonoBehaviour
{

		public GameObject[] females;
		public GameObject[] males;
		public GameObject suspect;
		public GameObject mainCamera;
		public GameObject dummyCamera;
		public GameObject runnerCamera;
		public GameObject objective;	
		public GameObject[] canvas_stuff;
		/// <summary>
		/// Set once the thirty-second wait ends; until then Update keeps the first canvas item
		/// hidden each frame.
		/// </summary>
		private bool delayEntered;

		void Awake ()
		{
				for (int i=0; i<2; i++) {
						females [i].animation.Play ("walk");
				}
				for (int i=0; i<2; i++) {
						males [i].animation.Play ("walk");
				}
				suspect.animation.Play ("backpack idle");
				for (int i=0; i<4; i++) {
						canvas_stuff [i].SetActive (false);
				}
				mainCamera.SetActive (false);
				dummyCamera.SetActive (true);
				runnerCamera.SetActive (false);
				StartCoroutine (delayStart ());
		}

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (!delayEntered) {
						canvas_stuff [0].SetActive (false);
				}	
		}

		IEnumerator delayStart ()
		{
				yield return new WaitForSeconds (30f);
				delayEntered = true;
				objective.SetActive (true);
				mainCamera.SetActive (true);
				dummyCamera.SetActive (false);
				runnerCamera.SetActive (false);
		}

		/// <summary>
		/// Leaves the dummy and runner cameras as they are.
		/// </summary>
		public void ok ()
		{
				objective.SetActive (false);
				for (int i=0; i<4; i++) {
						canvas_stuff [i].SetActive (true);
				}	
				mainCamera.SetActive (true);
		}
}
