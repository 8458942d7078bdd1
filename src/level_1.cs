/*
 * Runs one scripted level as a chain of timed steps, each unlocking the next. Start shows a
 * pointing hand and starts grid_rotation1 to grid_rotation5 spinning. Each step's coroutine does
 * the same things: it swaps a grid sprite, plays a UV_Scroll particle, adds Drag to the next tool
 * and enables its collider, then calls move_hand to show the drag path stored in that tool's
 * dragValuesContainer. The fields b_change and b_steamerStart pass fades over to Update, which
 * changes alpha each frame. When the targets are reached, Update clears the flag and starts
 * stopMagicWork or stopSteamerWork by name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class level_1 : MonoBehaviour {
	/// <summary>
	/// Set by changeMermaidsIntoHuman to start the fade in Update, and cleared there once every
	/// alpha has reached its target.
	/// </summary>
	bool b_change;
	/// <summary>
	/// Set by steamerBtnPressed after its 0.7 second wait, and cleared in Update once the water
	/// drop is fully opaque.
	/// </summary>
	bool b_steamerStart;
	// Use this for initialization
	void Start () {
		// Puts the hint hand at a fixed spot and plays the click prompt so the first press has a
		// cue.
		GameObject.Find ("hand1").transform.position = new Vector3(-1.41f,3.19f,0f);
		GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
		b_change = false;
		// i runs 1 to 5, so grid_rotation1 through grid_rotation5 each turn -360 on z at speed 50.
		// The loop type repeats this without end.
		for(int i=1;i<=5;i++)
			iTween.RotateBy (GameObject.Find ("grid_rotation"+i),  new Hashtable ()
				{  
					{"z",-360f},
					{"speed",50f},
					{ "easetype", iTween.EaseType.linear },
					{"looptype",iTween.LoopType.loop}
				});
	}
	/// <summary>
	/// Read by gellButtonWork at index itm + 1, and only while itm &lt; 3, so index 3 is the
	/// highest one read and the array needs at least four entries.
	/// </summary>
	public Vector3[] tubePos;
	/// <summary>
	/// Indexed the same way as tubePos. Each entry is where the hint hand goes for the gel with the
	/// same index.
	/// </summary>
	public Vector3[] tubeHandPos;
	public GameObject ambulanceWork;
	/// <summary>
	/// All five are started in changeMermaidsIntoHuman and stopped together when the fade in Update
	/// ends.
	/// </summary>
	public	ParticleSystem changePart1,changePart2,changePart3,changePart4,changePart5;
	// Update is called once per frame
	void Update () {

		if (b_change == true) {
			// Each frame moves alpha by 0.005, so a full change from 1 to 0 takes 200 frames,
			// about 3.3 seconds at 60 fps. The colour is forced to white, so only alpha changes.
			GameObject.Find ("fril").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("fril").GetComponent<SpriteRenderer> ().color.a - 0.005f);
			GameObject.Find ("long taill").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("long taill").GetComponent<SpriteRenderer> ().color.a - 0.005f);
			GameObject.Find ("tail").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("tail").GetComponent<SpriteRenderer> ().color.a - 0.005f);
			// Legs and skirt fade in by the same step while fril, long taill and tail fade out.
			GameObject.Find ("legs").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("legs").GetComponent<SpriteRenderer> ().color.a + 0.005f);
			GameObject.Find ("skirt").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("skirt").GetComponent<SpriteRenderer> ().color.a + 0.005f);

			// All five checks must pass together. Because b_change is cleared inside, the
			// finishing block runs once.
			if (GameObject.Find ("skirt").GetComponent<SpriteRenderer> ().color.a >= 1f)
				if (GameObject.Find ("legs").GetComponent<SpriteRenderer> ().color.a >= 1f)
					if (GameObject.Find ("tail").GetComponent<SpriteRenderer> ().color.a <= 0f)
						if (GameObject.Find ("fril").GetComponent<SpriteRenderer> ().color.a <= 0f)
							if (GameObject.Find ("long taill").GetComponent<SpriteRenderer> ().color.a <= 0f) {
								changePart1.Stop();
								changePart2.Stop();
								changePart3.Stop();
								changePart4.Stop();
								changePart5.Stop();
								// Stops the ping-pong movement started in changeMermaidsIntoHuman
								// before magic1 is rotated and moved back to rest.
								iTween.Stop (GameObject.Find ("magic1"));
								GameObject.Find ("breath").GetComponent<AudioSource>().Stop();
								Debug.Log ("stop particle");
								iTween.RotateTo (GameObject.Find ("magic1"),  new Hashtable ()
									{  
										{"z",0f},
										{ "time",.5f },
										{ "easetype", iTween.EaseType.linear }
									});
								// The 0.5 second delay matches the rotation time, so the move
								// begins after magic1 has turned back to 0.
								iTween.MoveTo (GameObject.Find ("magic1"),  new Hashtable ()
									{  
										{"x",-0.02f},
										{"y",0.1f},
										{ "islocal", true },
										{ "time",1f },
										{ "delay",.5f },
										{ "easetype", iTween.EaseType.easeInOutBack }
									});
								StartCoroutine ("stopMagicWork");
								b_change = false;
							}
		}
		if (b_steamerStart == true) {
			// Play is called on every frame while the flag is set.
			GameObject.Find ("steamPart").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("water drop").GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, GameObject.Find ("water drop").GetComponent<SpriteRenderer> ().color.a + 0.005f);
			if (GameObject.Find ("water drop").GetComponent<SpriteRenderer> ().color.a >= 1f) {
				GameObject.Find ("steamPart").SetActive (false);
				b_steamerStart = false;
				StartCoroutine ("stopSteamerWork");
			}
		}
	}
	/// <summary>
	/// Runs after the transformation ends. It marks step 2 done on its grid slot and makes the
	/// steamer draggable.
	/// </summary>
	IEnumerator stopMagicWork()
	{
		MainPage.CompleteParticles ();
		yield return new WaitForSeconds (1.5f);
		GameObject.Find ("cap").GetComponent<SpriteRenderer> ().enabled = true;		
		yield return new WaitForSeconds (.2f);
		GameObject.Find ("grid_rotation2").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("grid_rotation2_2").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("UV_Scroll2").GetComponent<ParticleSystem> ().Play();
		// Drag is added first, and the BoxCollider is enabled 0.1 seconds later.
		GameObject.Find("steamer").AddComponent<Drag> ();
		yield return new WaitForSeconds (.1f);
		GameObject.Find ("steamer").GetComponent<BoxCollider> ().enabled = true;
		move_hand (GameObject.Find ("steamer").GetComponent<dragValuesContainer> ().oldPs, GameObject.Find ("steamer").GetComponent<dragValuesContainer> ().newPs);
	}
	/// <summary>
	/// btn picks the grid button, which is disabled first so repeated presses do nothing. Only 1
	/// and 5 have further actions: 1 opens ShelfBox, and 5 plays the closing ambulance sequence.
	/// </summary>
	IEnumerator tool_btn(int btn)
	{
		MainPage.ClickSounds();
		GameObject.Find ("grid button" + btn).GetComponent<tk2dButton> ().enabled = false;

		if (btn == 1) {
			GameObject.Find ("grid button1"). GetComponent<BoxCollider> ().enabled=false;
			GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=false;
			yield return new WaitForSeconds (.4f);
			iTween.ScaleTo (GameObject.Find ("ShelfBox"), iTween.Hash (
				new object[] {
					"scale",new Vector3(1, 1, 1),
					"time",1.0f,
					"easetype", iTween.EaseType.easeInOutBack
				}));
			// The popup sound plays as the ShelfBox scale-up begins. The hint moves on one second
			// later.
			GameObject.Find ("popup-open").GetComponent<AudioSource> ().Play ();
			yield return new WaitForSeconds (1f);
			GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=true;
			// A Vector2 sets z to 0.
			GameObject.Find ("hand1").transform.position = new Vector2(-0.64f,3.58f);
			yield break;
		}

		if (btn == 5) {
			// Hides the UV_Scroll effects and all three hand hints before the ambulance scene is
			// shown.
			GameObject.Find ("UV_Scroll2").SetActive(false);
			GameObject.Find ("UV_Scroll3").SetActive(false);
			GameObject.Find ("UV_Scroll4").SetActive(false);
			GameObject.Find ("UV_Scroll5").SetActive(false);
			GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("hand2").GetComponent<SpriteRenderer>().enabled=false;
			GameObject.Find ("hand3").GetComponent<SpriteRenderer>().enabled=false;
			ambulanceWork.SetActive(true);

			yield return new WaitForSeconds (.2f);
			GameObject.Find ("ambulancesiren").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("ambulancesiren2").GetComponent<AudioSource> ().Play ();
			iTween.RotateBy (GameObject.Find ("tyre1"), new Hashtable () {
				{ "z", -360f },
				{ "speed", 50f },
				{ "looptype", iTween.LoopType.loop }
			});
			iTween.RotateBy (GameObject.Find ("tyre2"), new Hashtable () {
				{ "z", -360f },
				{ "speed", 50f },
				{ "looptype", iTween.LoopType.loop }
			});
			// bgA scrolls for 6 seconds. The 6.1 second wait below lets it finish before the tyres
			// stop.
			iTween.MoveTo (GameObject.Find ("bgA"),  new Hashtable ()
				{  
					{"x",-11.8f},
					{ "time",6f },
					{ "easetype", iTween.EaseType.linear }
				});
			yield return new WaitForSeconds (6.1f);
			iTween.Stop (GameObject.Find ("tyre1"));
			iTween.Stop (GameObject.Find ("tyre2"));
			// Once the background stops, the ambulance drives off to x = 10 over 2 seconds.
			iTween.MoveTo (GameObject.Find ("ambulance"),  new Hashtable ()
				{  
					{"x",10f},
					{ "time",2f },
					{ "easetype", iTween.EaseType.linear }
				});
			GameObject.Find ("ambulancesiren").GetComponent<AudioSource> ().Stop();
			GameObject.Find ("ambulancesiren2").GetComponent<AudioSource> ().Stop();

			MainPage.CompleteParticles();
			Debug.Log ("scene Complete");
			Debug.Log ("play particles sounds");
			Debug.Log ("next");

			MainPage.SceneCompleteParticles ();
			// Slides the next button in as the last action of the level.
			iTween.MoveTo (GameObject.Find ("next"),  new Hashtable ()
				{  
					{"x",3.1f},
					{ "time",1f },
					{ "easetype", iTween.EaseType.easeInOutBack }
				});
		}
	}

	/// <summary>
	/// Turns magic1 to 90 degrees over 0.5 seconds. The 0.6 second wait lets that finish before a
	/// local vertical ping-pong starts. The ping-pong runs until Update stops it.
	/// </summary>
	IEnumerator changeMermaidsIntoHuman()
	{
		iTween.RotateTo (GameObject.Find ("magic1"),  new Hashtable ()
			{  
				{"z",90f},
				{ "time",.5f },
				{"Easetype", iTween.EaseType.linear },
			});
		yield return new WaitForSeconds (.6f);
		iTween.MoveTo (GameObject.Find ("magic1"),  new Hashtable ()
			{  
				{"y",-4.27f},
				{ "time",1f },
				{"islocal",true},
				{"easetype", iTween.EaseType.linear },
				{"looptype", iTween.LoopType.pingPong }
			});
		// Hands the alpha fade over to Update.
		b_change = true;
		changePart1.Play();
		changePart2.Play();
		changePart3.Play();
		changePart4.Play();
		changePart5.Play();
		Debug.Log ("play Particle");
		GameObject.Find ("breath").GetComponent<AudioSource>().Play();

		// The medicine shrinks to zero over 3 seconds while the fade runs.
		iTween.ScaleTo (GameObject.Find ("medicine"), iTween.Hash (
			new object[] {
				"scale",new Vector3(0, 0, 0),
				"time",3f,
				"easetype", iTween.EaseType.linear
			}));
	}

	/// <summary>
	/// Turns the steamer button back on and moves the hint hand beside it.
	/// </summary>
	IEnumerator steamerButtonEnable()
	{
		MainPage.ClickSounds ();
		yield return new WaitForSeconds (.3f);
		GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("steamer button").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand1").transform.position = new Vector2(1.96f,1.75f);
		GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=true;


	}
	/// <summary>
	/// Hides the hint and disables the steamer button so it runs once. It then waits 0.7 seconds in
	/// total before steam starts.
	/// </summary>
	IEnumerator steamerBtnPressed()
	{
		MainPage.ClickSounds ();
		GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find ("steamer button").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (.2f);
		Debug.Log ("start steamer particle");
		yield return new WaitForSeconds (.5f);
		b_steamerStart = true;
	}
	/// <summary>
	/// Runs when the water drop is fully shown. It hides the steamer's first child, moves the
	/// steamer back to local (0, -0.04), and unlocks the tissue step.
	/// </summary>
	IEnumerator stopSteamerWork()
	{
		MainPage.CompleteParticles ();
		Debug.Log ("show complete Particle _ complete Sound");
		MainPage.ClickSounds();
		MainPage.apriciationSounds();
		yield return new WaitForSeconds (.2f);
		GameObject.Find ("steamer").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("steamer").transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds (.2f);
		iTween.MoveTo (GameObject.Find ("steamer"),  new Hashtable ()
			{  
				{"x",0f},
				{ "y",-0.04f },
				{ "islocal",true },
				{ "time",1.0f },
				{"Easetype", iTween.EaseType.easeInOutBack },
			});
		// 1.2 seconds covers the 1 second move plus a short pause.
		yield return new WaitForSeconds (1.2f);
		GameObject.Find ("grid_rotation3").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("grid_rotation3_3").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("UV_Scroll3").GetComponent<ParticleSystem> ().Play();
		GameObject.Find("tissue").AddComponent<Drag> ();
		yield return new WaitForSeconds (.1f);
		GameObject.Find ("tissue").GetComponent<BoxCollider> ().enabled = true;
		move_hand (GameObject.Find ("tissue").GetComponent<dragValuesContainer> ().oldPs, GameObject.Find ("tissue").GetComponent<dragValuesContainer> ().newPs);
	}
	/// <summary>
	/// Returns the tissue to its local origin, hides it, and unlocks the tube step on grid slot 4.
	/// </summary>
	IEnumerator tissueWork()
	{
		MainPage.CompleteParticles ();
		yield return new WaitForSeconds (.5f);
		iTween.MoveTo (GameObject.Find ("tissue"),  new Hashtable ()
			{  
				{"x",0f},
				{ "y",0f },
				{"islocal",true },
				{"easetype", iTween.EaseType.easeInOutBack },
			});
		MainPage.ClickSounds();
		MainPage.apriciationSounds();
		yield return new WaitForSeconds (.9f);
		GameObject.Find ("tissue").GetComponent<SpriteRenderer>().enabled=false;
		yield return new WaitForSeconds (.3f);
		GameObject.Find ("grid_rotation4").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("grid_rotation4_4").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("UV_Scroll4").GetComponent<ParticleSystem> ().Play();
		GameObject.Find("tube").AddComponent<Drag> ();
		yield return new WaitForSeconds (.1f);
		GameObject.Find ("tube").GetComponent<BoxCollider> ().enabled = true;
		move_hand (GameObject.Find ("tube").GetComponent<dragValuesContainer> ().oldPs, GameObject.Find ("tube").GetComponent<dragValuesContainer> ().newPs);
	}
	/// <summary>
	/// itm is the gel being applied. Its object shrinks to 0.2 on x and y. Example: itm = 1 gives
	/// nextGel = 2, so the tube moves to tubePos[2] and the hint goes to tubeHandPos[2]. Once itm
	/// reaches 3, the else branch ends the gel step.
	/// </summary>
	IEnumerator gellButtonWork(int itm)
	{
		MainPage.CompleteParticles ();
		MainPage.ClickSounds();
		GameObject.Find ("tubesnd").GetComponent<AudioSource> ().Play ();
		// The next gel position, used for both tubePos and tubeHandPos.
		int nextGel = itm + 1;
		GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=false;
		Debug.Log (nextGel);
		// Disabled during the animation so the tube cannot be pressed again mid-step.
		GameObject.Find ("tube").GetComponent<tk2dButton> ().enabled = false; 
		yield return new WaitForSeconds (.5f);
			iTween.ScaleTo (GameObject.Find ("gel" + itm), iTween.Hash (
			new object[] {
				"scale",new Vector3(.2f, .2f, 1f),
				"time",1.0f,
				"easetype", iTween.EaseType.linear
			}));
		yield return new WaitForSeconds (1.1f);
		if (itm < 3) {
			iTween.MoveTo (GameObject.Find ("tube"), iTween.Hash (
				new object[] {
					"position",tubePos[nextGel],
					"islocal",true,
					"time", 0.5f,
					"easetype", iTween.EaseType.easeInOutBack
				}));
			yield return new WaitForSeconds (.6f);
			// Increments the tube button's itemNumber after the tube reaches its next spot.
			GameObject.Find ("tube").GetComponent<tk2dButton> ().itemNumber++;
			yield return new WaitForSeconds (.1f);
			GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("tube").GetComponent<tk2dButton> ().enabled = true; 
			GameObject.Find ("hand1").transform.position =tubeHandPos[nextGel];
			GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=true;
		}
		else
		{
			// After the last gel, the tube returns to its local origin. The jel hand then slides
			// in and is made draggable in the same Drag, collider, move_hand order as the earlier
			// tools.
			iTween.MoveTo (GameObject.Find ("tube"), iTween.Hash (
				new object[] {
					"x",0f,
					"y",0f,
					"islocal",true,
					"time", 1f,
					"easetype", iTween.EaseType.easeInOutBack
				}));

			yield return new WaitForSeconds (1f);

			iTween.MoveTo (GameObject.Find ("jel hand"), iTween.Hash (
				new object[] {
					"x",1.32f,"y",1.03f,
					"time",1f,
					"Easetype",iTween.EaseType.easeInOutBack
				}));
			yield return new WaitForSeconds (1.2f);
			GameObject.Find("jel hand").AddComponent<Drag> ();
			yield return new WaitForSeconds (.1f);
			GameObject.Find ("jel hand").GetComponent<BoxCollider> ().enabled = true;
			GameObject.Find ("scrubhand").GetComponent<AudioSource> ().Play ();
			MainPage.CompleteParticles ();
			Debug.Log ("move tube at old position +  call hand");
			move_hand (GameObject.Find ("jel hand").GetComponent<dragValuesContainer> ().oldPs, GameObject.Find ("jel hand").GetComponent<dragValuesContainer> ().newPs);
		}
	}
	/// <summary>
	/// Sends the jel hand off to x = 10, marks grid slot 5 done, and re-enables grid button5 with
	/// the hint hand on it. That press leads to tool_btn(5).
	/// </summary>
	IEnumerator jell_HandWork()
	{
		MainPage.CompleteParticles ();
		yield return new WaitForSeconds (.4f);
		iTween.MoveTo (GameObject.Find ("jel hand"), iTween.Hash (
			new object[] {
				"x",10f,
				"y",1.03f,
				"time",1f,
				"Easetype",iTween.EaseType.easeInOutBack
			}));
		yield return new WaitForSeconds (.7f);
		GameObject.Find ("grid_rotation5").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("grid_rotation5_5").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("UV_Scroll5").GetComponent<ParticleSystem> ().Play();
		yield return new WaitForSeconds (.5f);
		GameObject.Find ("clickhere").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("grid button5").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand1").transform.position = new Vector2(-1.6f,-3.06f);
		GameObject.Find ("hand1").GetComponent<SpriteRenderer>().enabled=true;
	}
	/// <summary>
	/// Shows hand2 at oldPos and places hand3 at newPos. hand2 then moves to newPos over 1 second
	/// and restarts from oldPos on each loop, tracing the drag path. hand3 is only positioned here,
	/// not enabled.
	/// </summary>
	void move_hand(Vector3 oldPos,Vector3 newPos)
	{		
			GameObject.Find ("hand2").GetComponent<SpriteRenderer> ().enabled = true;
			GameObject.Find ("hand2").transform.position = oldPos;
			GameObject.Find ("hand3").transform.position = newPos;
			iTween.MoveTo (GameObject.Find ("hand2"), new Hashtable () { 
				{"position",newPos},
				{"time",1f}, 
				{"easetype",iTween.EaseType.linear}, 
				{"looptype",iTween.LoopType.loop}
			});
	}
	/// <summary>
	/// The back button is disabled before the 1 second wait so it cannot be pressed again. Scene
	/// build index 3 is then loaded.
	/// </summary>
	IEnumerator goBack()
	{
		GameObject.Find ("back").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (1f);
		SceneManager.LoadScene (3);
	}
}
