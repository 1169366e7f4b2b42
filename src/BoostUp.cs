/*
 * Runs a boost meter. While boosting, the fill image drains and the player and its walk and run
 * animations speed up; otherwise the meter refills and normal speed returns. The boost button
 * locks when the meter empties and unlocks only when it is full again. A coroutine also switches a
 * dog-bark object on for a moment at regular intervals.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BoostUp : MonoBehaviour {
	
	public Image boost;
	public GameObject booster;
	public GameObject joyStick;
	public GameObject playerObject;
	public GameObject dogBarkSound;

	public  bool nosPressed = false;
	public bool dogBar = false;
	// Use this for initialization
	void Start () {
		StartCoroutine (dogSound ());
	}
	
	// Update is called once per frame
	void Update () {
	// The meter drains 0.01 per frame, so a full meter lasts 100 frames at speed 6 and double
	// animation speed.
	if(nosPressed && booster.GetComponent<Button>().interactable == true)
		{

			boost.GetComponent<Image>().fillAmount = boost.GetComponent<Image>().fillAmount -0.01f;
			joyStick.GetComponent<PlayerJoyStick>().playerSpeed = 6.0f;
			playerObject.animation["run"].speed = 2;
			playerObject.animation["Run 2"].speed = 2;
			playerObject.animation["walk"].speed = 2;
			playerObject.animation["walk2"].speed = 2;
		}
		if(boost.GetComponent<Image>().fillAmount<1 && ! nosPressed)
			{
				// It refills 0.001 per frame, ten times slower than it drains: about 1000 frames
				// from empty to full.
				boost.GetComponent<Image>().fillAmount = boost.GetComponent<Image>().fillAmount +0.001f;

			joyStick.GetComponent<PlayerJoyStick>().playerSpeed = 4.5f;
			playerObject.animation["run"].speed = 1;
			playerObject.animation["Run 2"].speed = 1;
			playerObject.animation["walk"].speed = 1;
			playerObject.animation["walk2"].speed = 1;
			
			}
	
		if(boost.GetComponent<Image>().fillAmount == 0) 
		{
			nos2();
			booster.GetComponent<Button>().interactable = false;

		}
		if(boost.GetComponent<Image>().fillAmount == 1)
		{
			booster.GetComponent<Button>().interactable = true;
		}

			
	}	
	
	
	public void nos()
	{
		if(booster.GetComponent<Button>().interactable == true)
		{
			nosPressed = true;
		}
	}

	public void nos2()
	{
		nosPressed = false;

	}

	IEnumerator dogSound()
	{

		while(true)
		{
		// Each cycle lasts 26.5 seconds: 25.5 quiet, then the bark object stays active for 1
		// second.
		yield return new WaitForSeconds (25.5f);

					dogBarkSound.SetActive(true);
					yield return new WaitForSeconds (1f);
		dogBarkSound.SetActive(false);

		}


		}





}
