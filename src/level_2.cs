/*
 * Runs a step-by-step tool level. Trays slide in one at a time, each tool is made draggable and
 * gets a looping hint hand, and when a tool's action ends the tool goes back, its tray slides away
 * and the next tray comes in. The shared state is i_tool: it starts at 1 and picks the tool, its
 * linked object, sound, wait time and the tray named "tray" plus that index. tool1working and
 * bgChecking both hand over to unlockItems, which advances i_tool. A separate gel and ultrasound
 * sequence runs through tubeBtn, jell_HandWork and ultraSoundWorkCompletion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DG.Tweening;

public class level_2 : MonoBehaviour
{

	/// <summary>
	/// Start and end points for the int overload of move_hand, indexed by the value passed to it.
	/// </summary>
	public Vector3[] ind_poss_initial;
	public Vector3[] ind_poss_to;

	/// <summary>
	/// objects, tools, waitTime and toolsSounds are all indexed by i_tool, so each tool step needs
	/// an entry at the same position in every array it reaches.
	/// </summary>
	public GameObject[] objects;
	public GameObject[] tools;
	/// <summary>
	/// Current step, set to 1 in Start. unlockItems raises it by one after each finished tool.
	/// </summary>
	public int i_tool;

	public float[] waitTime;
	public AudioSource[] toolsSounds;

	public string[] ResLink;

	public Sprite lipsOpen;
	public Sprite lipsClose;

	/// <summary>
	/// These are static, so they outlive a scene reload. Start resets them so the level always
	/// begins with b_d_1 set and the other two cleared.
	/// </summary>
	public static float i_counter;
	public static bool b_d_1;
	public static bool b_d_2;
	public static bool b_d_3;

	// Use this for initialization
	IEnumerator Start()
	{
		i_counter = 0;
		b_d_1 = true;
		b_d_2 = b_d_3 = false;

		i_tool = 1;

		// The tray tween lasts 1 s, so the 1.2 s wait below lets it land before the tool becomes
		// draggable.
		iTween.MoveTo(GameObject.Find("tray1"), iTween.Hash("x", 0f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		MainPage.moveSounds();
		yield return new WaitForSeconds(1.2f);
		tools[1].AddComponent<Drag>();
		yield return new WaitForSeconds(0.1f);
		// The collider comes on 0.1 s after Drag is attached, so the tool takes input only once
		// Drag is in place.
		tools[1].GetComponent<BoxCollider>().enabled = true;

		// Two-argument hint: hand2 loops from the tool's oldPs towards its newPs.
		move_hand(tools[1].GetComponent<dragValuesContainer>().oldPs, tools[1].GetComponent<dragValuesContainer>().newPs);

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Runs the active tool's action. Tool 2 only arms a button and stops. Tool 3 slides its object
	/// in and then waits. Any other tool plays its sound and waits. Every branch except tool 2 ends
	/// by starting unlockItems.
	/// </summary>
	IEnumerator tool1working()
	{
		objects[i_tool].SetActive(true);
		tools[i_tool].GetComponent<SpriteRenderer>().enabled = false;
		tools[i_tool].transform.GetChild(0).gameObject.SetActive(true);
		// Tool 2 waits for a click. Its nested button is enabled and hand1 points at it, and
		// bgChecking later disables that same button and finishes the step.
		if (i_tool == 2)
		{
			GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand1").transform.position = new Vector3(1.49f, -0.63f);
			GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
			tools[2].transform.GetChild(0).GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = true;
		}
		else if (i_tool == 3)
		{
			iTween.MoveTo(objects[i_tool], iTween.Hash("x", -3.43f, "islocal", true, "time", 1f, "Easetype", iTween.EaseType.linear));
			MainPage.moveSounds();
			yield return new WaitForSeconds(1f);
			toolsSounds[i_tool].Play();
			objects[i_tool].transform.GetChild(0).gameObject.SetActive(true);
			yield return new WaitForSeconds(waitTime[i_tool]);
			StartCoroutine("unlockItems");
		}
		else
		{
			Debug.Log("working");
			toolsSounds[i_tool].Play();
			yield return new WaitForSeconds(waitTime[i_tool]);
			StartCoroutine("unlockItems");
		}
	}

	/// <summary>
	/// Finishes tool 2. It hides hand1, shows both texts and locks the button while its animator
	/// plays for waitTime[i_tool] seconds, then hands over to unlockItems.
	/// </summary>
	IEnumerator bgChecking()
	{
		toolsSounds[2].Play();

		GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;

		GameObject.Find("bgText").GetComponent<textEnable>().enabled = true;
		GameObject.Find("bgText1").GetComponent<textEnable>().enabled = true;

		tools[2].transform.GetChild(0).GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = false;
		tools[2].transform.GetChild(0).GetChild(0).gameObject.GetComponent<Animator>().enabled = true;

		yield return new WaitForSeconds(waitTime[i_tool]);
		tools[2].transform.GetChild(0).GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
		yield return new WaitForSeconds(0.2f);
		StartCoroutine("unlockItems");
	}

	/// <summary>
	/// Ends the current tool step and sets up the next one. The lips sprite stays closed during the
	/// 1.3 s return and opens again before the tray leaves.
	/// </summary>
	IEnumerator unlockItems()
	{
		tools[i_tool].GetComponent<SpriteRenderer>().enabled = true;
		tools[i_tool].transform.GetChild(0).gameObject.SetActive(false);

		GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
		MainPage.CompleteParticles();

		MainPage.ClickSounds();
		MainPage.apriciationSounds();
		toolsSounds[i_tool].Stop();



		// Every tool returns to the same shared GameManager.Instance.is_old_position, whichever
		// index it has.
		iTween.MoveTo(tools[i_tool], iTween.Hash("position", GameManager.Instance.is_old_position, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));

		GameObject.Find("normal").GetComponent<SpriteRenderer>().sprite = lipsClose;

		if (i_tool == 1 || i_tool == 2)
		{
			objects[i_tool].SetActive(false);
		}
		else if (i_tool == 3)
		{
			objects[i_tool].transform.GetChild(0).gameObject.SetActive(false);
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(objects[i_tool], iTween.Hash("x", -10f, "islocal", true, "time", 1f, "Easetype", iTween.EaseType.linear));
		}

		yield return new WaitForSeconds(1.3f);

		GameObject.Find("normal").GetComponent<SpriteRenderer>().sprite = lipsOpen;

		iTween.MoveTo(GameObject.Find("tray" + i_tool), iTween.Hash("x", 10f, "Time", 1f, "Easetype", iTween.EaseType.easeInOutBack));


		yield return new WaitForSeconds(1);


		// Example: finishing tool 1 gives i_tool 2 and brings tray2 to x 0. Finishing tool 4 gives
		// 5 and looks up tray5 and tools[5]. The else branch runs only when i_tool is already 5 or
		// more.
		if (i_tool <= 4)
		{
			i_tool++;
			Debug.Log("after : " + i_tool);

			iTween.MoveTo(GameObject.Find("tray" + i_tool), iTween.Hash("x", 0f, "Time", 1f, "Easetype", iTween.EaseType.easeInOutBack));
			MainPage.moveSounds();
			yield return new WaitForSeconds(1.2f);
			tools[i_tool].AddComponent<Drag>();
			yield return new WaitForSeconds(0.1f);
			tools[i_tool].GetComponent<BoxCollider>().enabled = true;


			move_hand(tools[i_tool].GetComponent<dragValuesContainer>().oldPs, tools[i_tool].GetComponent<dragValuesContainer>().newPs);
		}
		else
		{
			MainPage.SceneCompleteParticles();
			Debug.Log("next");
		}


	}


	/// <summary>
	/// Int overload: shows the hand sprite at ind_poss_initial[value] and tweens it to
	/// ind_poss_to[value]. With loop type loop, the hand jumps back to the start after each 1 s
	/// pass.
	/// </summary>
	void move_hand(int value)
	{
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand").transform.position = ind_poss_initial[value];
		iTween.MoveTo(GameObject.Find("hand"), iTween.Hash("position", ind_poss_to[value], "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

	}

	/// <summary>
	/// The back button is disabled before the 1 s wait, so it cannot start this again while scene
	/// build index 3 is loading.
	/// </summary>
	IEnumerator goBack()
	{
		GameObject.Find("back").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(1);
		SceneManager.LoadScene(3);
	}

	/// <summary>
	/// Gel step: after a click it scales the gel to (1,1,1) over 1 s and brings tube_ultra in. It
	/// then makes jel hand1 draggable with the same wait-then-collider order used for the trays.
	/// </summary>
	IEnumerator tubeBtn()
	{
		MainPage.ClickSounds();
		MainPage.CompleteParticles();
		GameObject.Find("gel-spread").GetComponent<AudioSource>().Play();
		GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("tube").GetComponent<tk2dButton>().enabled = false;
		yield return new WaitForSeconds(.5f);
		iTween.ScaleTo(GameObject.Find("tube gell"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.1f);
		iTween.MoveTo(GameObject.Find("tube_ultra"), iTween.Hash("x", -.18f, "y", -.26f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("tube_ultra").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("tube_ultra").transform.GetChild(0).gameObject.SetActive(false);

		iTween.MoveTo(GameObject.Find("jel hand1"), iTween.Hash("x", .98f, "y", -1.95f, "time", 1f, "Easetype", iTween.EaseType.easeInOutBack));
		MainPage.moveSounds();
		yield return new WaitForSeconds(1.2f);
		GameObject.Find("jel hand1").AddComponent<Drag>();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("scrubhand").GetComponent<AudioSource>().Play();
		GameObject.Find("jel hand1").GetComponent<BoxCollider>().enabled = true;


		move_hand(GameObject.Find("jel hand1").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("jel hand1").GetComponent<dragValuesContainer>().newPs);

		Debug.Log("move tube at old position +  call hand");
	}

	/// <summary>
	/// Runs once the gel hand is done. It sends the hand and tray4 off to x 10, brings the
	/// ultrasound mouse and machine in, and makes the mouse draggable.
	/// </summary>
	IEnumerator jell_HandWork()
	{
		MainPage.CompleteParticles();
		MainPage.ClickSounds();
		GameObject.Find("Particle4").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo(GameObject.Find("jel hand1"), iTween.Hash("x", 10f, "y", 1.03f, "time", 1f, "Easetype", iTween.EaseType.easeInOutBack));

		yield return new WaitForSeconds(1.2f);
		Debug.Log("ultraSound");
		iTween.MoveTo(GameObject.Find("tray4"), iTween.Hash("x", 10f, "time", 1f, "Easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo(GameObject.Find("ultrasoundMouse"), iTween.Hash("x", .29f, "y", -.47f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		iTween.MoveTo(GameObject.Find("ultrasound machine"), iTween.Hash("x", -4.23f, "y", -0.47f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
		MainPage.moveSounds();
		yield return new WaitForSeconds(1.2f);
		GameObject.Find("ultrasoundMouse").AddComponent<Drag>();
		// kidLayer is reparented under the mouse at a fixed local offset, so it moves with the
		// mouse while it is dragged.
		GameObject.Find("kidLayer").transform.parent = GameObject.Find("ultrasoundMouse").transform;
		GameObject.Find("kidLayer").transform.localPosition = new Vector3(-2.73f, -1.09f, 0);
		yield return new WaitForSeconds(0.1f);

		// Stops hand2's looping tween from move_hand before placing it at a fixed spot. From here
		// the moving hint is hand3, which ping-pongs between x .6 and -.6.
		iTween.Stop(GameObject.Find("hand2"));
		GameObject.Find("hand2").transform.position = new Vector2(.6f, -.73f);
		GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand3").transform.position = new Vector2(.6f, -.73f);
		iTween.MoveTo(GameObject.Find("hand3"), iTween.Hash("x", -.6f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));



		GameObject.Find("movemachinehere").GetComponent<AudioSource>().Play();

		GameObject.Find("ultrasoundMouse").GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Final step: particles first, then after 2 s the scene-complete effects, the good_job sound
	/// and the next button sliding to x 3.1.
	/// </summary>
	IEnumerator ultraSoundWorkCompletion()
	{
		MainPage.CompleteParticles();
		yield return new WaitForSeconds(2f);
		MainPage.SceneCompleteParticles();
		Debug.Log("next");
		GameObject.Find("good_job").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));

	}


	/// <summary>
	/// hand2 loops from oldPos to newPos. hand3 is only placed at newPos and is not tweened here.
	/// </summary>
	void move_hand(Vector3 oldPos, Vector3 newPos)
	{
		GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("hand2").transform.position = oldPos;
		GameObject.Find("hand3").transform.position = newPos;
		iTween.MoveTo(GameObject.Find("hand2"), iTween.Hash("position", newPos, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}


}
