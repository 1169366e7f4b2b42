/*
 * Replays the Sniff clip every frame for one clip length after sniffObject is called.
 */
using UnityEngine;
using System.Collections;

public class Sniffer : MonoBehaviour
{
		public GameObject playerObject;		

		public bool snif;

		// Use this for initialization
		void Start ()
		{	

		}
	
		// Update is called once per frame
		void Update ()
		{
				if (snif) {			
						playerObject.animation.Play ("Sniff");
				}

		}

		public void sniffObject ()
		{						

				snif = true;		
				// Each call starts its own timer, so an earlier timer can clear snif before a
				// later one ends.
				StartCoroutine (snifWait ());
		}

		IEnumerator snifWait ()
		{
				
				yield return new WaitForSeconds (playerObject.animation ["Sniff"].length);
				snif = false;		

		}
}
