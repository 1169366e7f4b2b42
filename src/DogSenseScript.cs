/*
 * Toggles between two lighting states: two spotlights on with the directional light off, and the
 * normal lighting.
 */
using UnityEngine;

public class DogSenseScript : MonoBehaviour {
	
	public GameObject spotlight1;
	public GameObject spotlight2;
	public GameObject directionalLight;

	int cl;
	// Use this for initialization
	void Start () {
		spotlight1.SetActive (false);
		spotlight2.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void dogSensePressed()
	{

		// cl goes 0 to 2 on odd presses, which turn the spotlights on, and 2 to 3 to 0 on even
		// presses, which restore the light.
		cl = cl + 1;

		if(cl == 1)
		{
			spotlight1.SetActive (true);
			spotlight2.SetActive(true);
			directionalLight.SetActive(false);

			cl = cl + 1;

			}
		if(cl == 3)
		{
			spotlight1.SetActive (false);
			spotlight2.SetActive(false);
			directionalLight.SetActive(true);

			cl = 0;
			
		}
		
	}

}
