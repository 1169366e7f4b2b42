/*
 * On the player's first trigger entry, hides the control buttons and plays a sniff animation with
 * sound, then reveals the second suspect and clue text for two seconds. It then restores the
 * buttons and swaps the clue pointer for the runner pointer.
 */
using UnityEngine;
using System.Collections;

public class HideClue : MonoBehaviour {
	public GameObject clue;
	public GameObject cluePointer;
	public GameObject runnerPointer;
	public GameObject clueText;
	public GameObject suspect2;

	public GameObject player;
	public GameObject buttons;
	public GameObject sounds;

	int counter;
	// Use this for initialization
	void Start () {
		suspect2.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		// The root tag lets any child collider of the player count; counter makes this fire only
		// once.
		if(col.transform.root.tag == "Player" && counter==0)
			{

			StartCoroutine (giveClueForSniff());
			counter= counter+1;
			}
	}

	IEnumerator giveClueForSniff()
	{
		buttons.SetActive(false);

		player.animation.Play ("Sniff");

		sounds.SetActive(true);
		// Waits exactly one sniff clip length before switching to idle.
		yield return new WaitForSeconds(player.animation["Sniff"].length);

		sounds.SetActive(false);

		suspect2.SetActive (true);
		player.animation.Play ("idle");

		clueText.SetActive (true);
		yield return new WaitForSeconds(2.0f);

		clueText.SetActive (false);
		
		buttons.SetActive(true);

		clue.SetActive (false);
		cluePointer.SetActive (false);
		runnerPointer.SetActive (true);
	}
}
