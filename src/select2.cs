/*
 * Turns on ultraSoundMouse's Animator on enable, and again 0.4 s after startWorking begins.
 */
using UnityEngine;
using System.Collections;

public class select2 : MonoBehaviour {


	public GameObject ultraSoundMouse;


	void OnEnable(){
		ultraSoundMouse.GetComponent<Animator>().enabled = true;
	}

	IEnumerator startWorking(){
		yield return new WaitForSeconds (0.4f);
		ultraSoundMouse.GetComponent<Animator>().enabled = true;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
