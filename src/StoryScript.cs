/*
 * Plays the intro story as one coroutine started from Start: idle sways begin, the background
 * scrolls, a dialog appears, a net drops, catches the mermaid and lifts her away, the boat scene
 * shows, and the next button slides in. Each wait is matched to a tween's time plus its delay, so
 * changing a tween means changing the wait after it. goBack and gotonextScene disable their button
 * before they change scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class StoryScript : MonoBehaviour
{
    /// <summary>
    /// Sways from the start, then is caught by the net and carried off as its child.
    /// </summary>
    public GameObject mermaid;
    public GameObject boatMermaids;
    public GameObject bg;
    public GameObject net;
    // Use this for initialization
    IEnumerator Start()
    {
        Hashtable args1 = new Hashtable();
        args1.Add("z", -7f);
        args1.Add("time", 1f);
        args1.Add("easetype", iTween.EaseType.linear);
        // pingPong makes the sway go back and forth until iTween.Stop ends it when the net lands.
        args1.Add("looptype", iTween.LoopType.pingPong);
        iTween.RotateTo(mermaid, args1);
        Hashtable args3 = new Hashtable();
        args3.Add("z", -2f);
        args3.Add("Time", 1f);
        args3.Add("easetype", iTween.EaseType.linear);
        args3.Add("looptype", iTween.LoopType.pingPong);
        iTween.RotateTo(GameObject.Find("tree 1"), args3);
        Hashtable args4 = new Hashtable();
        args4.Add("z", 2f);
        args4.Add("Time", 1f);
        args4.Add("easetype", iTween.EaseType.linear);
        args4.Add("looptype", iTween.LoopType.pingPong);
        iTween.RotateTo(GameObject.Find("tree 2"), args4);

        Hashtable args2 = new Hashtable();
        args2.Add("y", -8.09f);
        args2.Add("time", 6f);
        args2.Add("delay", 2f);
        args2.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(bg, args2);

        // 8.2 s covers the 2 s delay plus the 6 s scroll above, with 0.2 s to spare.
        yield return new WaitForSeconds(8.2f);
        Debug.Log("dialog sound ");
        GameObject.Find("popupSnd").GetComponent<AudioSource>().Play();


        Hashtable args8 = new Hashtable();
        args8.Add("Scale", new Vector3(1.4f, 1.4f, 1));
        args8.Add("time", 1f);
        args8.Add("easetype", iTween.EaseType.linear);

        iTween.ScaleTo(GameObject.Find("dialog box"), args8);

        yield return new WaitForSeconds(1f);
        GameObject.Find("net").GetComponent<AudioSource>().Play();
        GameObject.Find("boat").GetComponent<AudioSource>().Play();

        Hashtable args9 = new Hashtable();
        args9.Add("y", 9.53f);
        args9.Add("time", 2f);
        args9.Add("Easetype", iTween.EaseType.linear);

        iTween.MoveTo(net, args9);

        yield return new WaitForSeconds(1f);
        MainPage.moveSounds();
        Hashtable args10 = new Hashtable();
        args10.Add("Scale", new Vector3(0, 0, 1));
        args10.Add("time", 1f);
        args10.Add("easetype", iTween.EaseType.linear);

        iTween.ScaleTo(GameObject.Find("dialog box"), args10);
        // 1 s plus 2.2 s outlasts the 2 s net drop, so the net has landed before it switches to
        // its caught look.
        yield return new WaitForSeconds(2.2f);
        net.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("net").GetComponent<AudioSource>().Play();
        iTween.Stop(mermaid);
        // The net's first two children must carry SpriteRenderers; they stand in for the hidden
        // net sprite.
        net.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
        net.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
        Hashtable args5 = new Hashtable();
        args5.Add("y", 8.48f);
        args5.Add("time", 0.1f);
        args5.Add("easetype", iTween.EaseType.linear);

        iTween.MoveTo(net, args5);
        Hashtable args6 = new Hashtable();
        args6.Add("z", 0f);
        args6.Add("time", .1f);
        args6.Add("Easetype", iTween.EaseType.linear);

        iTween.RotateTo(mermaid, args6);

        // Parenting the mermaid to the net at a fixed local offset makes the following net lift
        // carry her up.
        mermaid.transform.parent = net.transform;
        mermaid.transform.localPosition = new Vector3(-0.82f, -9.38f, 0);
        yield return new WaitForSeconds(1f);

        Hashtable args7 = new Hashtable();
        args7.Add("y", 16.87f);
        args7.Add("time", 2f);
        args7.Add("Easetype", iTween.EaseType.linear);

        iTween.MoveTo(net, args7);
        yield return new WaitForSeconds(2f);
        // Deactivating the net also hides the mermaid, which is now its child.
        net.SetActive(false);
        MainPage.CompleteParticles();
        boatMermaids.SetActive(true);
        MainPage.ClickSounds();
        MainPage.apriciationSounds();
        GameObject.Find("laoughEffect").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.2f);

        Hashtable args13 = new Hashtable();
        args13.Add("y", -14.02f);
        args13.Add("time", 6f);
        args13.Add("delay", 2f);
        args13.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(bg, args13);

        // Again the 2 s delay plus the 6 s scroll, plus 0.1 s.
        yield return new WaitForSeconds(8.1f);
        MainPage.SceneCompleteParticles();
        Hashtable args14 = new Hashtable();
        args14.Add("x", 3.1f);
        args14.Add("time", 1f);
        args14.Add("easetype", iTween.EaseType.easeInOutBack);

        iTween.MoveTo(GameObject.Find("next"), args14);




    }

    // Update is called once per frame
    void Update()
    {

    }

    private IEnumerator goBack()
    {
        // Disabling the button first stops repeat presses during the 1 s wait before scene 1
        // loads.
        GameObject.Find("back").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(1);
    }

    private IEnumerator gotonextScene()
    {
        MainPage.ClickSounds();
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        // Stores gameEnd as 1 before scene 3 loads, so the value is saved before the scene
        // changes.
        PlayerPrefs.SetInt("gameEnd", 1);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(3);
    }
}
