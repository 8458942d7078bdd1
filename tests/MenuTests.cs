/*
 * Builds the main menu and checks its logo sound and animation, the music toggle, the story
 * button, the stored ad setting and the Escape key. The builds counter counts calls to Menu, so
 * the Escape test can see the menu scene being rebuilt. Static CCAppController fields are set to
 * stale values before one load to show that the menu resets them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    static readonly Sprite MusicOn = new Sprite(), MusicOff = new Sprite();
    /// <summary>
    /// Incremented on every Menu build; the Escape test zeroes it and then expects exactly one
    /// rebuild.
    /// </summary>
    static int builds;

    static void Menu()
    {
        builds++;
        Prop("logo");
        Prop("ultrasound").AddComponent<Animator>();
        Prop("adsfree");
        GameObject menu = new GameObject("MainPage");
        GameObject[] butons = new GameObject[5];
        // Five buttons, 2 units apart on x at y -3, all sending mainBtns to the menu object.
        for (int i = 0; i < 5; i++) butons[i] = Prop("button" + i, i * 2, -3);
        Button(butons[0], menu, "mainBtns", 1);
        for (int i = 1; i < 4; i++) Button(butons[i], menu, "mainBtns", 4);
        // The music button starts at item 2; each tap is expected to flip it between 2 (on) and 3
        // (off).
        Button(butons[4], menu, "mainBtns", 2);
        Script<MainPage>(menu, m =>
        {
            m.ultraSound = GameObject.Find("ultrasound");
            m.butons = butons;
            m.musicOn = MusicOn;
            m.musicOff = MusicOff;
            m.adsfree = GameObject.Find("adsfree");
        });
        // MultiRes with current 1; the test expects a camera aspect of 0.5625, which is 9 by 16.
        Script<MultiRes>(new GameObject("MultiRes"), r => r.current = 1);
    }

    [Fact]
    public void MenuPlaysItsLogoTogglesMusicAndStartsTheStory()
    {
        Load(1, Menu);
        Assert.True(GameObject.Find("logo").GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("adsfree").activeSelf);
        // The ultrasound Animator is still off at 1.05 s and on by 2.05 s.
        Run(1.05f);
        Assert.False(GameObject.Find("ultrasound").GetComponent<Animator>().enabled);
        Run(1f);
        Assert.True(GameObject.Find("ultrasound").GetComponent<Animator>().enabled);
        // The sound is stopped by hand to check that the menu starts the logo sound again within a
        // second.
        GameObject.Find("logo").GetComponent<AudioSource>().Stop();
        Run(1f);
        Assert.True(GameObject.Find("logo").GetComponent<AudioSource>().isPlaying);

        tk2dButton music = GameObject.Find("button4").GetComponent<tk2dButton>();
        Tap("button4");
        // Muting sets the listener volume to 0, item 3 and the off sprite; the second tap restores
        // volume 1, item 2 and the on sprite.
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(3, music.itemNumber);
        Assert.Same(MusicOff, Sprite("button4").sprite);
        Tap("button4");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(2, music.itemNumber);
        Assert.Same(MusicOn, Sprite("button4").sprite);

        Tap("button0");
        AudioSource click = GameObject.Find("Sndclick").GetComponent<AudioSource>();
        Assert.True(click.isPlaying);
        Assert.StartsWith("click_", click.clip.name);
        Assert.NotNull(GameObject.Find("AppSnd").GetComponent<AudioSource>().clip);
        // At least one of Hit_01 to Hit_05 must be playing; which one is not fixed.
        Assert.Contains(Enumerable.Range(1, 5), i => GameObject.Find("Hit_0" + i).GetComponent<ParticleSystem>().isPlaying);
        for (int i = 0; i < 5; i++) Assert.False(GameObject.Find("button" + i).GetComponent<tk2dButton>().enabled);
        // The story scene loads between 0.9 and 1.1 s after the tap.
        Run(0.9f);
        Assert.Equal(1, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void PurchasedRemoveAdsHidesTheAdsFreeButton()
    {
        // Set before Load, so the menu reads it during start-up.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load(1, Menu);
        Assert.False(GameObject.Find("MainPage").GetComponent<MainPage>().adsfree.activeSelf);
    }

    [Fact]
    public void MenuResetsTheGameStateSetsTheAspectAndEscapeReloadsIt()
    {
        // Stale values from an earlier game; loading the menu must clear gameOver, Bscore and
        // backScreen and set scene to 3.
        CCAppController.gameOver = true;
        CCAppController.Bscore = 5;
        CCAppController.scene = 0;
        CCAppController.backScreen = true;
        Load(1, Menu);
        Assert.False(CCAppController.gameOver);
        Assert.Equal(0, CCAppController.Bscore);
        Assert.Equal(3, CCAppController.scene);
        Assert.False(CCAppController.backScreen);
        Assert.Equal(0.5625f, Camera.main.aspect);

        builds = 0;
        // Escape is held for two frames and then released; the menu is expected to rebuild once
        // and scene 1 to be the loaded level.
        EngineHost.Key(KeyCode.Escape, true);
        EngineHost.Frame();
        EngineHost.Frame();
        EngineHost.Key(KeyCode.Escape, false);
        Assert.Equal(1, builds);
        Assert.True(CCAppController.chartBoostMainMenu);
        Assert.Equal(1, Application.loadedLevel);
    }
}
