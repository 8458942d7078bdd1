/*
 * Sets per-scene startup state and handles the back key. Awake keeps the screen on, resets the
 * shared CCAppController scores and flags when current is 1, and forces the camera aspect. Update
 * turns Escape into a pause panel or a return to scene 1.
 */
using UnityEngine;

public class MultiRes : MonoBehaviour {
	
	public int current;
	public GameObject off;

	
	void Awake() {
		// Stops the screen from dimming while the game is played.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Only the instance with current 1 resets the static state, so arriving there restarts all
		// games from zero scores and cleared flags.
		if (current == 1) {
			
			CCAppController. gameOver = false ;
			CCAppController.Bscore = 0 ;
			CCAppController.Cscore = 0 ;
			CCAppController.Fscore = 0 ;
			CCAppController.Escore = 0 ;
			CCAppController.Dscore = 0;
			CCAppController.Bend = -6f ;
			CCAppController.Btilting = true ;
			CCAppController.Bletstart = false;
			CCAppController.Bchalbhai = false;
			CCAppController.Ctimeover = false;
			CCAppController.Cbombing = false ;
			CCAppController.Dmissed = 0 ;
			CCAppController.Dgameover = false ;
			CCAppController.Dfruitdestroy = true;
			CCAppController.Ejellylength = 0;
			CCAppController.Etimeover = false ;
			CCAppController.FnoOfGames = 0 ;
			CCAppController.Ftimeover = false;
			CCAppController.scene = 3 ;
			CCAppController.animAt =  0;
			CCAppController.backScreen = false ;
		}
		// 0.5625 is 9/16, so the view is framed as 9:16 portrait whatever the device's screen
		// shape.
		Camera.main.aspect = 0.5625f;

	}
	
	void Start () {
	}
	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so a held key acts once.
		if (!CCAppController.chartBoostShow && !CCAppController.gameOver && Input.GetKeyDown(KeyCode.Escape)) {
			// Elsewhere Escape shows off and sets timeScale to 0, freezing time-based motion until
			// something sets it back.
			if(current != 1){
				off.SetActive (true);
				Time.timeScale = 0;
				CCAppController.backScreen = true;
			}
			else{
				CCAppController.chartBoostMainMenu = true;
				Application.LoadLevel (1);
			}
		}
		}
}
