using UnityEngine;

public class Audio : MonoBehaviour
{
	void Awake()
	{
		// Drops a leftover GamePlayM and clears AudioBegin so a SoundInit may start music again.
		var PauseIntro = GameObject.Find ("GamePlayM"); 
		if (PauseIntro)
		{
			SoundInit.AudioBegin = false;
			Destroy(PauseIntro);
		}
	}
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
	}
}
