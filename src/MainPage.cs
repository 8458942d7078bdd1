/*
 * Drives the main menu and provides static sound and particle helpers that the level scripts also
 * call. Awake hides the ad-free offer when the RemoveAds preference is 1. Start plays the logo
 * sound and begins a coroutine that switches the ultrasound animator off and on in a repeating
 * three-second cycle. mainBtns takes a button code: 1 locks every menu button and loads build
 * index 2 after a second, while 2 and 3 mute or restore the global volume and swap the music
 * button's sprite. The static helpers look up objects by fixed names in whatever scene is loaded,
 * so any scene that calls them must contain those objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class MainPage : MonoBehaviour {
    public GameObject ultraSound;
    public GameObject[] butons;
    public Sprite musicOn;
    public Sprite musicOff;
    public GameObject adsfree;
    /// <summary>
    /// These hold the clip most recently loaded by the matching static helper, and each call
    /// overwrites its field.
    /// </summary>
    public static AudioClip appreciationClip, clickClip, effectClip,moveClip;

    void Awake()
    {
        //***************** CHECL FOR PURCHASE IS DONE OR NOT ******************//
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            adsfree.SetActive(false);
        }
    }
    void Start()
    {
        //***************** ENABLE ULTRASOUND FORWARD AND BACKWARD ******************//
        GameObject.Find("logo").GetComponent<AudioSource>().Play();
        StartCoroutine("moveUltraSoundMachine");
    }
    void Update()
    {
    
    }
	IEnumerator moveUltraSoundMachine()
    {
        yield return new WaitForSeconds(1f);
        // Timeline of one run: the animator plays for 1 s, is frozen for 1 s, then plays again for
        // 1 s.
        ultraSound.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(1f);
        ultraSound.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1f);
        // Each run ends by starting a fresh copy of this coroutine and replaying the logo sound,
        // so the three-second cycle repeats for the life of the object.
        StartCoroutine("moveUltraSoundMachine");
        GameObject.Find("logo").GetComponent<AudioSource>().Play();
    }
    //***************** START MAINPAGE BUTTONS ******************//
    IEnumerator mainBtns(int btn)
    {
        MainPage.ClickSounds();
        MainPage.apriciationSounds();
        MainPage.CompleteParticles();
        if (btn == 1)
        {
            //***************** When player click on start button then button will be deactivate ******************//
            for (int i = 0; i < butons.Length; i++)
            {
                // Disabling every button before the 1 s wait stops further presses, including a
                // second start, while the scene load is pending.
                butons[i].GetComponent<tk2dButton>().enabled = false;
            }
            yield return new WaitForSeconds(1f);
            SceneManager.LoadScene(2);
            //***************** if condtion  MusicOn Button ******************//
        }
        else if (btn == 2)
        {
            // Volume 0 mutes all audio through the global listener. butons[4] gets itemNumber 3,
            // which is the code the next branch handles to restore volume 1, and it shows the
            // musicOff sprite.
            AudioListener.volume = 0;
            butons[4].GetComponent<tk2dButton>().itemNumber = 3;
            butons[4].GetComponent<SpriteRenderer>().sprite = musicOff;

        }
            //***************** if condtion  MusicOff Button ******************//
        else if (btn == 3)
        {
            AudioListener.volume = 1;
            butons[4].GetComponent<tk2dButton>().itemNumber = 2;
            butons[4].GetComponent<SpriteRenderer>().sprite = musicOn;

        }

       
    }
    //***************** ENABLE AUDIO ******************//
    public static void apriciationSounds()
    {
        // Random.Range with integer bounds excludes the upper bound, so a is 1 to 32 and the clip
        // path is Sound/1 through Sound/32.
        int a = Random.Range(1, 33);
        appreciationClip = Resources.Load("Sound/" + a, typeof(AudioClip)) as AudioClip;
        // GameObject.Find returns null when no active object has that name, so calling this in a
        // scene without AppSnd throws at GetComponent.
        GameObject.Find("AppSnd").GetComponent<AudioSource>().clip = appreciationClip;
        GameObject.Find("AppSnd").GetComponent<AudioSource>().Play();
    }

    //***************** ENABLE CLICK AUDIO ******************//
    public static void ClickSounds()
    {
        // a is 1 to 9, which gives Sound/click_1 through Sound/click_9.
        int a = Random.Range(1, 10);
        clickClip = Resources.Load("Sound/click_" + a, typeof(AudioClip)) as AudioClip;
        GameObject.Find("Sndclick").GetComponent<AudioSource>().clip = clickClip;
        GameObject.Find("Sndclick").GetComponent<AudioSource>().Play();
    }
    public static void effectSounds()
    {
        // a is 1 to 6, so one of Sound/effect1 to Sound/effect6 plays on the effclick source.
        int a = Random.Range(1, 7);
        effectClip = Resources.Load("Sound/effect" + a, typeof(AudioClip)) as AudioClip;
        GameObject.Find("effclick").GetComponent<AudioSource>().clip = effectClip;
        GameObject.Find("effclick").GetComponent<AudioSource>().Play();
    }
    //***************** PLAY MOVE INSTRUMENT AUDIO ******************//
    public static void moveSounds()
    {
        // Same scheme as effectSounds: one of Sound/move1 to Sound/move6 plays on the moveclick
        // source.
        int a = Random.Range(1, 7);
        moveClip = Resources.Load("Sound/move" + a, typeof(AudioClip)) as AudioClip;
        GameObject.Find("moveclick").GetComponent<AudioSource>().clip = moveClip;
        GameObject.Find("moveclick").GetComponent<AudioSource>().Play();
    }
    //***************** ENABEL APPLAUSE PARTICLE ON COMPLETE CURRENT WORK ******************//
    public static void CompleteParticles()
    {
        // a is 1 to 5, so one of Hit_01 to Hit_05 plays; the literal 0 in the name supplies the
        // leading zero.
        int a = Random.Range(1, 6);
        GameObject.Find("Hit_0" + a).GetComponent<ParticleSystem>().Play();
    }
    public static void SceneCompleteParticles()
    {
        int a = Random.Range(1, 6);
        // Picks one of Line_001 to Line_005 the same way.
        GameObject.Find("Line_00" + a).GetComponent<ParticleSystem>().Play();
    }
}
