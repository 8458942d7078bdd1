/*
 * Runs the shelf step of making a medicine as a chain of timed coroutines that tween scene objects
 * found by name. openCapChem opens a bottle's cap and shows a drag hint. chmerDropWorking pours
 * the bottle held in i_chem, returns it, and then either unlocks the next bottle or, after bottle
 * 3, fills the bowl and passes control to the spoon. spoonWork1 scoops from the bowl and unlocks
 * bottle 4, and spoonWork2 pours into layer 4, hides the shelf and reveals the medicine.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ShelfBoxScript : MonoBehaviour
{
    /// <summary>
    /// Landing spot for each opened cap, indexed by bottle number 0 to 4, so it needs at least five
    /// entries.
    /// </summary>
    public Vector3[] CapPos;
    /// <summary>
    /// Spot each cap jumps back to when its bottle is closed; index 4 is read by spoonWork2.
    /// </summary>
    public Vector3[] capOldPos;
    /// <summary>
    /// Bottle being worked on. openCapChem writes it and chmerDropWorking reads and advances it, so
    /// it must stay within 0 to 4 for the array lookups.
    /// </summary>
    private int i_chem;
    /// <summary>
    /// World position of the click hint hand1 for each bottle; index 4 is used once the spoon step
    /// unlocks bottle 4.
    /// </summary>
    public Vector3[] handPos;
    public ParticleSystem playPart;
    public ParticleSystem playpart1;

    // Use this for initialization
    void Start()
    {
        i_chem = 0;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Opens the cap of bottle chem: it hides the click hint, blocks further clicks on that bottle,
    /// and makes the cap jump and spin to CapPos[chem]. For chem 0 to 3 the bottle then becomes
    /// draggable; for 4 the spoon is enabled instead, because the spoon's pour is the step that
    /// follows.
    /// </summary>
    private IEnumerator openCapChem(int chem)
    {
        i_chem=chem;
        MainPage.ClickSounds();
        MainPage.CompleteParticles();
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = false;
        // The raised sorting order keeps the cap drawn on top while it flies; it drops to 8 after
        // landing, except for bottle 4, which keeps it until spoonWork2 sets 14.
        GameObject.Find("cap" + chem).GetComponent<SpriteRenderer>().sortingOrder = 16;
        GameObject.Find("chem" + chem).GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("chem" + chem).GetComponent<BoxCollider>().enabled = false;
        // The DOTween jump and the iTween spin below run together on one cap; iTween.Stop later
        // ends only the spin, not the jump.
        GameObject.Find("cap" + chem).transform.DOLocalJump(CapPos[chem], 1f, 1, 1f);
       
        Hashtable args2 = new Hashtable();
        args2.Add("z", -360f);
        args2.Add("speed", 600f);
        args2.Add("islocal", true);
        // An endless relative spin of -360 degrees per loop, cut off by the timed wait rather than
        // by a loop count.
        args2.Add("looptype", iTween.LoopType.loop);
        iTween.RotateBy(GameObject.Find("cap" + chem), args2);
        GameObject.Find("capSnd").GetComponent<AudioSource>().Play();

        // After 0.8 s the spin is stopped mid-turn, and RotateTo eases the cap back to 0 degrees,
        // so it rests upright whatever angle it stopped at.
        yield return new WaitForSeconds(0.8f);
        iTween.Stop(GameObject.Find("cap" + chem));
        Hashtable args3 = new Hashtable();
        args3.Add("rotation", new Vector3(0, 0, 0));
        args3.Add("time", 0.3f);
        args3.Add("easetype", iTween.EaseType.easeInOutBack);
        iTween.RotateTo(GameObject.Find("cap" + chem), args3);

        yield return new WaitForSeconds(.5f);
        // Parenting the cap to the shelf keeps it in place while the bottle is dragged away;
        // chmerDropWorking parents it back to the bottle.
        GameObject.Find("cap" + chem).transform.parent = this.gameObject.transform;
        if (chem != 4)
        {
            GameObject.Find("hand1").transform.position = handPos[i_chem];
            GameObject.Find("chem" + chem).AddComponent<Drag>();
            GameObject.Find("cap" + chem).GetComponent<SpriteRenderer>().sortingOrder = 8;

            // The collider comes back only after this wait, so Drag has been attached for a frame
            // before the bottle can be grabbed.
            yield return new WaitForSeconds(0.1f);
            GameObject.Find("chem" + chem).GetComponent<BoxCollider>().enabled = true;

            move_hand(GameObject.Find("chem" + chem).GetComponent<dragValuesContainer>().oldPs, GameObject.Find("chem" + chem).GetComponent<dragValuesContainer>().newPs);
        }
        else
        {
            Debug.Log("indicator spoon");
            GameObject.Find("spoon").GetComponent<BoxCollider>().enabled = true;
            move_hand(GameObject.Find("spoon").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("spoon").GetComponent<dragValuesContainer>().newPs);
        }
    }

    /// <summary>
    /// Shows the looping drag hint: hand2 slides from oldPos to newPos over 1 s and restarts
    /// forever, while hand3 is parked at newPos as the target. Nothing here hides or stops hand2.
    /// </summary>
    private void move_hand(Vector3 oldPos, Vector3 newPos)
    {
        GameObject.Find("hand2").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("hand2").transform.position = oldPos;
        GameObject.Find("hand3").transform.position = newPos;

        Hashtable args1 = new Hashtable();
        args1.Add("position", newPos);
        args1.Add("time", 1f);
        args1.Add("easetype", iTween.EaseType.linear);
        args1.Add("looptype", iTween.LoopType.loop);

        iTween.MoveTo(GameObject.Find("hand2"), args1);
    }

    /// <summary>
    /// Pours bottle i_chem after it is dragged: it tilts the bottle to 100 degrees and plays the
    /// pour effect while that bottle's liquid layer shrinks to zero over 3 s. It then tilts the
    /// bottle back, moves it to GameManager.Instance.is_old_position and jumps the cap home. Each
    /// wait runs slightly longer than the tween before it, so the steps do not overlap.
    /// </summary>
    private IEnumerator chmerDropWorking()
    {
        yield return new WaitForSeconds(0.1f);

        Hashtable args2 = new Hashtable();
        args2.Add("z", 100f);
        args2.Add("time", .5f);
        args2.Add("easetype", iTween.EaseType.easeInBack);
        iTween.RotateTo(GameObject.Find("chem" + i_chem), args2);

        yield return new WaitForSeconds(.55f);

        Debug.Log("playParticle");
        playPart.Play();
        GameObject.Find("waterpour").GetComponent<AudioSource>().Play();
        Hashtable args3 = new Hashtable();
        args3.Add("scale", new Vector3(0, 0, 0));
        args3.Add("time", 3f);
        args3.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleTo(GameObject.Find("chemical layer" + i_chem), args3);

        yield return new WaitForSeconds(3.1f);

        MainPage.CompleteParticles();
        Debug.Log("set false particle");
        playPart.Stop();
        MainPage.ClickSounds();
        MainPage.apriciationSounds();

        GameObject.Find("waterpour").GetComponent<AudioSource>().Stop();
        Hashtable args4 = new Hashtable();
        args4.Add("z", 0f);
        args4.Add("time", .5f);
        args4.Add("easetype", iTween.EaseType.easeOutBack);

        iTween.RotateTo(GameObject.Find("chem" + i_chem), args4);

        yield return new WaitForSeconds(.55f);
        Hashtable args5 = new Hashtable();
        args5.Add("position", GameManager.Instance.is_old_position);
        args5.Add("time", 1f);
        args5.Add("Easetype", iTween.EaseType.easeInOutBack);

        iTween.MoveTo(GameObject.Find("chem" + i_chem), args5);

        yield return new WaitForSeconds(1f);
        GameObject.Find("cap" + i_chem).GetComponent<SpriteRenderer>().sortingOrder = 11;
        GameObject.Find("cap" + i_chem).transform.DOLocalJump(capOldPos[i_chem], 1, 1, 1);

        yield return new WaitForSeconds(1.1f);

        // The cap is reparented only after its 1 s jump has ended, so from here on the cap and the
        // bottle move together.
        GameObject.Find("cap" + i_chem).transform.parent = GameObject.Find("chem" + i_chem).transform;
        GameObject.Find("Drag & Drop").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.2f);
        // Bottles run 0 to 3. For example, with i_chem at 1 it becomes 2, hand1 moves to
        // handPos[2] and only bottle 2's button is turned on. After bottle 3 the else branch runs
        // instead.
        if (i_chem < 3)
        {
            i_chem++;
            GameObject.Find("hand1").transform.position = handPos[i_chem];
            GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("clickhere").GetComponent<AudioSource>().Play();

            GameObject.Find("chem" + i_chem).GetComponent<tk2dButton>().enabled = true;
        }
        else
        {
            Debug.Log("nextWork");
            Debug.Log("playBowlParticle");
            Hashtable args6 = new Hashtable();
            args6.Add("Scale", new Vector3(1f, 1f, 1f));
            args6.Add("time", 4f);
            args6.Add("easetype", iTween.EaseType.linear);
            // The bowl grows to full scale over 4 s; the two waits below total 6 s before the
            // bubbling sound stops.
            iTween.ScaleTo(GameObject.Find("bowl chemical"), args6);
            GameObject.Find("bubbles").GetComponent<AudioSource>().Play();

            yield return new WaitForSeconds(4f);
            Debug.Log("play bubles");

            yield return new WaitForSeconds(2f);
            MainPage.CompleteParticles();
            Debug.Log("stop particles + bubbles");
            GameObject.Find("bubbles").GetComponent<AudioSource>().Stop();

            yield return new WaitForSeconds(0.2f);
            GameObject.Find("spoon").AddComponent<Drag>();

            yield return new WaitForSeconds(0.1f);
            GameObject.Find("spoon").GetComponent<BoxCollider>().enabled = true;
            move_hand(GameObject.Find("spoon").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("spoon").GetComponent<dragValuesContainer>().newPs);

        }
    }

    /// <summary>
    /// Scoops from the bowl: it dips the spoon, hides the bubbles, and over 1 s shrinks the bowl
    /// liquid to (0.8, 0.6) while the spoon's chemical grows to full size. It then lifts the spoon,
    /// sets up its next drag and unlocks bottle 4.
    /// </summary>
    private IEnumerator spoonWork1()
    {
        yield return new WaitForSeconds(0.1f);
        Hashtable args1 = new Hashtable();
        args1.Add("x", -0.43f);
        args1.Add("y", -1.79f);
        args1.Add("islocal", true);
        args1.Add("time", 1f);
        args1.Add("easetype", iTween.EaseType.linear);
        // islocal makes these coordinates local to the spoon's parent; the later lift to -0.35,
        // -1.18 leaves it out and so is in world space.
        iTween.MoveTo(GameObject.Find("spoon"), args1);

        yield return new WaitForSeconds(1.0f);
        for (int i = 1; i <= 7; i++)
        {
            // GameObject.Find returns only active objects, so bubble_1 to bubble_7 must all be
            // active here or the call fails on the missing one.
            GameObject.Find("bubble_" + i).SetActive(false);
        }
        Hashtable args2 = new Hashtable();
        args2.Add("Scale", new Vector3(0.8f, 0.6f, 1));
        args2.Add("time", 1f);
        args2.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleTo(GameObject.Find("bowl chemical"), args2);

        Hashtable args3 = new Hashtable();
        args3.Add("Scale", new Vector3(1f, 1f, 1));
        args3.Add("time", 1f);
        args3.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleTo(GameObject.Find("chemical spoon"), args3);

        yield return new WaitForSeconds(1.0f);

        Hashtable args4 = new Hashtable();
        args4.Add("x", -0.35f);
        args4.Add("y", -1.18f);
        args4.Add("time", 1f);
        args4.Add("easetype", iTween.EaseType.easeInOutBack);
        iTween.MoveTo(GameObject.Find("spoon"), args4);

        yield return new WaitForSeconds(1.2f);

        GameObject.Find("spoon").GetComponent<SpriteRenderer>().sortingOrder = 7;
        GameObject.Find("chemical spoon").GetComponent<SpriteRenderer>().sortingOrder = 8;
        GameObject.Find("spoon").AddComponent<Drag>();
        // The spoon's drag values are replaced for its second drag; oldPs and newPs also become
        // the start and end of the hint that move_hand shows.
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().Gx = 1.35f;
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().Lx = 2.2f;
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().Gy = -1.15f;
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().Ly = -0.5f;
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().pos = new Vector3(1.66f, -1, 0);
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().rect2cont = false;
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().oldPs = new Vector3(0.66f, -1.18f, 0);
        GameObject.Find("spoon").GetComponent<dragValuesContainer>().newPs = new Vector3(1.95f, -1.25f, 0);

        yield return new WaitForSeconds(0.1f);

      Debug.Log("indicator magic botle");
        GameObject.Find("clickhere").GetComponent<AudioSource>().Play();
        // Only bottle 4's button is enabled; opening it through openCapChem(4) then enables the
        // spoon's collider and its hint.
        GameObject.Find("chem4").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand1").transform.position = handPos[4];
        GameObject.Find("hand1").GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Pours the spoon into bottle 4: it tilts the spoon to 53 degrees and moves the chemical from
    /// "chemical spoon" to "chemical layer4" over 3 s. It then levels and parks the spoon, closes
    /// cap 4, shrinks this whole shelf away, grows "medicine" and makes magic1 draggable.
    /// </summary>
    private IEnumerator spoonWork2()
    {
        yield return new WaitForSeconds(0.1f);
        Hashtable args1 = new Hashtable();
        args1.Add("z", 53f);
        args1.Add("time", 0.5f);
        args1.Add("easetype", iTween.EaseType.linear);
        iTween.RotateTo(GameObject.Find("spoon"), args1);
        yield return new WaitForSeconds(0.6f);
        GameObject.Find("waterpour").GetComponent<AudioSource>().Play();
        playpart1.Play();
        Hashtable args2 = new Hashtable();
        args2.Add("Scale", new Vector3(0, 0, 1));
        args2.Add("time", 3f);
        args2.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleTo(GameObject.Find("chemical spoon"), args2);

        Hashtable args3 = new Hashtable();
        args3.Add("Scale", new Vector3(1, 1, 1f));
        args3.Add("time", 3f);
        args3.Add("easetype", iTween.EaseType.linear);
        iTween.ScaleTo(GameObject.Find("chemical layer4"), args3);

        yield return new WaitForSeconds(3.1f);

        GameObject.Find("waterpour").GetComponent<AudioSource>().Stop();
        playpart1.Stop();
        Hashtable args4 = new Hashtable();
        args4.Add("z", 0f);
        args4.Add("time", 0.5f);
        args4.Add("easetype", iTween.EaseType.linear);
        iTween.RotateTo(GameObject.Find("spoon"), args4);
        yield return new WaitForSeconds(0.6f);

        Hashtable args5 = new Hashtable();
        args5.Add("x", -1.82f);
        args5.Add("y", -2.2f);
        args5.Add("time", 1f);
        args5.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(GameObject.Find("spoon"), args5);

        yield return new WaitForSeconds(1);

        // Cap 4 returns to capOldPos[4] and is reparented to chem4 only after the 1 s jump, with
        // 0.1 s to spare.
        GameObject.Find("cap4").transform.DOLocalJump(capOldPos[4], 1, 1, 1);

        yield return new WaitForSeconds(1.1f);
        GameObject.Find("cap4").GetComponent<SpriteRenderer>().sortingOrder = 14;
        GameObject.Find("cap4").transform.parent = GameObject.Find("chem4").transform;

        yield return new WaitForSeconds(1f);

        GameObject.Find("pop_up_close").GetComponent<AudioSource>().Play();
        Hashtable args6 = new Hashtable();
        args6.Add("scale", new Vector3(0, 0, 0));
        args6.Add("time", 1f);
        args6.Add("easetype", iTween.EaseType.easeInOutBack);
        // Scaling this object to zero hides the shelf together with every child, including any
        // caps still parented to it.
        iTween.ScaleTo(this.gameObject, args6);

        yield return new WaitForSeconds(1f);

        MainPage.CompleteParticles();
        Debug.Log("show particl");

        Hashtable args7 = new Hashtable();
        args7.Add("scale", new Vector3(1, 1, 1));
        args7.Add("time", 1f);
        args7.Add("Easetype", iTween.EaseType.linear);

        iTween.ScaleTo(GameObject.Find("medicine"), args7);

        yield return new WaitForSeconds(1.2f);
        Debug.Log("show indicator magic to mermaids");
        GameObject.Find("magic1").AddComponent<Drag>();

        yield return new WaitForSeconds(0.1f);
        GameObject.Find("magic1").GetComponent<BoxCollider>().enabled = true;
        move_hand(GameObject.Find("magic1").GetComponent<dragValuesContainer>().oldPs, GameObject.Find("magic1").GetComponent<dragValuesContainer>().newPs);
    }
}
