/*
 * Runs a surgery minigame scene as a fixed chain of steps. Each step slides the finished tray off
 * to x -10 and the next one in to x -0.31, then adds a Drag component to the next tool, starts a
 * looping hand hint between that tool's dragValuesContainer positions, and enables its
 * BoxCollider. The two public static flags drive the first step: FixedUpdate fades medicneTool in
 * and out and then starts cotonEnd. Each later coroutine ends by arming the following tool, so the
 * steps must run in the order the trays are numbered. Almost every object is looked up by name
 * with GameObject.Find, so the scene's object names must match these strings exactly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class SurgeryScene : MonoBehaviour
{
    /// <summary>
    /// Setting this true starts the fade-in of medicneTool in FixedUpdate. It is static, so it is
    /// shared by all instances and keeps its value across scene loads, which is why Start resets
    /// it.
    /// </summary>
    public static bool b_start_Marker;
    /// <summary>
    /// Second fade phase. FixedUpdate sets it when the fade-in reaches full alpha and clears it
    /// when alpha reaches zero, then starts cotonEnd.
    /// </summary>
    public static bool b_start_Cuter;
    float timee=0f;
    /// <summary>
    /// cut shows the incision sprite chosen from cutSprites. The first openTool press hides cutFil
    /// and markerLine, and the final press swaps cut for cutWork.
    /// </summary>
    public GameObject cut,cutFil,markerLine,cutWork;
    /// <summary>
    /// Indexed by the press number in openTollPress (0 to 3), then stepped back through 3, 2, 1 in
    /// sideTool3, so it needs at least four entries.
    /// </summary>
    public Sprite[] cutSprites;
    /// <summary>
    /// Local target positions for openTool, read at posCut[btn] in both branches of openTollPress.
    /// It needs an entry for every btn value passed in, including the first value of 4 or more.
    /// </summary>
    public Vector3[] posCut;

    public GameObject cutLine;
    public GameObject lineCut;
    /// <summary>
    /// sideTool1 hides slider1 and shows slider2 without changing trays.
    /// </summary>
    public GameObject slider1, slider2;
    public GameObject lineccut;
    public GameObject bloodcut1;
    /// <summary>
    /// sideTool3 shows uperLayer while baby is drawn above it at sortingOrder 34, then hides it
    /// again. medicneTool is the sprite whose alpha FixedUpdate animates.
    /// </summary>
    public GameObject uperLayer,baby,medicneTool;

    /// <summary>
    /// sideTool3 slides these three layers and later deactivates them.
    /// </summary>
    public GameObject bloodBotomLAyer,blodlayer1,blodlayer2;
    public GameObject cutnew;
    /// <summary>
    /// changeLips2Angry uses the integer Random.Range(1, 4), which excludes the upper bound. Only
    /// indices 1 to 3 are picked, so the array needs at least four entries and element 0 is never
    /// shown.
    /// </summary>
    public Sprite[] angryLips;
    public Sprite lips, smile;
    public GameObject closeEyes;


    // Use this for initialization
    IEnumerator Start()
    {
      
        // Unity runs an IEnumerator Start as a coroutine, so the waits below delay the first step
        // without blocking the frame.
        timee = 0;
        b_start_Marker = false;
        b_start_Cuter = false;

        // Every tray uses x -0.31 as its on-screen slot. The 1.2 s wait outlasts the 1 s tween, so
        // the tool is made draggable only after its tray has arrived.
        iTween.MoveTo(GameObject.Find("tray0"), iTween.Hash("x", -0.31f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("cotonTol").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);

        // move_hand below moves hand2 to oldPs again, so this placement only lasts until that
        // call.
        GameObject.Find("hand2").transform.position = new Vector2(0.3f, -3.49f);
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
        move_hand(GameObject.Find("cotonTol").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cotonTol").GetComponent<dragValuesContainer>().newPs);
        // The collider is enabled last, after the hint starts.
        GameObject.Find("cotonTol").GetComponent<BoxCollider>().enabled = true;


    }
    /// <summary>
    /// Each fade changes alpha by 0.01 per fixed step. At Unity's default 0.02 s fixed timestep,
    /// going from 0 to 1 takes 100 steps, about 2 s, and fading back takes about as long.
    /// </summary>
    void FixedUpdate()
    {
        if (b_start_Marker)
        {
            // Play is called only when the clip has stopped, so the sound does not restart on
            // every fixed step.
            if (!GameObject.Find("tisue").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("tisue").GetComponent<AudioSource>().Play();
            }
            medicneTool.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, medicneTool.GetComponent<SpriteRenderer>().color.a + 0.01f);
            if (medicneTool.GetComponent<SpriteRenderer>().color.a >= 1f)
            {
                // The fade-out block below runs in the same call. Its first 0.01 decrease
                // therefore happens in the same fixed step in which the fade-in finishes.
                b_start_Marker = false;
                b_start_Cuter = true;
            }
        }
        if (b_start_Cuter)
        {
            medicneTool.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, medicneTool.GetComponent<SpriteRenderer>().color.a - 0.01f);
            if (medicneTool.GetComponent<SpriteRenderer>().color.a <= 0f)
            {

                b_start_Cuter = false;
                // The coroutine is started by its string name, so renaming cotonEnd would stop
                // this call from finding it without a compile error.
                StartCoroutine("cotonEnd");
                // Stops the looping hint tween that move_hand started on hand2.
                iTween.Stop(GameObject.Find("hand2"));
                MainPage.CompleteParticles();
                GameObject.Find("tisue").GetComponent<AudioSource>().Stop();
            }
        }
    }

   /// <summary>
   /// Every step-end coroutine below has the same shape. It plays particles and a click, waits 0.3
   /// s, and tweens the tool back to a local rest position. After 0.8 s it restores the tool's own
   /// sprite, deactivates its first child, and 0.4 s later swaps trays. This one sends cotonTol
   /// back, replaces tray0 with tray1 and arms marker.
   /// </summary>
   IEnumerator cotonEnd()
    {
        MainPage.ClickSounds();
        MainPage.CompleteParticles();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("cotonTol"), iTween.Hash("x", -0.38f, "y", -0.34f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("cotonTol").GetComponent<SpriteRenderer>().enabled = true;
        // GetChild(0) throws if the tool has no children, so every tool handled this way needs at
        // least one child.
        GameObject.Find("cotonTol").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray0"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray1"), iTween.Hash("x", -0.31f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("marker").AddComponent<Drag>();

        // Unlike the other steps, the hint starts here before the 0.1 s wait, and the collider is
        // enabled after it.
        move_hand(GameObject.Find("marker").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("marker").GetComponent<dragValuesContainer>().newPs);
        yield return new WaitForSeconds(0.1f);

        GameObject.Find("marker").GetComponent<BoxCollider>().enabled = true;

    }

    /// <summary>
    /// Same pattern for marker: tray1 leaves, tray2 arrives and cutter is armed.
    /// </summary>
    IEnumerator markerEnd()
    { 

        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("marker"), iTween.Hash("x", -0.38f, "y", -0.34f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("marker").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("marker").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray1"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray2"), iTween.Hash("x", -0.31f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("cutter").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("cutter").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cutter").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("cutter").GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Cutter returns to local (-0.01, -0.04) rather than the cotton and marker rest point. Tray2
    /// leaves, tray3 arrives and openTool is armed.
    /// </summary>
    IEnumerator cutterEnd()
    {
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("cutter"), iTween.Hash("x", -0.01f, "y", -0.04f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("cutter").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cutter").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray2"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray3"), iTween.Hash("x", -0.31f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("openTool").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("openTool").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("openTool").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("openTool").GetComponent<BoxCollider>().enabled = true;


    }

   /// <summary>
   /// Handles one press of openToolBtn. While btn is below 4, each press shows cutSprites[btn],
   /// moves openTool to posCut[btn] and re-arms the button. For example, btn 2 shows sprite 2,
   /// moves openTool to posCut[2] and then raises itemNumber by one. A btn of 4 or more ends the
   /// opening and moves on to the tray4 tool.
   /// </summary>
   IEnumerator openTollPress(int btn)
    {
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        // The button and hand1 hint stay disabled until the 0.3 s move finishes. This keeps a
        // second press from starting an overlapping run of this coroutine.
        GameObject.Find("openToolBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
        if (btn < 4)
        {
            // These four markings are hidden on every press below 4, not only the first.
            cutLine.SetActive(false);
            lineCut.SetActive(false);
            cutFil.SetActive(false);
            markerLine.SetActive(false);
            cut.SetActive(true);
            cut.GetComponent<SpriteRenderer>().enabled = true;
            cut.GetComponent<SpriteRenderer>().sprite = cutSprites[btn];
            iTween.MoveTo(GameObject.Find("openTool"), iTween.Hash("position", posCut[btn], "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
            GameObject.Find("openToolBtn").GetComponent<tk2dButton>().itemNumber += 1;
            GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
            GameObject.Find("openToolBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            Debug.Log("a");
            cut.SetActive(false);
            cutWork.SetActive(true);
            // The final press still reads posCut[btn], so posCut needs an entry at this index even
            // though cutSprites is not read here.
            iTween.MoveTo(GameObject.Find("openTool"), iTween.Hash("position", posCut[btn], "islocal", true, "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            Debug.Log("show Particle");
            // The wait is only 0.6 s against a 1 s tween, so the tool's sprite returns and its
            // child is hidden while it is still moving.
            iTween.MoveTo(GameObject.Find("openTool"), iTween.Hash("x",0.23f,"y",-0.03f,"islocal",true, "time", 1f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.6f);
            GameObject.Find("openTool").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("openTool").transform.GetChild(0).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            iTween.MoveTo(GameObject.Find("tray3"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
            iTween.MoveTo(GameObject.Find("tray4"), iTween.Hash("x", -0.31f, "time", 1.0f, "isloclal", true, "Easetype", iTween.EaseType.easeInOutBack));
            MainPage.moveSounds();
            yield return new WaitForSeconds(1.2f);
            GameObject.Find("cutter1").AddComponent<Drag>();
            // hand2 is shown again for the new hint, since the press branch only hid hand1.
            GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
            move_hand(GameObject.Find("cutter1").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cutter1").GetComponent<dragValuesContainer>().newPs);
            yield return new WaitForSeconds(0.1f);
            GameObject.Find("cutter1").GetComponent<BoxCollider>().enabled = true;
        }
    }

   /// <summary>
   /// Same pattern for cutter1, with an extra sound on Particle4. Tray4 leaves, tray5 arrives and
   /// cutterside is armed.
   /// </summary>
   IEnumerator cutter1End()
    {
        GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("cutter1"), iTween.Hash("x", -0.01f, "y", -0.04f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("cutter1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cutter1").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray4"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray5"), iTween.Hash("x", -0.31f, "time", 1.0f, "isloclal", true, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("cutterside").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("cutterside").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cutterside").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("cutterside").GetComponent<BoxCollider>().enabled = true;
    }

   /// <summary>
   /// Returns cutterside and swaps slider1 for slider2, but does not move a tray. Tray5 stays on
   /// screen, and cutterside1 is armed from it 1.2 s later.
   /// </summary>
   IEnumerator sideTool1()
    {
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        GameObject.Find("Paricles").GetComponent<AudioSource>().Play();
        lineccut.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("cutterside"), iTween.Hash("x", -0.01f, "y", -0.04f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("cutterside").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cutterside").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        slider1.SetActive(false);
        slider2.SetActive(true);
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("cutterside1").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("cutterside1").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cutterside1").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("cutterside1").GetComponent<BoxCollider>().enabled = true;
    }

  

    /// <summary>
    /// Returns cutterside1, swaps tray5 for tray6 and arms cutter3.
    /// </summary>
    IEnumerator sideTool2()
    {
        GameObject.Find("Paricle1").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("cutterside1"), iTween.Hash("x", -0.01f, "y", -0.04f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("cutterside1").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cutterside1").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray5"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray6"), iTween.Hash("x", -0.31f, "time", 1.0f, "isloclal", true, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        // Raises bloodcut1 to sortingOrder 33 before cutter3 is used. sideTool3 later lowers it to
        // 7 when it activates the object.
        bloodcut1.GetComponent<SpriteRenderer>().sortingOrder = 33;
        GameObject.Find("cutter3").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("cutter3").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cutter3").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("cutter3").GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// Same pattern for cutter3: tray6 leaves, tray7 arrives and cutterside3 is armed.
    /// </summary>
    IEnumerator cutter3End()
    {
        GameObject.Find("Paricles").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("cutter3"), iTween.Hash("x", -0.01f, "y", -0.04f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("cutter3").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cutter3").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray6"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray7"), iTween.Hash("x", -0.31f, "time", 1.0f, "isloclal", true, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("cutterside3").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("cutterside3").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("cutterside3").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("cutterside3").GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Longest step. It returns cutterside3, removes tray7 without bringing a tray in, and slides
    /// both operator hands in. It lifts the baby out and carries it away with hand 1 oprt, then
    /// fills and hides the blood layers. It plays the incision closing and finally brings in tray8
    /// to arm the stitches.
    /// </summary>
    IEnumerator sideTool3()
    {
        MainPage.CompleteParticles();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("cutterside3"), iTween.Hash("x", -0.01f, "y", -0.04f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("cutterside3").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("cutterside3").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray7"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1f);
        uperLayer.SetActive(true);
        // With uperLayer shown and the baby raised to order 34, the baby draws above that layer
        // while it moves.
        baby.GetComponent<SpriteRenderer>().sortingOrder = 34;
        MainPage.CompleteParticles();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("hand 2 oprt"), iTween.Hash("x", 3.05f, "time", 1f, "easetype", iTween.EaseType.linear));
        // The two hands reach x 3.05 half a second apart because of the 0.5 s delay on the second
        // one.
        iTween.MoveTo(GameObject.Find("hand 1 oprt"), iTween.Hash("x", 3.05f, "time", 1f, "delay",0.5f, "easetype", iTween.EaseType.linear));
        MainPage.moveSounds();

        iTween.MoveTo(baby, iTween.Hash("y", -3.37f, "isocal", true, "time", 2f, "delay", 1f, "easetype", iTween.EaseType.linear));
        GameObject.Find("baby crying2").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(3.5f);
        // The 3.5 s wait covers the baby's 1 s delay plus its 2 s move. The Transform.parent
        // setter keeps the world position, so the baby then travels with hand 1 oprt to x 10.
        baby.transform.parent = GameObject.Find("hand 1 oprt").transform;
        iTween.MoveTo(GameObject.Find("hand 1 oprt"), iTween.Hash("x", 10f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("hand 2 oprt"), iTween.Hash("x", 10f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        Debug.Log("play anim");
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        // bloodBotomLAyer takes 1.5 s to slide, and uperLayer is hidden 1.2 s into that move.
        iTween.MoveTo(bloodBotomLAyer, iTween.Hash("y", -1.795f, "time", 1.5f, "islocal", true, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1.2f);
        uperLayer.SetActive(false);
        bloodcut1.SetActive(true);
        // bloodcut1 is activated and drawn at order 7, below the order 33 that sideTool2 set.
        bloodcut1.GetComponent<SpriteRenderer>().sortingOrder = 7;
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(blodlayer1, iTween.Hash("x", -0.09999916f, "y", -2.29f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(blodlayer2, iTween.Hash("x", -0.09999964f, "y", -2.29f, "islocal", true, "time", 2f, "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(2f);
        MainPage.ClickSounds();
        Debug.Log("close body");
        MainPage.CompleteParticles();
        // Reverses the final openTool press: cut comes back and cutWork is hidden.
        cut.SetActive(true);
        cutWork.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        blodlayer1.SetActive(false);
        blodlayer2.SetActive(false);
        bloodBotomLAyer.SetActive(false);
        // Plays the opening in reverse, showing sprites 3, 2 and 1 at 0.3 s intervals (0.9 s in
        // all). Then the cut sprite is hidden and cutnew takes its place.
        cut.GetComponent<SpriteRenderer>().sprite = cutSprites[3];
        yield return new WaitForSeconds(0.3f);
        cut.GetComponent<SpriteRenderer>().sprite = cutSprites[2];
        yield return new WaitForSeconds(0.3f);
        cut.GetComponent<SpriteRenderer>().sprite = cutSprites[1];
        yield return new WaitForSeconds(0.3f);
        cut.GetComponent<SpriteRenderer>().enabled = false;
        cutnew.SetActive(true);
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        // Tray8 comes in without another tray leaving, because tray7 was already sent off earlier
        // in this coroutine.
        iTween.MoveTo(GameObject.Find("tray8"), iTween.Hash("x", -0.31f, "time", 1.0f, "isloclal", true, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        MainPage.ClickSounds();
        MainPage.CompleteParticles();
        GameObject.Find("stiches").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("stiches").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("stiches").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("stiches").GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// Stitches return to local (0, 0) and keep their current sprite and child state. After 1.2 s,
    /// tray8 is swapped for tray9 and spry is armed.
    /// </summary>
    IEnumerator stichesWorkEnd()
    {
        GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("stiches"), iTween.Hash("x", 0f, "y", 0f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(1.2f);
        iTween.MoveTo(GameObject.Find("tray8"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray9"), iTween.Hash("x", -0.31f, "time", 1.0f, "isloclal", true, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();
        yield return new WaitForSeconds(1.2f);
        GameObject.Find("spry").AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("spry").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("spry").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("spry").GetComponent<BoxCollider>().enabled = true;

    }

    /// <summary>
    /// The spray is used in place instead of being dragged to a target. It ping-pongs toward x
    /// -1.33 for 2 s with sound, which is two 1 s legs.
    /// </summary>
    IEnumerator sprayWork()
    {
        MainPage.CompleteParticles();
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("spry").GetComponent<AudioSource>().Play();
        iTween.MoveTo(GameObject.Find("spry"), iTween.Hash("x", -1.33f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        yield return new WaitForSeconds(2f);
        GameObject.Find("spry").GetComponent<AudioSource>().Stop();
        // Stops the endless ping-pong before the return tween. Without this, the looping tween
        // would keep driving the spray's position.
        iTween.Stop(GameObject.Find("spry"));
        MainPage.ClickSounds();
        iTween.MoveTo(GameObject.Find("spry"), iTween.Hash("x",0f,"y",0f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("spry").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("spry").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray9"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        iTween.MoveTo(GameObject.Find("tray10"), iTween.Hash("x", -0.31f, "time", 1.0f, "isloclal", true, "Easetype", iTween.EaseType.easeInOutBack));
        MainPage.moveSounds();


        yield return new WaitForSeconds(1.2f);
        GameObject.Find("bandage").AddComponent<Drag>();
        // The next button starts sliding in at the same moment the bandage becomes draggable.
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.1f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.1f);
        move_hand(GameObject.Find("bandage").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("bandage").GetComponent<dragValuesContainer>().newPs);
        GameObject.Find("bandage").GetComponent<BoxCollider>().enabled = true;
    }
    /// <summary>
    /// Last step: the bandage returns to local (0, 0), tray10 leaves without a replacement, and the
    /// scene-complete particles play before next is moved to x 3.1.
    /// </summary>
    IEnumerator bandageEnd()
    {
        GameObject.Find("Particle4").GetComponent<AudioSource>().Play();
        MainPage.CompleteParticles();
        MainPage.ClickSounds();
        yield return new WaitForSeconds(0.3f);
        iTween.MoveTo(GameObject.Find("bandage"), iTween.Hash("x", 0f, "y", 0f, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));
        yield return new WaitForSeconds(0.8f);
        GameObject.Find("bandage").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("bandage").transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.MoveTo(GameObject.Find("tray10"), iTween.Hash("x", -10f, "time", 1.0f, "Easetype", iTween.EaseType.easeInOutBack));
        Debug.Log("next");
        MainPage.SceneCompleteParticles();
        yield return new WaitForSeconds(0.8f);
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 3.1f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutBack));

    }
        /// <summary>
        /// Shows the drag hint. hand2 jumps to oldPos, hand3 is placed at newPos to mark the drop
        /// point, and hand2 then moves to newPos every second. LoopType.loop snaps it back to
        /// oldPos after each pass. Positions are world positions. The loop keeps running until
        /// iTween.Stop is called on hand2, which in this class happens only in FixedUpdate.
        /// </summary>
        void move_hand(Vector3 oldPos, Vector3 newPos)
    {
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand2").transform.position = oldPos;
        GameObject.Find("hand3").transform.position = newPos;
        iTween.MoveTo(GameObject.Find("hand2"), iTween.Hash("position", newPos, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
    /// <summary>
    /// Disables blinking and shows the closed-eye sprite, so the eyes stay shut while the angry
    /// lips are up.
    /// </summary>
    public void changeLips2Angry()
    {
        closeEyes.GetComponent<Eye_Blinking>().enabled = false;
        closeEyes.SetActive(true);
        closeEyes.GetComponent<SpriteRenderer>().enabled=true;
        int a = UnityEngine.Random.Range(1, 4);
        GameObject.Find("normal").GetComponent<SpriteRenderer>().sprite = angryLips[a];
    }
   /// <summary>
   /// Turns blinking back on and hides the closed-eye sprite, but keeps the object active.
   /// Random.Range(1, 3) returns 1 or 2, so lips and smile each have an even chance.
   /// </summary>
   public void changeLips2normal()
    {
        closeEyes.GetComponent<Eye_Blinking>().enabled = true;
        closeEyes.GetComponent<SpriteRenderer>().enabled = false;
        closeEyes.SetActive(true);
        int a = UnityEngine.Random.Range(1, 3);
        if (a == 1)
        {
            GameObject.Find("normal").GetComponent<SpriteRenderer>().sprite= lips;
        }
        else
        {
            GameObject.Find("normal").GetComponent<SpriteRenderer>().sprite= smile;
        }
    }
    /// <summary>
    /// The back button is disabled first so it cannot be pressed again during the 1 s wait. The
    /// scene at build index 3 is then loaded.
    /// </summary>
    IEnumerator goBack()
    {
        GameObject.Find("back").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene(3);

    }
}
