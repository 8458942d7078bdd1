using UnityEngine;

public class MusicOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Background music plays only when the shared music flag is on, checked once at start.
		if (CCAppController.music) {
			GetComponent<AudioSource> ().Play ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
