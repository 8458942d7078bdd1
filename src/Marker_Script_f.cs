/*
 * Runs a drag-to-finish tool in the surgery scene. OnMouseDrag moves the object along one axis, in
 * one direction only, with limits chosen by the GameObject's name. Past a finish line it snaps the
 * tool and Marker_icon to rest positions, starts a named coroutine on SurgeryScene and destroys
 * this component. OnMouseDown stops and hides the looping hand4 hint and starts the tool's sound,
 * and OnMouseUp stops the sound and replays the hint toward the target. State is shared through
 * objects found by name (SurgeryScene, hand4, Particle4, body), so those names must exist in the
 * scene.
 */
using UnityEngine;


public class Marker_Script_f : MonoBehaviour {

public float moveAway;
public GameObject Marker_icon;
public GameObject Marker;

/// <summary>
/// This component's OnEnable switches both of these on; a finished drag switches Next_Packet off,
/// and only markerTool3 also switches Current_Packet off.
/// </summary>
public GameObject Current_Packet;
public GameObject Next_Packet;
	
	
	/// <summary>
	/// Depth from the camera used by ScreenToWorldPoint, so with a perspective camera the pointer
	/// maps onto the plane 10 units in front of it.
	/// </summary>
	private float distance = 10;
	/// <summary>
	/// Never assigned here, so it stays (0,0) and the tool follows the pointer with no grab offset.
	/// </summary>
	private Vector2 offset;

	/// <summary>
	/// Local rest positions for this object (pos) and for Marker_icon (pos1), applied when a drag
	/// finishes.
	/// </summary>
	public Vector3 pos;
	public Vector3 pos1;
	public bool b_left;
	private float x;
	private float y;
	private float z;
	public string funtio;
	public float val;

	void OnEnable ( ) {
		Current_Packet.SetActive(true);
		Next_Packet.SetActive (true);
}

	private Vector3 initialPos = new Vector3(0, 0, 0);
	public GameObject indication;
	public GameObject markerLine;

	// Use this for initialization
	void Start () {

		initialPos = gameObject.transform.position;
	}

