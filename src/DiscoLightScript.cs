/*
 * Strobes six lights in turn inside an endless coroutine. Each light is switched on, flashed to
 * intensity 8, reset to 1 and switched off before the next one starts. The same timeVar delay
 * separates every step.
 */
using UnityEngine;
using System.Collections;

public class DiscoLightScript : MonoBehaviour {

	public GameObject Light1;
	public GameObject Light2;
	public GameObject Light3;
	public GameObject Light4;
	public GameObject Light5;
	public GameObject Light6;
	public float timeVar = 0.05f;

	// Use this for initialization
	void Start () {
		StartCoroutine(StrobeLights());
	}
	
	IEnumerator StrobeLights() {
		int x=1;
		while (x>0){
			Light1.SetActive(true);
			// Each light has two waits, so with the default 0.05 seconds one light lasts 0.1
			// seconds and a pass over all six takes about 0.6 seconds.
			yield return new WaitForSeconds(timeVar); 
			Light1.light.intensity=8.0f;
			yield return new WaitForSeconds(timeVar);  
			// Intensity goes back to 1 before the light is switched off, so it starts dim the next
			// time it is enabled.
			Light1.light.intensity=1.0f;
			Light1.SetActive(false);


			Light2.SetActive(true);
			yield return new WaitForSeconds(timeVar); 
			Light2.light.intensity=8.0f;
			yield return new WaitForSeconds(timeVar);  
			Light2.light.intensity=1.0f;
			Light2.SetActive(false);


			Light3.SetActive(true);
			yield return new WaitForSeconds(timeVar); 
			Light3.light.intensity=8.0f;
			yield return new WaitForSeconds(timeVar);  
			Light3.light.intensity=1.0f;
			Light3.SetActive(false);
			
			Light4.SetActive(true);
			yield return new WaitForSeconds(timeVar); 
			Light4.light.intensity=8.0f;
			yield return new WaitForSeconds(timeVar);  
			Light4.light.intensity=1.0f;
			Light4.SetActive(false);
			
			Light5.SetActive(true);
			yield return new WaitForSeconds(timeVar);  
			Light5.light.intensity=8.0f;
			yield return new WaitForSeconds(timeVar);   
			Light5.light.intensity=1.0f;
			Light5.SetActive(false);
			
			Light6.SetActive(true);
			yield return new WaitForSeconds(timeVar); 
			Light6.light.intensity=8.0f;
			yield return new WaitForSeconds(timeVar);   
			Light6.light.intensity=1.0f;
			Light6.SetActive(false);

			x++;
		}
		
	}

	// Update is called once per frame
	void Update () {



	}
}
