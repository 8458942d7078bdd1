/*
 * Runs the level-selection screen: it unlocks level buttons from saved preferences, pages a scroll
 * strip between four level cards, and starts the chosen level. Awake enables sele[1] to sele[4]
 * and hides each one's first child when RemoveAds is nonzero; otherwise it does this only up to
 * the saved unlock count. count tracks the visible card from 1 to 4 and is shared by both scroll
 * methods, which hide the next and back buttons at the ends. selectLevel records the level in
 * PlayerPrefs and loads its scene, routing through build index 8 for level 3 and above when ads
 * are not removed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class levelSelection : MonoBehaviour {
	public GameObject scroll, mask;
	/// <summary>
	/// Only indices 1 to 4 are read, so the array needs at least five entries; element 0 is never
	/// touched here.
	/// </summary>
	public GameObject[] sele;
	int count;
	int sceneIndex,levelSceneOffset;
	// Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("RemoveAds") != 0)
        {
            for (int i = 1; i <= 4; i++)
            {
                sele[i].GetComponent<tk2dButton>().enabled = true;
                sele[i].transform.GetChild(0).gameObject.SetActive(false);
              
            }
        }
        else
        {
            // With unlock 2, sele[1] and sele[2] are enabled and lose their first child. A missing
            // key reads 0, and the loop then runs zero times.
            for (int i = 1; i <= PlayerPrefs.GetInt("unlock"); i++)
            {
                sele[i].GetComponent<tk2dButton>().enabled = true;
                sele[i].transform.GetChild(0).gameObject.SetActive(false);
            }
           
        }
        // mask is shown only when the saved unlock value is exactly 4.
        if (PlayerPrefs.GetInt("unlock") == 4)
        {
            mask.SetActive(true);
        }
    }
	void Start () {
        levelSceneOffset = 3;
        sceneIndex = 0;
		// count starts at 1, the first card, and the scroll methods keep it within 1 to 4.
		count = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void moveScrollForwrd()
    {
        GameObject.Find("back button").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("back button").GetComponent<SpriteRenderer>().enabled = true;
        if (count < 4)
        {
            count++;
            // Each page shifts the strip 10 units left and resets z to 0. For example, going from
            // card 1 to card 2 moves x from 0 to -10, and only sele[2] stays active.
            scroll.transform.position = new Vector3(scroll.transform.position.x - 10, scroll.transform.position.y, 0);
            for (int i = 1; i <= 4; i++)
            {
                if (count != i)
                {
                    sele[i].SetActive(false);
                }
                else
                {
                    sele[i].SetActive(true);
                }
            }
            // Reaching the last card hides and disables next, so count cannot pass 4;
            // moveScrollBack turns it back on.
            if (count == 4)
            {
                GameObject.Find("next button").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("next button").GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
    void moveScrollBack()
    {
        MainPage.ClickSounds();
        GameObject.Find("next button").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("next button").GetComponent<SpriteRenderer>().enabled = true;
        if (count >1)
        {
            count--;
            // This mirrors the forward step: +10 on x and one card back, never below 1.
            scroll.transform.position = new Vector3(scroll.transform.position.x + 10, scroll.transform.position.y, 0);
            for (int i = 1; i <= 4; i++)
            {
                if (count != i)
                {
                    sele[i].SetActive(false);
                }
                else
                {
                    sele[i].SetActive(true);
                }
            }
            if (count == 1)
            {
                GameObject.Find("back button").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("back button").GetComponent<SpriteRenderer>().enabled = false;
            }
        }
    }
    //********************* SELECT LEVEL *******************//
    IEnumerator selectLevel(int level)
    {
        MainPage.ClickSounds();
        // The level's build index is only logged.
        sceneIndex = level + levelSceneOffset;
        // Locking navigation and all level buttons keeps a second selection from starting during
        // the half-second wait.
        GameObject.Find("back button").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("next button").GetComponent<tk2dButton>().enabled = false;
        for (int i = 1; i <= 4; i++)
        {
            sele[i].GetComponent<tk2dButton>().enabled = false;
        }
        // The choice is saved before any scene load, on every branch below.
        PlayerPrefs.SetInt("level",level);
        if (PlayerPrefs.GetInt("RemoveAds")!= 0)
        {
            yield return new WaitForSeconds(.5f);
            SceneManager.LoadScene("level_" + level);
        }
        else
        {
            // Without RemoveAds, levels 1 and 2 load directly, and level 3 and above take the else
            // path.
            if (level < 3)
            {
               
                yield return new WaitForSeconds(.5f);
                SceneManager.LoadScene("level_" + level);
            }
            else//*********** ADS *************//
            {
                yield return new WaitForSeconds(.5f);
                Debug.Log(sceneIndex);
                // Example: level 3 logs sceneIndex 6, stores level_3 in the static
                // DProjectManager.loadSceneNumber, and then loads build index 8 instead of the
                // level scene itself.
                DProjectManager.loadSceneNumber = "level_" + level;
                SceneManager.LoadScene(8); 
            }
        }
    }
    IEnumerator goBack()
    {
        GameObject.Find("back").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(1);
    }
 
}
