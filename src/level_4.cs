/*
 * Scripts a level as a chain of drag steps on a character: two cord clamps, a cut, gel, hand
 * cream, a bandage, and then a wand sequence that fades tail sprites out and legs in. Each step
 * arms one tool by adding a Drag component, pointing the looping hand hint from the tool's
 * dragValuesContainer oldPs to newPs with move_hand, and enabling its collider. The coroutine for
 * that step then plays effects, stops the hint and arms the next tool. Tools arrive on trays, each
 * slid in to x -0.31 and out to x -10. changeMermaidsIntoHuman sets b_change, and Update then runs
 * the fade frame by frame until it finishes and starts stopMagicWork.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class level_4 : MonoBehaviour
{
	/// <summary>
	/// Set when the wand step starts and cleared once the fade completes. While it is true, Update
	/// does the per-frame fade work.
	/// </summary>
	bool b_change;
	public GameObject smileLip, cryLip, closeEyes;
    public ParticleSystem changePart1, changePart2, changePart3, changePart4, changePart5;
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so the 1.2 s wait delays arming the first
    /// tool until tray1's one-second slide has finished.
    /// </summary>
    IEnumerator Start()
    {
        //***************** MOVE INSTURMENTS FORWARD ****************//
        iTween.MoveTo(GameObject.Find("tray1"), iTween.Hash("x", -0.31f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        //***************** ENABLE EVEN DRAG ******************//
        yield return new WaitForSeconds(1.2f);
        // Arming order used for every tool: add Drag, wait briefly, start the hand hint from the
        // tool's stored positions, then enable the collider.
        GameObject.Find("cordClampTool").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("cordClampTool").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cordClampTool").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("cordClampTool").GetComponent<BoxCollider>().enabled = true;
    }
    void Update()
    {
        if (b_change)
        {
            // While the fade runs, the breath sound restarts whenever it finishes, so it keeps
            // playing until it is stopped in the end block.
            if (!GameObject.Find("breath").GetComponent<AudioSource>().isPlaying)
            {

                GameObject.Find("breath").GetComponent<AudioSource>().Play();
            }
            //***************** FADE-IN FADE-OUT AS PER PARTICLE ANIMATION ****************//
            GameObject.Find("fril").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("fril").GetComponent<SpriteRenderer>().color.a - 0.005f);
            GameObject.Find("long taill").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("long taill").GetComponent<SpriteRenderer>().color.a - 0.005f);
            GameObject.Find("tail").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("tail").GetComponent<SpriteRenderer>().color.a - 0.005f);
            GameObject.Find("legs").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, GameObject.Find("legs").GetComponent<SpriteRenderer>().color.a + 0.005f);
            //***************** FADE-IN FADE-OUT AS PER PARTICLE ANIMATION ****************//
            if (GameObject.Find("legs").GetComponent<SpriteRenderer>().color.a >= 1)
            {
                if (GameObject.Find("tail").GetComponent<SpriteRenderer>().color.a <= 0)
                {
                    if (GameObject.Find("fril").GetComponent<SpriteRenderer>().color.a <= 0)
                    {
                        if (GameObject.Find("long taill").GetComponent<SpriteRenderer>().color.a <= 0)
                        {
                            changePart1.Stop();
                            changePart2.Stop();
                            changePart3.Stop();
                            changePart4.Stop();
                            changePart5.Stop();
                            // Stops the wand's looping up-and-down tween, then rotates the wand
                            // back upright to z 0 over 0.5 s.
                            iTween.Stop(GameObject.Find("magic1kID"));
                            GameObject.Find("breath").GetComponent<AudioSource>().Stop();
                            MainPage.CompleteParticles();
                            Debug.Log("stop particle");
                            iTween.RotateTo(GameObject.Find("magic1kID"), iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
                            StartCoroutine("stopMagicWork");
                            // Clearing the flag makes the end block run once. The four conditions
                            // stay true on later frames, so without this stopMagicWork would start
                            // again every frame.
                            b_change = false;
                        }
                    }
                }
            }
        }
    }
    //***************** START MOVING CORD SLICE BETWEEN TWO TUBES ******************//
    IEnumerator cordLamp1Work()
    {
        GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        // Stopping hand2's tween ends the looping hint that move_hand started for this tool.
        iTween.Stop(GameObject.Find("hand2"));
        yield return new WaitForSeconds(0.2f);
        // Both bottom layers turn to z 0 over 0.5 s, and the 0.6 s wait that follows lets both
        // rotations finish before the next tool is armed.
        iTween.RotateTo(GameObject.Find("btomLayer1"), iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("btomLayer2"), iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
        //***************** ENABLE EVENT EVENT SECOND FUNCRION CALL ******************//
        yield return new WaitForSeconds(0.6f);
        // Arms cordClampTool1 with the same add, wait, hint and collider sequence used in Start.
        GameObject.Find("cordClampTool1").AddComponent<Drag>();
        yield return new WaitForSeconds(0.2f);
        move_hand(GameObject.Find("cordClampTool1").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cordClampTool1").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("cordClampTool1").GetComponent<BoxCollider>().enabled = true;
    }
    //***************** COMPLETE CORD CLIPS HAVE A LINK ******************//
    IEnumerator cordLamp2Work()
    {
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
        iTween.Stop(GameObject.Find("hand2"));
        yield return new WaitForSeconds(0.2f);
        // Same rotation as in cordLamp1Work, applied to the second clamp's two layers.
        iTween.RotateTo(GameObject.Find("btomLayer2_1"), iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("btomLayer2_2"), iTween.Hash("z", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
        //***************** START MOVING AT THE POSITION OF OLD POSITION AND WAIT FOR THE FINAL POSITION******************//
        yield return new WaitForSeconds(0.6f);
        // Arms the scissors as the next tool.
        GameObject.Find("sissor").AddComponent<Drag>();
        yield return new WaitForSeconds(0.2f);
        move_hand(GameObject.Find("sissor").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("sissor").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("sissor").GetComponent<BoxCollider>().enabled = true;
    }
    //***************** CUT THE CORD CLIPS ******************//
    IEnumerator sissorWork()
    {
        MainPage.CompleteParticles();
        //***************** SHOCK THE BABY BY CUTING AND PINCHING ******************//
        smileLip.SetActive(false);
        cryLip.SetActive(true);
        closeEyes.SetActive(false);
        GameObject.Find("baby crying2").GetComponent<AudioSource>().Play();
        GameObject.Find("scissor-cut").GetComponent<AudioSource>().Play();
        GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
        MainPage.ClickSounds();
        iTween.Stop(GameObject.Find("hand2"));
        yield return new WaitForSeconds(0.2f);
        // The two blade layers rotate in opposite directions, to z 10 and z -10, over 0.5 s.
        iTween.RotateTo(GameObject.Find("sisor_layer1"), iTween.Hash("z", 10, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(GameObject.Find("sisor_layer2"), iTween.Hash("z", -10, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        // The cord slides off to x 10 while the three tools move to local rest positions. Their
        // delays of 0.2, 0.3 and 0.4 s make them leave one after another.
        iTween.MoveTo(GameObject.Find("cord"), iTween.Hash("x", 10f, "time", 1, "Easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("cordClampTool1"), iTween.Hash("x", -0.32f, "y", -0.07f, "islocal", true, "delay", 0.2f, "time", 1, "Easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(GameObject.Find("cordClampTool"), iTween.Hash("x", -0.74f, "y", 0.2f, "islocal", true, "delay", 0.3f, "time", 1f, "Easetype", iTween.EaseType.easeInBack));
        iTween.MoveTo(GameObject.Find("sissor"), iTween.Hash("x", 0.138f, "y", -0.046f, "islocal", true, "delay", 0.4f, "time", 1f, "Easetype", iTween.EaseType.easeInBack));
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("cordClampTool").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cordClampTool1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("sissor").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cordClampTool").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("cordClampTool1").transform.GetChild(0).gameObject.SetActive(false);
        GameObject.Find("sissor").transform.GetChild(0).gameObject.SetActive(false);
        MainPage.CompleteParticles();
        yield return new WaitForSeconds(0.4f);
        //***************** MOVE INSTRUMENT TOOLS A、NEW TOOLS MOVE INTO FRAME ******************//
        iTween.MoveTo(GameObject.Find("tray1"), iTween.Hash("x", -10f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        // tray1 leaves to x -10 while tray2 arrives at -0.31 during the same second, which swaps
        // the visible tool set.
        iTween.MoveTo(GameObject.Find("tray2"), iTween.Hash("x", -0.31f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        //***************** START NEW FUNCTION CALL ******************//
        yield return new WaitForSeconds(1.1f);
        // Arms tubeJEL, the first tool on tray2.
        GameObject.Find("tubeJEL").AddComponent<Drag>();
        yield return new WaitForSeconds(0.2f);
        move_hand(GameObject.Find("tubeJEL").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("tubeJEL").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("tubeJEL").GetComponent<BoxCollider>().enabled = true;
        smileLip.SetActive(true);
        cryLip.SetActive(false);
        closeEyes.SetActive(true);
    }
    //************************ BIO MEDICAL CREAM ******************//
    IEnumerator tubeBtn()
    {
        iTween.Stop(GameObject.Find("hand2"));
        GameObject.Find("Paricle1").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        GameObject.Find("tubesnd").GetComponent<AudioSource>().Play();
        // All three hand sprites are hidden during the gel animation; the next move_hand call
        // shows hand2 again.
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("hand3").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("tubejeL").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        // gel grows to scale 1 over 1 s, and the 1.1 s wait lets it finish before the tube moves
        // back.
        iTween.ScaleTo(GameObject.Find("gel"), iTween.Hash("scale", new Vector3(1, 1, 1), "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.1f);
        // The tube returns to local (-0.5, 0), and 0.8 s later its own sprite is shown in place of
        // its first child.
        iTween.MoveTo(GameObject.Find("tubeJEL"), iTween.Hash("x", -0.5f, "y", 0f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("tubeJEL").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("tubeJEL").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        // Arms jelHAND for the hand-cream step.
        GameObject.Find("jelHAND").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("jelHAND").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("jelHAND").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("jelHAND").GetComponent<BoxCollider>().enabled = true;
        Debug.Log("move tube at old position +  call hand");
    }
    //************************ HAND CREAME ******************//
    IEnumerator jell_HandWork()
    {
        MainPage.ClickSounds();
        MainPage.CompleteParticles();
        GameObject.Find("Paricles").GetComponent<AudioSource>().Play();
        iTween.Stop(GameObject.Find("hand2"));
        yield return new WaitForSeconds(0.4f);
        // jelHAND moves to local (0.6, 0.05). 1.2 s later tray2 leaves and tray3 brings in the
        // bandage.
        iTween.MoveTo(GameObject.Find("jelHAND"), iTween.Hash("x", 0.6f, "y", 0.05f, "islocal", true, "time", 1f, "Easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(1.2f);
        iTween.MoveTo(GameObject.Find("tray2"), iTween.Hash("x", -10f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray3"), iTween.Hash("x", -0.31f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("kidBandage").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("kidBandage").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("kidBandage").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("kidBandage").GetComponent<BoxCollider>().enabled = true;
    }
    //************************ BAND-AID ******************//
    IEnumerator bandageWork()
    {
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        GameObject.Find("Paricle1").GetComponent<AudioSource>().Play();
        iTween.Stop(GameObject.Find("hand2"));
        yield return new WaitForSeconds(0.4f);
        // Reparenting kidBandage under MermaidsBaby makes it follow that object's transform from
        // this point on.
        GameObject.Find("kidBandage").transform.parent = GameObject.Find("MermaidsBaby").transform;
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(GameObject.Find("tray3"), iTween.Hash("x", -10f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray4"), iTween.Hash("x", -0.31f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(1.2f);
        // Arms the wand magic1kID and, in the same moment, slides the next object to x 3.1.
        GameObject.Find("magic1kID").AddComponent<Drag>();
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("magic1kID").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("magic1kID").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("magic1kID").GetComponent<BoxCollider>().enabled = true;
    }
    //************************ MAGIC STICK ******************//
    IEnumerator changeMermaidsIntoHuman()
    {
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        GameObject.Find("Paricles").GetComponent<AudioSource>().Play();
        // The wand turns to z 90. After 0.6 s it is tweened to local y 3.58 with ping-pong
        // looping, one leg per second, until the end block in Update stops it.
        iTween.RotateTo(GameObject.Find("magic1kID"), iTween.Hash("z", 90, "time", 0.5f, "Easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.6f);
        iTween.MoveTo(GameObject.Find("magic1kID"), iTween.Hash("y", 3.58f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
        // Setting b_change hands control to Update, which drives the fade and ends this step.
        b_change = true;
        //***************** ENABLE PARTICLE TO CHANGE MERMAIDS INTO HUMAN ******************//
        changePart1.Play();
        changePart2.Play();
        changePart3.Play();
        changePart4.Play();
        changePart5.Play();

        Debug.Log("play Particle");
        // medicine shrinks to zero scale over 3 s while the fade runs.
        iTween.ScaleTo(GameObject.Find("medicine"), iTween.Hash("scale", new Vector3(0, 0, 0), "time", 3, "easetype", iTween.EaseType.linear));
    }
    IEnumerator stopMagicWork()
    {
        //***************** DISSOLVE STICK PARTICLES ******************//
        GameObject.Find("Paricle1").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(1.5f);
        // After 1.5 s the cap sprite appears. The wand then returns to local (-0.02, 0.35), and
        // tray4 leaves to x -10.
        GameObject.Find("cap").GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        iTween.MoveTo(GameObject.Find("magic1kID"), iTween.Hash("x",-0.02f,"y", 0.35f, "islocal", true, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(1.2f);
        iTween.MoveTo(GameObject.Find("tray4"), iTween.Hash("x", -10f, "time", 1, "Easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(1.2f);
        // The next object moves to x 3.1 again, the same target bandageWork used.
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.1f, "time", 1f, "easetype", iTween.EaseType.easeInOutBack));
    }
    /// <summary>
    /// Shared hint helper: it shows hand2 at the start point, parks hand3 at the target, and moves
    /// hand2 from oldPos to newPos each second. LoopType.loop jumps back to the start on each
    /// repeat instead of returning. Most step coroutines stop it with iTween.Stop on hand2 before
    /// their own animations.
    /// </summary>
    void move_hand(Vector3 oldPos, Vector3 newPos)
    {
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand2").transform.position = oldPos;
        GameObject.Find("hand3").transform.position = newPos;
        iTween.MoveTo(GameObject.Find("hand2"), iTween.Hash("position", newPos, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
    IEnumerator goBack()
    {
        GameObject.Find("back").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(1f);
        // Goes back to build index 3 after disabling back and waiting one second.
        SceneManager.LoadScene(3);
    }

}
