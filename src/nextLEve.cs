/*
 * Marks a level done and moves to scene 3, updating saved progress in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class nextLEve : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator gotonextScene(){
		MainPage.ClickSounds();
		// The next button is disabled first so repeated presses in the 0.5 s wait cannot start the
		// coroutine again.
		GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;

		// PlayerPrefs.GetInt returns 0 for missing keys, so with neither key saved unlock becomes
		// 1; with level 2 and unlock 2 it becomes 3, and at level 4 nothing changes.
		if (PlayerPrefs.GetInt ("unlock") == PlayerPrefs.GetInt ("level") && PlayerPrefs.GetInt ("level") < 4) {
			PlayerPrefs.SetInt ("unlock", PlayerPrefs.GetInt ("unlock") + 1);
		}
	
		PlayerPrefs.SetInt ("gameEnd", 2);

		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (3);



	
	
	
	}
}
