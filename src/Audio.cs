using UnityEngine;

public class Audio : MonoBehaviour
{
	void Awake()
	{
		// Drops a leftover GamePlayM and clears AudioBegin so a SoundInit may start music again.
		var oldMusic = GameObject.Find ("GamePlayM"); 
		if (oldMusic)
		{
			SoundInit.AudioBegin = false;
			Destroy(oldMusic);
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