	/// <summary>
	/// Unity calls this each frame while the pointer drags this collider. The name checks are
	/// separate ifs, but since an object has one name at most one block acts.
	/// </summary>
	void OnMouseDrag() {
				Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distance);
				Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);

		if(this.gameObject.transform.name == "markerTool2"){
			
			// The upper bound is the current x, so the tool only moves left and stops at -2.82
			// world x: from x=-1, a pointer at 0 leaves it at -1 and a pointer at -5 puts it at
			// -2.82. Assigning a Vector2 sets z to 0.
			transform.position = new Vector2 (Mathf.Clamp (objPosition.x + offset.x, -2.82f, transform.position.x),transform.position.y);
			// The finish test reads localPosition, while the clamp works on world position, so the
			// parent's transform affects when this fires.
			if(transform.localPosition.x <= -2.82f)
			{
				MainPage.ClickSounds();
				this.gameObject.GetComponent<AudioSource>().Stop();
				GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
				Debug.Log("done");		
				// Destroy takes effect at the end of the frame, so the rest of this block still
				// runs; afterwards no mouse events reach this script, so the finish runs once.
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				Marker_icon.transform.localPosition = pos1;
				this.gameObject.transform.localPosition = pos;
				this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
				Marker_icon.GetComponent<SpriteRenderer>().sortingOrder = 30;
				// Started by string on SurgeryScene, so the coroutine runs on that object and the
				// name must match one of its coroutine methods.
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("cutterEnd");
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				Next_Packet.SetActive(false);

			}
		}
		
		if(this.gameObject.transform.name == "markerTool1"){
			
			// Same one-way leftward drag as markerTool2, with the limit and finish line both at
			// -3.4.
			transform.position = new Vector2 (Mathf.Clamp (objPosition.x + offset.x, -3.4f, transform.position.x),transform.position.y);
			if(transform.localPosition.x <= -3.4f)
			{
				Debug.Log("done");
				MainPage.ClickSounds();
				this.gameObject.GetComponent<AudioSource>().Stop();
				GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				Marker_icon.transform.localPosition = pos1;
				this.gameObject.transform.localPosition = pos;
				this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
				Marker_icon.GetComponent<SpriteRenderer>().sortingOrder = 30;
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("cutter1End");
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				Next_Packet.SetActive(false);
				
			}
		}
				if(this.gameObject.transform.name == "markerTool"){
			
					// Here the lower bound is the current x, so markerTool only moves right, up to
					// 2.84 world x; the finish test asks for local x of at least 3.74.
					transform.position = new Vector2 (Mathf.Clamp (objPosition.x + offset.x, transform.position.x, 2.84f),transform.position.y);
					if(transform.localPosition.x >= 3.74f)
					{
					Debug.Log("done");
					MainPage.ClickSounds();
					this.gameObject.GetComponent<AudioSource>().Stop();
					GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
					Destroy(this.gameObject.GetComponent<Marker_Script_f>());
					Marker_icon.transform.localPosition = pos1;
						this.gameObject.transform.localPosition = pos;
						// This tool rests at sorting order 28 rather than the 30 the other cutting
						// tools use.
						this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 28;
						Marker_icon.GetComponent<SpriteRenderer>().sortingOrder = 28;
						GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("markerEnd");
					GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
						Next_Packet.SetActive(false);
						GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
					}
			}
		
		if(this.gameObject.transform.name == "sideLayer1"){
			
			// sideLayer1 only moves up, capped at 8.45 world y, and finishes at local y of 1.69 or
			// more.
			transform.position = new Vector2 (transform.position.x,Mathf.Clamp (objPosition.y + offset.y, transform.position.y,8.45f));
			if(transform.localPosition.y >= 1.69f)
			{
				Debug.Log("done");
				this.gameObject.GetComponent<AudioSource>().Stop();
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				Marker_icon.transform.localPosition = pos1;
				this.gameObject.transform.localPosition = pos;
				// The first child is moved under body, so later moves of this tool leave it
				// behind; the tool needs at least one child or GetChild throws.
				transform.GetChild(0).parent = GameObject.Find("body").transform;
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("sideTool1");
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				Next_Packet.SetActive(false);
				
			}
		}
		
		if(this.gameObject.transform.name == "sideLayer2"){
			
			// sideLayer2 only moves down, floored at -3.27 world y, and finishes at local y of
			// -2.2 or less.
			transform.position = new Vector2 (transform.position.x,Mathf.Clamp (objPosition.y + offset.y, -3.27f,transform.position.y));
			if(transform.localPosition.y <=-2.2f)
			{
				Debug.Log("done");
				this.gameObject.GetComponent<AudioSource>().Stop();
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				Marker_icon.transform.localPosition = pos1;
				this.gameObject.transform.localPosition = pos;
				transform.GetChild(0).parent = GameObject.Find("body").transform;
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("sideTool2");
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				Next_Packet.SetActive(false);
				
			}
		}


		// Same drag as markerTool1, but it keeps its sorting order and also hides Current_Packet
		// on finishing.
		if(this.gameObject.transform.name == "markerTool3"){
			
			transform.position = new Vector2 (Mathf.Clamp (objPosition.x + offset.x, -3.4f, transform.position.x),transform.position.y);
			if(transform.localPosition.x <= -3.4f)
			{
				MainPage.ClickSounds();
				this.gameObject.GetComponent<AudioSource>().Stop();
				GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
				Debug.Log("done");
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				Marker_icon.transform.localPosition = pos1;
				this.gameObject.transform.localPosition = pos;
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("cutter3End");
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				Next_Packet.SetActive(false);
				Current_Packet.SetActive (false);
			}
		}
		
		// Moves like sideLayer2; here the lips reset comes before the sideTool3 coroutine starts.
		if(this.gameObject.transform.name == "sideLayer3"){
			
			transform.position = new Vector2 (transform.position.x,Mathf.Clamp (objPosition.y + offset.y, -3.27f,transform.position.y));
			if(transform.localPosition.y <=-2.2f)
			{
				Debug.Log("done");
				this.gameObject.GetComponent<AudioSource>().Stop();
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				Marker_icon.transform.localPosition = pos1;
				this.gameObject.transform.localPosition = pos;
				transform.GetChild(0).parent = GameObject.Find("body").transform;
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("sideTool3");
				Next_Packet.SetActive(false);
				
			}
		}
		
		
		if(this.gameObject.transform.name == "stiches"){
			
			// The limit is -3.4 but the finish comes earlier, at local x of -1.4 or less;
			// Marker_icon is not moved for this tool.
			transform.position = new Vector2 (Mathf.Clamp (objPosition.x + offset.x, -3.4f, transform.position.x),transform.position.y);
			if(transform.localPosition.x <= -1.4f)
			{
				Debug.Log("done");
				this.gameObject.GetComponent<AudioSource>().Stop();
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				this.gameObject.transform.localPosition = pos;
				this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("stichesWorkEnd");
				Next_Packet.SetActive(false);
				
			}
		}
		
		if(this.gameObject.transform.name == "bndge"){
			
			// bndge finishes only on reaching the -3.4 limit itself, then hands off to bandageEnd.
			transform.position = new Vector2 (Mathf.Clamp (objPosition.x + offset.x, -3.4f, transform.position.x),transform.position.y);
			if(transform.localPosition.x <= -3.4f)
			{
				Debug.Log("done");
				this.gameObject.GetComponent<AudioSource>().Stop();
				Destroy(this.gameObject.GetComponent<Marker_Script_f>());
				Marker_icon.transform.localPosition = pos1;
				this.gameObject.transform.localPosition = pos;
				this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 30;
				Marker_icon.GetComponent<SpriteRenderer>().sortingOrder = 30;
				GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().changeLips2normal();
				GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("bandageEnd");
				Next_Packet.SetActive(false);
				
			}
		}		
			}
	
	/// <summary>
	/// Pressing hides the hint and stops its tween so it does not move under the player's hand.
	/// </summary>
	void OnMouseDown() {
		
		iTween.Stop (GameObject.Find("hand4"));
		GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;

		// The isPlaying check keeps a second press from restarting the clip.
		if(!this.gameObject.GetComponent<AudioSource>().isPlaying){
			this.gameObject.GetComponent<AudioSource>().Play();
		}

		// Every tool but markerTool switches the face to its angry lips while held.
		if (this.gameObject.transform.name != "markerTool") {
			GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene> ().changeLips2Angry ();
		}
		
	}
	

	/// <summary>
	/// On release the hint is replayed from a start point for each tool; after a finished drag this
	/// component is already destroyed, so hand4 stays hidden.
	/// </summary>
	void OnMouseUp() {
		GameObject.Find ("SurgeryScene").GetComponent<SurgeryScene> ().changeLips2normal ();
		this.gameObject.GetComponent<AudioSource>().Stop();


		if(this.gameObject.transform.name == "markerTool"){
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand4").transform.position = new Vector2 (this.gameObject.transform.position.x,-0.02f);
			// LoopType.loop jumps back to the start each cycle, so hand4 repeatedly slides from
			// the tool to x 2.7 over 1 s, showing the rightward drag.
			iTween.MoveTo(GameObject.Find("hand4"),iTween.Hash("x",2.7f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
			}


		// The three leftward cutters share one hint, from y -0.35 toward x -1.75.
		if(this.gameObject.transform.name == "markerTool2" ||this.gameObject.transform.name == "markerTool1" ||this.gameObject.transform.name == "markerTool3" ){
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand4").transform.position = new Vector2 (this.gameObject.transform.position.x,-0.35f);
			iTween.MoveTo(GameObject.Find("hand4"),iTween.Hash("x",-1.75f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
			}
		
		// The side layers start the hint at fixed points and move it along y, matching their
		// vertical drags.
		if(this.gameObject.transform.name == "sideLayer1"){
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand4").transform.position = new Vector2 (0.27f,0.26f);
			iTween.MoveTo(GameObject.Find("hand4"),iTween.Hash("y",1.3f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		if(this.gameObject.transform.name == "sideLayer2"){
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand4").transform.position = new Vector2 (0.49f,0.14f);
			iTween.MoveTo(GameObject.Find("hand4"),iTween.Hash("y",-0.92f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		if(this.gameObject.transform.name == "sideLayer3"){
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand4").transform.position = new Vector2 (0.36f,0.4f);
			iTween.MoveTo(GameObject.Find("hand4"),iTween.Hash("y",-0.89f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		// stiches and bndge use the same leftward hint, ending at x -1.77.
		if(this.gameObject.transform.name == "stiches"){
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand4").transform.position = new Vector2 (this.gameObject.transform.position.x,-0.35f);
			iTween.MoveTo(GameObject.Find("hand4"),iTween.Hash("x",-1.77f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}
		
		if(this.gameObject.transform.name == "bndge"){
			GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
			GameObject.Find("hand4").transform.position = new Vector2 (this.gameObject.transform.position.x,-0.35f);
			iTween.MoveTo(GameObject.Find("hand4"),iTween.Hash("x",-1.77f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		}


		 
	}

	/// <summary>
	/// Any 2D collision, whatever the other collider, hides Marker_icon's sprite and shows
	/// Marker's; Unity needs a Rigidbody2D on one side to call this.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col) {
		Marker_icon.GetComponent<SpriteRenderer>().enabled = false;
		Marker.GetComponent<SpriteRenderer>().enabled = true;
	}
}
