/*
 * Runs the level intro. A dummy camera shows for three seconds with the gameplay UI hidden. Then
 * the main camera, objective canvas and sound appear. ok hides the objective and shows the
 * gameplay canvas, buttons and boost.
 */
using UnityEngine;
using System.Collections;

public class Level1Starting : MonoBehaviour {
	public GameObject canVas;
	public GameObject buttons;
	public GameObject MainCam;
	public GameObject dummyCAm;
	public GameObject objectiveCanvas;
	public GameObject boost;
	public GameObject sound;

	
	int counter;

	// Use this for initialization
	void Start () {
		dummyCAm.SetActive (true);

		canVas.SetActive (false);
		MainCam.SetActive (false);
		buttons.SetActive (false);
		objectiveCanvas.SetActive (false);
		boost.SetActive (false);
		sound.SetActive (false);
		
	}
	
	// Update is called once per frame
	void Update () {
	// counter starts the intro coroutine only once, on the first frame.
	if(counter==0)
		{
		StartCoroutine (waiting ());
			counter = counter +1;
		}
	}

	IEnumerator waiting()
	{
		dummyCAm.SetActive (true);
		canVas.SetActive (false);
		MainCam.SetActive (false);
		buttons.SetActive (false);

		// The buttons stay hidden after this wait; only ok shows them.
		yield return new WaitForSeconds (3f);

		dummyCAm.SetActive (false);
		MainCam.SetActive (true);
		objectiveCanvas.SetActive(true);
		sound.SetActive(true);

	}

	public void ok()
	{
		canVas.SetActive (true);
		
		MainCam.SetActive (true);
		buttons.SetActive (true);
		boost.SetActive (true);
		objectiveCanvas.SetActive(false);
	}
}
