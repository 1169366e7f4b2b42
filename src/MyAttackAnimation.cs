/*
 * Switches to a side-camera attack view while the attack clip plays, then restores the normal view
 * and controls. The restore runs either when the clip's length has elapsed or when skip is
 * pressed.
 */
using UnityEngine;
using System.Collections;

public class MyAttackAnimation : MonoBehaviour
{
		public GameObject SideCamera, MainCamera;
		public GameObject Controls, AttackButton;
		public GameObject Player;
		public GameObject Skip;	
		// Use this for initialization
		void Start ()
		{	
				Skip.SetActive (false);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	

	
		public void attackButtonCalled ()
		{
				SideCamera.SetActive (true);
				MainCamera.SetActive (false);
				Controls.SetActive (false);
				AttackButton.SetActive (false);
				Skip.SetActive (true);
				Player.animation.Play ("attackNail");		
				StartCoroutine (Normalizing ());
		}
		
		public void skipButtonCalled ()
		{						
				// Stops the pending Normalizing wait, so it cannot restore the view a second time
				// after skip already has.
				StopAllCoroutines ();
				SideCamera.SetActive (false);
				MainCamera.SetActive (true);
				Controls.SetActive (true);
				AttackButton.SetActive (true);
				Skip.SetActive (false);
				Player.animation.Play ("idle");
		}
	
		IEnumerator Normalizing ()
		{
				// WaitForSeconds uses scaled time, so a changed Time.timeScale stretches or
				// shortens this wait.
				yield return new WaitForSeconds (Player.animation["attackNail"].length);	
				Skip.SetActive (false);
				Time.timeScale = 1f;
				AttackButton.SetActive (true);
				SideCamera.SetActive (false);
				MainCamera.SetActive (true);
				Controls.SetActive (true);
				Player.animation.Play ("idle");
		}
}
