/*
 * Shows a splash screen. On start it sets two saved preferences to 1 where they read 0, runs a
 * coroutine that reveals six named sprites one by one, and loads the scene at build index 1 after
 * three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;


public class SplashScript : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {



		// GetInt gives 0 for a missing key, so the first launch stores 1 here.
		if(PlayerPrefs.GetInt("unlock")==0)
		{
			PlayerPrefs.SetInt("unlock",1);
			
		}

		if(PlayerPrefs.GetInt("level")==0)
		{
			PlayerPrefs.SetInt("level",1);
		}

		// The reveal runs beside the three-second wait rather than before it.
		StartCoroutine("SplashWork");
		yield return new WaitForSeconds(3f);

	SceneManager.LoadScene(1);
	}

	

	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator SplashWork()
	{
		// The delays total 0.2 + 5 × 0.3 = 1.7 seconds, so the last sprite appears before the
		// scene load.
		yield return new WaitForSeconds (0.2f);

		GameObject.Find("T").GetComponent<SpriteRenderer>().enabled=true;
		yield return new WaitForSeconds (0.3f);

		GameObject.Find("I").GetComponent<SpriteRenderer>().enabled=true;
		yield return new WaitForSeconds (0.3f);

		GameObject.Find("k").GetComponent<SpriteRenderer>().enabled=true;
		yield return new WaitForSeconds (0.3f);

		GameObject.Find("t2").GetComponent<SpriteRenderer>().enabled=true;
		yield return new WaitForSeconds (0.3f);

		GameObject.Find("logo").GetComponent<SpriteRenderer>().enabled=true;

		yield return new WaitForSeconds (0.3f);

		GameObject.Find("K2").GetComponent<SpriteRenderer>().enabled=true;
	}
}
