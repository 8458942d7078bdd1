/*
 * Checks the music object that carries over between scenes. The first GamePlayM with SoundInit
 * plays a looping clip and survives a load of scene 2, whose own GamePlayM gets no AudioSource.
 * Loading the menu again destroys it and starts a new one. SoundInit.AudioBegin and the
 * CCAppController music flags are static, so each test sets them before loading.
 */
using UnityEngine;
using Xunit;

public class MusicTests : SceneTest
{
    /// <summary>
    /// One clip instance, so Assert.Same can confirm which clip the music source plays.
    /// </summary>
    static readonly AudioClip Clip = new AudioClip();

    static void MusicScene()
    {
        Script<Audio>(new GameObject("Audio"));
        // SoundClip is set before the object activates, so SoundInit has it at start-up.
        Script<SoundInit>(new GameObject("GamePlayM"), s => s.SoundClip = Clip);
    }

    [Fact]
    public void OneLoopingMusicSurvivesScenesAndTheMenuRestartsIt()
    {
        SoundInit.AudioBegin = false;
        CCAppController.IsMusick = true;
        CCAppController.music = true;
        Load(1, () =>
        {
            MusicScene();
            Script<MusicOn>(Prop("musicOn"));
            Script<BgSoundScript>(Prop("bgSound"));
        });
        GameObject first = GameObject.Find("GamePlayM");
        AudioSource music = first.GetComponent<AudioSource>();
        Assert.True(music.isPlaying && music.loop);
        Assert.Same(Clip, music.clip);
        Assert.True(GameObject.Find("musicOn").GetComponent<AudioSource>().isPlaying);

        GameObject second = null;
        // The builder runs inside Load, so the new object is captured through the closure.
        Load(2, () => second = Script<SoundInit>(new GameObject("GamePlayM"), s => s.SoundClip = Clip).gameObject);
        // Unity's bool conversion on first is false once the object is destroyed; here it must
        // still exist and still play.
        Assert.True(first && music.isPlaying);
        Assert.Null(second.GetComponent<AudioSource>());
        Assert.NotNull(GameObject.Find("bgSound"));

        Load(1, MusicScene);
        // False here means the first music object has been destroyed by the return to the menu.
        Assert.False(first);
        Assert.True(GameObject.Find("GamePlayM").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void MusicSwitchedOffStartsNoMusic()
    {
        SoundInit.AudioBegin = false;
        CCAppController.IsMusick = false;
        CCAppController.music = false;
        Load(1, () =>
        {
            MusicScene();
            Script<MusicOn>(Prop("musicOn"));
        });
        Assert.Null(GameObject.Find("GamePlayM").GetComponent<AudioSource>());
        Assert.False(GameObject.Find("musicOn").GetComponent<AudioSource>().isPlaying);
        Assert.False(SoundInit.AudioBegin);
        // The flags are static, so they are put back to on and later tests don't start with music
        // off.
        CCAppController.IsMusick = true;
        CCAppController.music = true;
    }
}
