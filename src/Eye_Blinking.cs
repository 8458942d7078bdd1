using UnityEngine;

/// <summary>
/// On the closed-eyes sprite: while enabled it shows the sprite for blinkTime once every interval
/// seconds.
/// </summary>
public class Eye_Blinking : MonoBehaviour {

	public float interval = 3f;
	public float blinkTime = 0.15f;
	float timer;

	void OnEnable () {
		timer = 0;
	}

	void Update () {
		timer += Time.deltaTime;
		GetComponent<SpriteRenderer> ().enabled = timer >= interval;
		if (timer >= interval + blinkTime)
			timer = 0;
	}
}
