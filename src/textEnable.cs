/*
 * Animates a UI Text when enabled: it counts down from startVal behind the prefix in value,
 * restarting at startVal after reaching zero, then after i_wait seconds blanks the text and 0.3
 * seconds later shows a random final number.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class textEnable : MonoBehaviour {
    public int startVal;
    public int endVal;
    float val;
    int finalVal;
    float waitingVal;
    public float i_wait;
    public bool b_start;
    public string value;
    // Use this for initialization
    void OnEnable()
    {

        // The int overload excludes the upper bound, so with endVal below startVal the result
        // falls in [endVal, startVal).
        finalVal = UnityEngine.Random.Range(endVal, startVal);
        waitingVal = 0;
        b_start = false;
        val = startVal;
        gameObject.GetComponent<Text>().text = "" + value + startVal;

    }

    // Update is called once per frame
    void Update () {
       
        waitingVal += Time.deltaTime;
        if (!b_start)
        {
            if (val > 0)
            {
                // Drops about five units per second.
                val -= Time.deltaTime * 5f;
                gameObject.GetComponent<Text>().text = "" + value + (int)val;
            }
            else
            {
                val = startVal;
            }

            if (waitingVal >= i_wait)
            {

                // Setting the flag stops the countdown and schedules showText only once per
                // enable.
                b_start = true;
                gameObject.GetComponent<Text>().text = "";
                Invoke("showText", 0.3f);
                
            }

           
        }
        	
	}

    void showText()
    {

        	gameObject.GetComponent<Text>().text = "" + value + finalVal;

    }
}
