/*
 * Places baby at a fixed start and loops it down to y -0.74 over 2 s, on enable or 0.4 s after
 * startWorking.
 */
using UnityEngine;
using System.Collections;

public class select3 : MonoBehaviour {

	public GameObject baby;



	void OnEnable(){
		baby.transform.position = new Vector3 (-0.1f,-0.01f,0f);
		// Setting the position first matters because LoopType.loop restarts each cycle from where
		// the tween began.
		iTween.MoveTo (baby, iTween.Hash ("y",-0.74f,"time",2f,"easetype" , iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		
	}
	
	IEnumerator startWorking(){
		yield return new WaitForSeconds (0.4f);
		baby.transform.position = new Vector3 (-0.1f,-0.01f,0f);
		iTween.MoveTo (baby, iTween.Hash ("y",-0.74f,"time",2f,"easetype" , iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
