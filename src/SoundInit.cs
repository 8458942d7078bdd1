using UnityEngine;

public class SoundInit : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives scene loads. While it is true, no other SoundInit starts music.
    /// </summary>
    public static bool AudioBegin = false;

    public AudioClip SoundClip;
    [HideInInspector]
    public AudioSource SoundSource;

    void Awake()
    {
        if (!AudioBegin && CCAppController.IsMusick)//check if music is not destroyed and settings enables music
        {
            // Only the instance that passes the check survives scene loads and loops the clip.
            DontDestroyOnLoad(gameObject);
            SoundSource = gameObject.AddComponent<AudioSource>();
            SoundSource.loop = true;
            SoundSource.clip = SoundClip;
            SoundSource.volume = 1;
            SoundSource.Play();
            AudioBegin = true;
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
