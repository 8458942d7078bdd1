/*
 * Lets the player drag a sprite with the mouse. When the object's position lands inside a
 * rectangle read from its dragValuesContainer, it snaps into place and a scene script takes over,
 * usually by starting a coroutine by name. OnMouseDown records the grab offset and stores the
 * start position on the GameManager singleton, swaps some tools to a held look and starts sounds.
 * OnMouseDrag moves the object each frame and runs a chain of independent per-name and per-tag
 * tests, some of which fade sprites step by step and finish only when the fade completes.
 * OnMouseUp returns the object to the stored start position and undoes the held look, but a
 * successful drop destroys this component first, so the snapped object stays put. Hint sprites
 * hand1 to hand4 and several sound objects are found by name and toggled throughout, so they must
 * exist and be active in the scene.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{

    /// <summary>
    /// Only its z is read, as the depth handed to ScreenToWorldPoint in both OnMouseDown and
    /// OnMouseDrag; nothing in this class writes it, so that depth stays at the Vector3 default of
    /// 0.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Gap between the object's position and the cursor's world point at press time. OnMouseDrag
    /// adds it back every frame so the object keeps the point where it was grabbed instead of
    /// jumping its pivot onto the cursor.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Drop rectangle bounds, copied each drag frame from dragValuesContainer Gx, Lx, Gy and Ly. A
    /// hit needs gx &lt; x &lt; lx and gy &lt; y &lt; ly, all strict, tested in that order as
    /// nested ifs.
    /// </summary>
    float gx, lx, gy, ly;
    /// <summary>
    /// Snap target from dragValuesContainer.pos. Most branches write it to localPosition, so it is
    /// relative to the parent; the chem and spoon branches write it to the world position.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// Sorting order from dragValuesContainer.i_val. Only the spoon's rect2cont outcome applies it.
    /// </summary>
    int layr;
    /// <summary>
    /// Raised with no arguments on each press, after the offset and start position are stored and
    /// before any of the name cases run.
    /// </summary>
    public event System.Action ActionDownEvent;
    /// <summary>
    /// Raised every drag frame after the object has moved and the bounds have been read, but before
    /// any drop test, so subscribers see the new position.
    /// </summary>
    public event System.Action ActionMoveEvent;
    /// <summary>
    /// Raised on release before the object is moved back to the stored start position.
    /// </summary>
    public event System.Action ActionUpEvent;

    //Calls when drag object
    void OnMouseDown()
    {
        // Example: with the object at (1, 0) and the cursor mapping to world (0.8, 0), offset is
        // (0.2, 0). OnMouseDrag then keeps the object 0.2 units to the right of the cursor for the
        // whole drag.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            
        Cursor.visible = true;
        // Start position shared through the GameManager singleton. OnMouseUp moves the object back
        // here, so it holds only the most recent press and assumes one drag at a time.
        GameManager.Instance.is_old_position = this.gameObject.transform.position;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        // The click sound plays on every press, before any of the per-name cases.
        MainPage.ClickSounds();

        // Each tool name in this run of cases hides its own sprite and activates its first child,
        // giving it a held appearance. OnMouseUp reverses this for exactly the same set of names.
        // These objects need at least one child, since GetChild(0) fails otherwise.
        if (transform.name == "steamer")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        // The tissue works the other way round. Its sprite is shown only while held and hidden on
        // release, and the sound on the object named tisue starts here and is stopped by
        // OnMouseUp.
        if (transform.name == "tissue")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            // GameObject.Find returns null for a missing or inactive object, so tisue must exist
            // and be active or this line throws. The isPlaying guard keeps a repeated press from
            // restarting the clip.
            if (!GameObject.Find("tisue").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("tisue").GetComponent<AudioSource>().Play();
            }
        }

        if (transform.name == "bpTool")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "ecg")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        // For tube_ultra and tubeJEL, the child activated here is the same child whose tk2dButton
        // and BoxCollider the drop branch enables. After a drop the component is gone, so no
        // release handler deactivates the child again.
        if (transform.name == "tube_ultra")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "tubeJEL")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        // For marker and the cutter names, the child activated here is where the drop branch later
        // enables a collider and Marker_Script_f, so the child must carry both.
        if (transform.name == "marker")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cutter")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cutter1")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cutter3")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "openTool")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cutterside")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cutterside1")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cutterside3")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "spry")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "bandage")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cordClampTool")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "cordClampTool1")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        if (transform.name == "sissor")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }

        // Hides the object named cap while magic1 is held. OnMouseUp shows it again, and magic1kID
        // uses the same pair below.
        if (transform.name == "magic1")
        {
            GameObject.Find("cap").GetComponent<SpriteRenderer>().enabled = false;
        }

        // jel hand, jel hand1 and jelHAND each start the tisue sound with the same
        // not-already-playing guard. OnMouseUp stops it for all three, and their drag branches
        // stop it when their fade completes.
        if (transform.name == "jel hand")
        {
            if (!GameObject.Find("tisue").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("tisue").GetComponent<AudioSource>().Play();
            }
        }

        if (transform.name == "jel hand1")
        {
            if (!GameObject.Find("tisue").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("tisue").GetComponent<AudioSource>().Play();
            }
        }

        if (transform.name == "magic1kID")
        {
            GameObject.Find("cap").GetComponent<SpriteRenderer>().enabled = false;
        }

        // Starts the ultrasound_scan sound. It is stopped on release and when a scan completes in
        // OnMouseDrag.
        if (transform.name == "ultrasoundMouse")
        {
            if (!GameObject.Find("ultrasound_scan").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("ultrasound_scan").GetComponent<AudioSource>().Play();
            }
        }

        if (transform.name == "jelHAND")
        {
            if (!GameObject.Find("tisue").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("tisue").GetComponent<AudioSource>().Play();
            }
        }

        // Every press, whatever the name, switches hint hand2 off and hand3 on. OnMouseUp switches
        // them back, and most successful drops hide both.
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = true;
    }

    //Calls when drag started and object move to target point
    void OnMouseDrag()
    {

        // Uses the same depth as OnMouseDown, so the offset computed there still lines up with the
        // cursor.
        Vector3 mp = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 cursorPosInWorldPoint = Camera.main.ScreenToWorldPoint(mp) + offset;
        // The object follows the cursor before any test, so every check below sees this frame's
        // position.
        transform.position = cursorPosInWorldPoint;

        // The component is fetched afresh each frame, so the object must carry a
        // dragValuesContainer. A value changed on it mid-drag takes effect on the next frame.
        gx = gameObject.GetComponent<dragValuesContainer>().Gx;
        lx = gameObject.GetComponent<dragValuesContainer>().Lx;
        gy = gameObject.GetComponent<dragValuesContainer>().Gy;
        ly = gameObject.GetComponent<dragValuesContainer>().Ly;
        pos = gameObject.GetComponent<dragValuesContainer>().pos;
        layr = gameObject.GetComponent<dragValuesContainer>().i_val;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
        #region Tools

        // CheckTools is a tag test, not a name test, and every branch in this method is a separate
        // if. An object can therefore match this and a name branch in the same frame. Destroy is
        // deferred to the end of the frame, so later branches in this call still run even after a
        // branch has removed the component.
        if (transform.tag == "CheckTools")
        {
            // Example: with Gx = -1, Lx = 1, Gy = -2 and Ly = 0, a position of (0.5, -1) passes
            // all four tests. A position of (1, -1) fails the second test because the bounds are
            // exclusive.
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {

                            // Stops any tween still running on the tool so it cannot keep moving
                            // or rotating the object after the snap. The rotation is then eased
                            // back to zero over 0.1 seconds.
                            iTween.Stop(this.gameObject);
                            iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 0.1f));
                            this.gameObject.transform.localPosition = pos;
                            // Removing this component ends dragging for good. Once it is gone,
                            // none of this class's mouse handlers run for the object, so OnMouseUp
                            // will not pull it back to the start position.
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            // Starting the coroutine by name requires level_2 to declare
                            // tool1working, and an active object named level_2 carrying that
                            // component.
                            GameObject.Find("level_2").GetComponent<level_2>().StartCoroutine("tool1working");
                        }
                    }
                }
            }
        }

        // On drop, the player is pointed at the tube: hand1 moves to a fixed world point and
        // shows, a prompt sound plays, and child 0, still active from the press, becomes clickable
        // through its tk2dButton and collider.
        if (transform.name == "tube_ultra")
        {

            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            // The component is destroyed before the snap here. The snap still
                            // takes effect because Destroy only acts at the end of the frame.
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            Debug.Log("hand show");
                            GameObject.Find("hand1").transform.position = new Vector2(0.11f, -0.28f);
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;

                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = true;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                        }
                    }
                }
            }
        }

        // Same flow as tube_ultra, except hand1 is not moved or shown and hand2 and hand3 are left
        // as they are.
        if (transform.name == "tubeJEL")
        {

            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            Debug.Log("hand show");
                            GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = true;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                        }
                    }
                }
            }
        }

        // Spreads gel in three stages tracked by the static flags b_d_1, b_d_2 and b_d_3 on
        // level_2. Stage one moves alpha from tube gell to g1, stage two from g1 to g2, and stage
        // three from g2 to g3. Only one stage advances per qualifying frame because of the else-if
        // chain.
        if (transform.name == "jel hand1")
        {

            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {

                            // hasChanged is cleared right away, so a fade step happens only on a
                            // frame where the transform has been marked changed again since the
                            // last step.
                            if (this.gameObject.transform.hasChanged == true)
                            {
                                this.gameObject.transform.hasChanged = false;
                                GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                                if (level_2.b_d_1)
                                {
                                    // Each step moves 0.008 of alpha, so a swap from 1 to 0 takes
                                    // about 125 steps. A stage ends only when the outgoing sprite
                                    // is at or below 0 and the incoming one at or above 1.
                                    // Building a new Color also forces the RGB channels to white.
                                    GameObject.Find("tube gell").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("tube gell").GetComponent<SpriteRenderer>().color.a - .008f);
                                    GameObject.Find("g1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("g1").GetComponent<SpriteRenderer>().color.a + .008f);
                                    if (GameObject.Find("tube gell").GetComponent<SpriteRenderer>().color.a <= 0)
                                    {
                                        if (GameObject.Find("g1").GetComponent<SpriteRenderer>().color.a >= 1)
                                        {
                                            // The flags are static on level_2, so stage progress
                                            // carries over between separate presses and is visible
                                            // to any other code reading them.
                                            level_2.b_d_1 = false;
                                            level_2.b_d_2 = true;

                                        }
                                    }
                                }
                                else if (level_2.b_d_2)
                                {
                                    GameObject.Find("g1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("g1").GetComponent<SpriteRenderer>().color.a - .008f);
                                    GameObject.Find("g2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("g2").GetComponent<SpriteRenderer>().color.a + .008f);
                                    if (GameObject.Find("g1").GetComponent<SpriteRenderer>().color.a <= 0)
                                    {
                                        if (GameObject.Find("g2").GetComponent<SpriteRenderer>().color.a >= 1)
                                        {
                                            level_2.b_d_2 = false;
                                            level_2.b_d_3 = true;

                                        }
                                    }
                                }
                                else if (level_2.b_d_3)
                                {
                                    GameObject.Find("g2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("g2").GetComponent<SpriteRenderer>().color.a - .008f);
                                    GameObject.Find("g3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("g3").GetComponent<SpriteRenderer>().color.a + .008f);
                                    // The last stage finishes once g3 alone reaches 1, without
                                    // checking whether g2 has faded out.
                                    if (GameObject.Find("g3").GetComponent<SpriteRenderer>().color.a >= 1)
                                    {
                                        // On completion the drag ends, the rub sound stops and
                                        // level_2's jell_HandWork coroutine takes over, with all
                                        // three hint hands hidden.
                                        Destroy(this.gameObject.GetComponent<Drag>());
                                        Debug.Log("deone");
                                        GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
                                        GameObject.Find("level_2").GetComponent<level_2>().StartCoroutine("jell_HandWork");
                                        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                                        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                        GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // Fades only the sprite named gel, by 0.008 per qualifying frame, which is about 125 steps
        // from full alpha. At zero it hands off to level_4's jell_HandWork, whereas jel hand1
        // hands off to level_2.
        if (transform.name == "jelHAND")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {

                            if (this.gameObject.transform.hasChanged == true)
                            {
                                this.gameObject.transform.hasChanged = false;
                                GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("gel").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("gel").GetComponent<SpriteRenderer>().color.a - .008f);
                                if (GameObject.Find("gel").GetComponent<SpriteRenderer>().color.a <= 0)
                                {
                                    Destroy(this.gameObject.GetComponent<Drag>());
                                    GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
                                    Debug.Log("deone");
                                    // The click sound plays at completion, on top of the one
                                    // already played at press time.
                                    MainPage.ClickSounds();
                                    GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                                    GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                    GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                                    GameObject.Find("level_4").GetComponent<level_4>().StartCoroutine("jell_HandWork");
                                }
                            }
                        }
                    }
                }
            }
        }

        if (transform.name == "ultrasoundMouse")
        {
            // The probe is held inside a fixed area: x between about -0.07 and 0.54, and y between
            // -0.55 and -0.05. Any y above -0.05 is reset to -0.06. These clamps run every drag
            // frame, before the target test, so the target test sees the clamped position.
            if (GameObject.Find("ultrasoundMouse").transform.position.x < -0.07f)
            {
                // A position left of -0.07 is placed at -0.06, just inside the limit. Each clamp
                // also sets z to 0. GameObject.Find returns the first active object with this
                // name, which is this one as long as the name is unique.
                GameObject.Find("ultrasoundMouse").transform.position = new Vector3(-0.06f, GameObject.Find("ultrasoundMouse").transform.position.y, 0f);
            }
            if (GameObject.Find("ultrasoundMouse").transform.position.x > 0.54f)
            {
                GameObject.Find("ultrasoundMouse").transform.position = new Vector3(0.54f, GameObject.Find("ultrasoundMouse").transform.position.y, 0f);
            }

            if (GameObject.Find("ultrasoundMouse").transform.position.y > -0.05f)
            {
                GameObject.Find("ultrasoundMouse").transform.position = new Vector3(GameObject.Find("ultrasoundMouse").transform.position.x, -0.06f, 0f);
            }

            if (GameObject.Find("ultrasoundMouse").transform.position.y < -0.55f)
            {
                GameObject.Find("ultrasoundMouse").transform.position = new Vector3(GameObject.Find("ultrasoundMouse").transform.position.x, -0.55f, 0f);
            }
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {

                            // Each qualifying frame raises kidLayer's alpha by 0.002 (500 steps
                            // from 0 to 1) and adds the frame time to the static
                            // level_2.i_counter. The scan completes once that counter passes 7,
                            // meaning more than 7 seconds of qualifying frames summed over all
                            // presses, since the counter is not reset here.
                            if (this.gameObject.transform.hasChanged == true)
                            {
                                this.gameObject.transform.hasChanged = false;
                                GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("kidLayer").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("kidLayer").GetComponent<SpriteRenderer>().color.a + .002f);
                                level_2.i_counter += Time.deltaTime;
                                // Logs the running scan time on every qualifying frame.
                                Debug.Log(level_2.i_counter);
                                if (level_2.i_counter > 7f)
                                {
                                    GameObject.Find("ultrasound_scan").GetComponent<AudioSource>().Stop();
                                    MainPage.ClickSounds();
                                    GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
                                    GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                                    GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                    GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                                    Destroy(this.gameObject.GetComponent<Drag>());
                                    // Child 0 is moved under the ultrasound machine before the
                                    // tweens start, so it stays behind with the machine. After a 1
                                    // second delay the machine slides to x -10 while this object
                                    // slides to x 10.
                                    this.gameObject.transform.GetChild(0).parent = GameObject.Find("ultrasound machine").transform;
                                    iTween.MoveTo(this.gameObject, iTween.Hash("x", 10f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInOutBack));
                                    iTween.MoveTo(GameObject.Find("ultrasound machine"), iTween.Hash("x", -10f, "time", 1f, "delay", 1f, "easetype", iTween.EaseType.easeInOutBack));
                                    // level_2's ultraSoundWorkCompletion coroutine runs from the
                                    // moment of completion, in parallel with the delayed slide-out
                                    // tweens.
                                    GameObject.Find("level_2").GetComponent<level_2>().StartCoroutine("ultraSoundWorkCompletion");
                                }

                            }

                        }
                    }
                }
            }
        }
        #endregion


        #region OtherObjet

        // A tag test like CheckTools. It snaps using the world position, unlike most branches, and
        // stops the hand2 tween before hiding it so the tween does not keep moving a hidden
        // sprite.
        if (transform.tag == "chem")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.position = pos;
                            iTween.Stop(GameObject.Find("hand2"));
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("ShelfBox").GetComponent<ShelfBoxScript>().StartCoroutine("chmerDropWorking");
                        }
                    }
                }
            }
        }

        // rect2cont picks the outcome. When true, the i_val sorting order is applied and
        // spoonWork1 starts; when false, spoonWork2 starts and the order is untouched. Both
        // outcomes disable the spoon's collider so it cannot be pressed again.
        if (transform.name == "spoon")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            if (this.gameObject.GetComponent<dragValuesContainer>().rect2cont == true)
                            {

                                Destroy(this.gameObject.GetComponent<Drag>());
                                this.gameObject.transform.position = pos;
                                GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                                this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = layr;
                                GameObject.Find("ShelfBox").GetComponent<ShelfBoxScript>().StartCoroutine("spoonWork1");

                            }
                            else
                            {
                                Destroy(this.gameObject.GetComponent<Drag>());
                                this.gameObject.transform.position = pos;
                                GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                                this.gameObject.GetComponent<BoxCollider>().enabled = false;
                                GameObject.Find("ShelfBox").GetComponent<ShelfBoxScript>().StartCoroutine("spoonWork2");
                            }
                        }
                    }
                }
            }
        }

        // On drop, level_1's changeMermaidsIntoHuman coroutine takes over. The cap hidden at press
        // time stays hidden, since no release handler runs once this component is gone.
        if (transform.name == "magic1")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("level_1").GetComponent<level_1>().StartCoroutine("changeMermaidsIntoHuman");
                        }
                    }
                }
            }
        }

        // Also disables the collider before starting level_1's steamerButtonEnable. The held look
        // from the press (own sprite hidden, child 0 active) stays in place after the drop.
        if (transform.name == "steamer")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;

                            GameObject.Find("level_1").GetComponent<level_1>().StartCoroutine("steamerButtonEnable");
                        }
                    }
                }
            }
        }

        // Wipes the sprite named water drop by 0.005 per qualifying frame, which is 200 steps from
        // full alpha. At zero it stops the rub sound and starts level_1's tissueWork.
        if (transform.name == "tissue")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            if (this.gameObject.transform.hasChanged == true)
                            {
                                this.gameObject.transform.hasChanged = false;

                                GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;

                                GameObject.Find("water drop").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("water drop").GetComponent<SpriteRenderer>().color.a - .005f);
                                if (GameObject.Find("water drop").GetComponent<SpriteRenderer>().color.a <= 0)
                                {
                                    GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
                                    Destroy(this.gameObject.GetComponent<Drag>());
                                    GameObject.Find("level_1").GetComponent<level_1>().StartCoroutine("tissueWork");
                                }

                            }
                        }
                    }
                }
            }

        }

        // Unlike tube_ultra, the tk2dButton enabled here is on this object itself, not a child.
        // hand1 moves to a fixed point to prompt the click, and both a click and a praise sound
        // play.
        if (transform.name == "tube")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            Debug.Log("hand show");
                            MainPage.ClickSounds();
                            MainPage.apriciationSounds();
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand1").transform.position = new Vector2(1.90f, 2.61f);
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
                            this.gameObject.GetComponent<tk2dButton>().enabled = true;
                        }
                    }
                }
            }

        }

        // Six sprites fade together by 0.005 per qualifying frame. The nested checks finish only
        // once all six are at or below 0, so the sprite with the highest starting alpha sets the
        // length: 200 steps if it starts at 1.
        if (transform.name == "jel hand")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            if (this.gameObject.transform.hasChanged == true)
                            {

                                this.gameObject.transform.hasChanged = false;
                                GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;

                                GameObject.Find("pimple 1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("pimple 1").GetComponent<SpriteRenderer>().color.a - .005f);
                                GameObject.Find("pimple 2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("pimple 2").GetComponent<SpriteRenderer>().color.a - .005f);
                                GameObject.Find("pimple 3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("pimple 3").GetComponent<SpriteRenderer>().color.a - .005f);
                                GameObject.Find("gel1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("gel1").GetComponent<SpriteRenderer>().color.a - .005f);
                                GameObject.Find("gel2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("gel2").GetComponent<SpriteRenderer>().color.a - .005f);
                                GameObject.Find("gel3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("gel3").GetComponent<SpriteRenderer>().color.a - .005f);

                                if (GameObject.Find("pimple 1").GetComponent<SpriteRenderer>().color.a <= 0)
                                {
                                    if (GameObject.Find("pimple 2").GetComponent<SpriteRenderer>().color.a <= 0)
                                    {
                                        if (GameObject.Find("pimple 3").GetComponent<SpriteRenderer>().color.a <= 0)
                                        {
                                            if (GameObject.Find("gel1").GetComponent<SpriteRenderer>().color.a <= 0)
                                            {
                                                if (GameObject.Find("gel2").GetComponent<SpriteRenderer>().color.a <= 0)
                                                {
                                                    if (GameObject.Find("gel3").GetComponent<SpriteRenderer>().color.a <= 0)
                                                    {

                                                        Destroy(this.gameObject.GetComponent<Drag>());
                                                        GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
                                                        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                                                        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                                                        GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;

                                                        // Hands off to level_1's jell_HandWork, whereas the
                                                        // same-named coroutine is started on level_2 and
                                                        // level_4 by the other gel branches.
                                                        GameObject.Find("level_1").GetComponent<level_1>().StartCoroutine("jell_HandWork");
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }

                        }
                    }
                }
            }

        }

        // After the drop, interaction passes to child 0. This object's collider is disabled, and
        // the child's collider and Marker_Script_f are enabled. hand4 then loops once a second
        // from the marker's x at y -0.02 to x 2.7 to show the stroke.
        if (transform.name == "marker")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            MainPage.ClickSounds();
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            // Reads the position after the snap above, so hand4 starts at the
                            // snapped x.
                            GameObject.Find("hand4").transform.position = new Vector2(this.gameObject.transform.position.x, -0.02f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("x", 2.7f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }

        // Same handoff as the marker, but hand4 runs at y -0.35 toward x -1.75. Here hand4 is
        // placed before the snap to pos, so it starts at the x where the cutter was dropped rather
        // than the snapped x.
        if (transform.name == "cutter")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(this.gameObject.transform.position.x, -0.35f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("x", -1.75f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;


                        }
                    }
                }
            }
        }

        // Same as cutter with target x -1.77. The snap again comes after hand4 is placed, while
        // cutter3 below snaps first.
        if (transform.name == "cutter1")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(this.gameObject.transform.position.x, -0.35f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("x", -1.77f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            this.gameObject.transform.localPosition = pos;
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;
                        }
                    }
                }
            }
        }

        // Snaps first, so hand4 starts at the snapped x, then runs the same loop toward x -1.77
        // and hands off to child 0.
        if (transform.name == "cutter3")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(this.gameObject.transform.position.x, -0.35f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("x", -1.77f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;
                        }
                    }
                }
            }
        }

        // The side cuts start hand4 at a fixed point and loop it vertically, to y 1.3 here. A cut
        // layer is reparented before control passes to child 0's Marker_Script_f.
        if (transform.name == "cutterside")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(0.27f, 0.26f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("y", 1.3f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            // After reparenting, the layer follows sideLayer1's transform, so
                            // later moves of sideLayer1 carry it along.
                            GameObject.Find("first layer cut upper").transform.parent = GameObject.Find("sideLayer1").transform;
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;

                        }
                    }
                }
            }
        }

        // Mirrors cutterside: hand4 loops down to y -0.92, and the bottom cut layer moves under
        // sideLayer2.
        if (transform.name == "cutterside1")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(0.49f, 0.14f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("y", -0.92f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            GameObject.Find("first layer cut bottom").transform.parent = GameObject.Find("sideLayer2").transform;
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;
                        }
                    }
                }
            }
        }

        // Unlike the cutters, this drop shows hand1 at a fixed point and enables child 0's
        // tk2dButton, so the next step is a click rather than a stroke. hand4 is hidden in case a
        // previous step left it on.
        if (transform.name == "openTool")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand1").transform.position = new Vector2(0.66f, -1.48f);
                            GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = true;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                        }
                    }
                }
            }
        }

        // Same pattern as the other side cuts, with redCut2 reparented under sideLayer3 and hand4
        // looping to y -0.89.
        if (transform.name == "cutterside3")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(0.36f, 0.4f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("y", -0.89f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            GameObject.Find("redCut2").transform.parent = GameObject.Find("sideLayer3").transform;
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;
                        }
                    }
                }
            }
        }

        // Enables Marker_Script_f on this object itself, not a child, and leaves every collider as
        // it is.
        if (transform.name == "stiches")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(this.gameObject.transform.position.x, -0.35f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("x", -1.77f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.GetComponent<Marker_Script_f>().enabled = true;

                        }
                    }
                }
            }
        }

        // Hides all four hint hands and hands off to SurgeryScene's sprayWork coroutine. Any hand4
        // loop from an earlier step keeps tweening while hidden.
        if (transform.name == "spry")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            MainPage.ClickSounds();
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("SurgeryScene").GetComponent<SurgeryScene>().StartCoroutine("sprayWork");
                        }
                    }
                }
            }
        }

        // Same handoff as cutter3: hand4 loops toward x -1.77 from the snapped x, and child 0
        // takes over.
        if (transform.name == "bandage")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = true;
                            GameObject.Find("hand4").transform.position = new Vector2(this.gameObject.transform.position.x, -0.35f);
                            iTween.MoveTo(GameObject.Find("hand4"), iTween.Hash("x", -1.77f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
                            this.gameObject.GetComponent<BoxCollider>().enabled = false;
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;
                            GameObject.Find("dragintootherpoint").GetComponent<AudioSource>().Play();
                            this.gameObject.transform.GetChild(0).gameObject.GetComponent<Marker_Script_f>().enabled = true;

                        }
                    }
                }
            }
        }

        // No coroutine is started here. The tool itself ping-pongs toward x -1.18 every 0.5
        // seconds, and the static flag SurgeryScene.b_start_Marker is raised for other code to
        // read.
        if (transform.name == "cotonTol")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;

                            iTween.MoveTo(this.gameObject, iTween.Hash("x", -1.18f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                            SurgeryScene.b_start_Marker = true;
                        }
                    }
                }
            }
        }

        // Raises btomLayer1's sorting order to 11 so it draws above sprites with lower order
        // before level_4's cordLamp1Work runs.
        if (transform.name == "cordClampTool")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("btomLayer1").GetComponent<SpriteRenderer>().sortingOrder = 11;
                            GameObject.Find("level_4").GetComponent<level_4>().StartCoroutine("cordLamp1Work");
                        }
                    }
                }
            }
        }

        // Same as cordClampTool, but for btomLayer2_1 and cordLamp2Work.
        if (transform.name == "cordClampTool1")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("btomLayer2_1").GetComponent<SpriteRenderer>().sortingOrder = 11;
                            GameObject.Find("level_4").GetComponent<level_4>().StartCoroutine("cordLamp2Work");
                        }
                    }
                }
            }
        }

        // Raises sisor_layer1 to order 11 before level_4's sissorWork runs.
        if (transform.name == "sissor")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("sisor_layer1").GetComponent<SpriteRenderer>().sortingOrder = 11;
                            GameObject.Find("level_4").GetComponent<level_4>().StartCoroutine("sissorWork");
                        }
                    }
                }
            }
        }

        // Eases the bandage's z rotation back to 0 over 0.3 seconds as it snaps, then hands off to
        // level_4's bandageWork.
        if (transform.name == "kidBandage")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            iTween.RotateTo(this.gameObject, iTween.Hash("z", 0f, "time", 0.3f, "Easetype", iTween.EaseType.easeInOutBack));
                            GameObject.Find("level_4").GetComponent<level_4>().StartCoroutine("bandageWork");
                        }
                    }
                }
            }
        }

        // level_4 counterpart of magic1, starting that script's changeMermaidsIntoHuman. The cap
        // hidden at press time stays hidden after the drop.
        if (transform.name == "magic1kID")
        {
            if (this.gameObject.transform.position.x > gx)
            {
                if (this.gameObject.transform.position.x < lx)
                {
                    if (this.gameObject.transform.position.y > gy)
                    {
                        if (this.gameObject.transform.position.y < ly)
                        {
                            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
                            GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
                            Destroy(this.gameObject.GetComponent<Drag>());
                            this.gameObject.transform.localPosition = pos;
                            GameObject.Find("level_4").GetComponent<level_4>().StartCoroutine("changeMermaidsIntoHuman");
                        }
                    }
                }
            }
        }

        #endregion


    }

    //Calls when , stop drag the object
    void OnMouseUp()
    {
        Cursor.visible = true;

        // Subscribers run before the object is moved back, so they still see the release position.
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Every release handled here returns the object to the position stored on press, so an
        // object let go outside its rectangle goes back to where it started.
        this.gameObject.transform.position = GameManager.Instance.is_old_position;
        // The effect sound plays on every release, after the position reset.
        MainPage.effectSounds();

        // Shows cap again for both magic names, undoing the hide done on press.
        if (transform.name == "magic1kID")
        {
            GameObject.Find("cap").GetComponent<SpriteRenderer>().enabled = true;
        }

        if (transform.name == "magic1")
        {
            GameObject.Find("cap").GetComponent<SpriteRenderer>().enabled = true;
        }

        // Each held-look swap from OnMouseDown is undone for the same name: own sprite shown again
        // and child 0 deactivated.
        if (transform.name == "steamer")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        // The tissue sprite is hidden again and its rub sound stopped, the reverse of what the
        // press did.
        if (transform.name == "tissue")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("tisue").GetComponent<AudioSource>().Stop();

        }

        if (transform.name == "jel hand")
        {
            GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
        }

        if (transform.name == "bpTool")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "ecg")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "tube_ultra")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "tubeJEL")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "marker")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "cutter")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "cutter1")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "cutter3")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "openTool")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }


        if (transform.name == "cutterside")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
        // Stops the scan sound, which OnMouseDown started for this name.
        if (transform.name == "ultrasoundMouse")
        {
            GameObject.Find("ultrasound_scan").GetComponent<AudioSource>().Stop();
        }

        if (transform.name == "cutterside1")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "cutterside3")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }


        if (transform.name == "spry")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "bandage")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "cordClampTool")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "cordClampTool1")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        if (transform.name == "sissor")
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        // Stops the rub sound started on press for jel hand1. jel hand is handled above and
        // jelHAND below.
        if (transform.name == "jel hand1")
        {
            GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
        }

        // Restores the idle hint, the reverse of the swap at the end of OnMouseDown.
        GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;

        // Only in the scene at build index 6 is hand4 hidden on release. In other scenes it keeps
        // whatever state an earlier drop gave it.
        if (Application.loadedLevel == 6)
        {
            GameObject.Find("hand4").GetComponent<SpriteRenderer>().enabled = false;
        }

        if (transform.name == "jelHAND")
        {
            GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
        }

    }
}
