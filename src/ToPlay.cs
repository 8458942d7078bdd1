using UnityEngine;

public class ToPlay : MonoBehaviour {
    public GameObject parent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Utility.isClicked_2D(GetComponent<Collider2D>()))
        {
            if (CCAppController.volume)
            {
                CCAppController.backScreen = false;
            }
            // Restores normal speed, so time-scaled motion and Time.deltaTime run again.
            Time.timeScale = 1;
            parent.SetActive(false);
        }

    }
}
