/*
 * Plays an injection animation on a loop. OnEnable or startWorking resets the syringe, plunger,
 * medicine and face, then starts fill_injuction. That coroutine runs a timed sequence and hands
 * off to resetInjuction, which restores the start transforms and, after 1 s, starts fill_injuction
 * again. The two coroutines keep calling each other by name, so the cycle repeats for as long as
 * they keep running.
 */
using UnityEngine;
using System.Collections;

public class select4 : MonoBehaviour {


	public GameObject injuction;
	public GameObject push;
	public GameObject medicen;
	public GameObject ind;
	public GameObject lips;
	public GameObject cry;
	public GameObject closeEyes;

	/// <summary>
	/// The syringe, plunger, medicine and face are reset before the loop starts, because the previous
	/// run may have been stopped partway.
	/// </summary>
	void OnEnable(){

			injuction.transform.position = new Vector3 (-1.07f,0.87f,0f);
			push.transform.localPosition = new Vector3 (0f,-0.77f,0f);
			medicen.transform.localScale = new Vector3 (1f,1f,1f);
			lips.SetActive (true);
			closeEyes.SetActive (true);
			cry.SetActive (false);
			iTween.RotateTo (injuction, iTween.Hash ("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		StartCoroutine ("fill_injuction");

	}

	IEnumerator startWorking(){
		yield return new WaitForSeconds (0.4f);
		
		injuction.transform.position = new Vector3 (-1.07f,0.87f,0f);
		push.transform.localPosition = new Vector3 (0f,-0.77f,0f);
		medicen.transform.localScale = new Vector3 (1f,1f,1f);
		iTween.RotateTo (injuction, iTween.Hash ("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		StartCoroutine ("fill_injuction");
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The waits add up to 8.1 s (0.1+1+1+1+3+1+1), and with resetInjuction's 1 s a full cycle is
	/// 9.1 s; each wait matches the tween before it so steps do not overlap.
	/// </summary>
	IEnumerator fill_injuction(){

		// ind spins without end at 100 degrees per second until the Stop below, after which it is
		// turned back to 0.
		iTween.RotateBy (ind, iTween.Hash ("z", 360f, "speed" ,100f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		yield return new WaitForSeconds (0.1f);
		
		iTween.MoveTo (injuction, iTween.Hash ("x",-0.47f,"y",0.96f,"time",1f, "Easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (1f);
		
		iTween.RotateTo (injuction, iTween.Hash ("z", -45f, "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		// While the needle is in, the normal lips and closed eyes are hidden and the crying face
		// shown, then swapped back once the syringe withdraws.
		lips.SetActive (false);
		closeEyes.SetActive(false);
		cry.SetActive (true);
		iTween.MoveTo (injuction, iTween.Hash ("x",-0.4f,"y",1.03f,"time",1f, "Easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (1f);
		
		// Plunger travel from local y -0.77 to -0.44 and the medicine shrinking to zero share one
		// 3 s duration, so the liquid empties as the plunger moves.
		iTween.MoveTo (push, iTween.Hash("x",0f,"y",-0.44f, "islocal" , true , "time",3f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo (medicen, iTween.Hash ("scale", new Vector3 (0f, 0f, 0f), "time", 3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (3f);
		
		iTween.RotateTo (injuction, iTween.Hash ("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.Stop (ind);
		iTween.RotateTo (ind, iTween.Hash ("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (1f);
		lips.SetActive (true);
		closeEyes.SetActive (true);
		cry.SetActive (false);	
		iTween.MoveTo (injuction, iTween.Hash ("x",-1.07f,"y",0.864f,"time",1f, "Easetype", iTween.EaseType.linear));
		
		yield return new WaitForSeconds (1f);
		StartCoroutine ("resetInjuction");
		}

	/// <summary>
	/// Snaps everything back at once, since the return tween does not land exactly on the start
	/// position, then waits 1 s before the next fill.
	/// </summary>
	IEnumerator resetInjuction(){
		injuction.transform.position = new Vector3 (-1.07f,0.87f,0f);
		push.transform.localPosition = new Vector3 (0f,-0.77f,0f);
		medicen.transform.localScale = new Vector3 (1f,1f,1f);
		iTween.RotateTo (injuction, iTween.Hash ("z", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		StartCoroutine ("fill_injuction");

	}
}
