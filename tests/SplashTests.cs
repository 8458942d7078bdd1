/*
 * Runs the splash scene twice. On a fresh store it seeds "unlock" and "level" to 1, shows the
 * hidden letters and opens the menu between 1.8 and 3.1 s. Values already stored are left
 * unchanged.
 */
using UnityEngine;
using Xunit;

public class SplashTests : SceneTest
{
    static readonly string[] Letters = { "T", "I", "k", "t2", "logo", "K2" };

    static void Splash()
    {
        // Every letter starts hidden, so the later check shows the splash enabled each one.
        foreach (string letter in Letters) Prop(letter).GetComponent<SpriteRenderer>().enabled = false;
        Prop("splash").AddComponent<SplashScript>();
    }

    [Fact]
    public void FirstLaunchSeedsProgressShowsTheLettersAndOpensTheMenuWhileStoredProgressIsKept()
    {
        Load(0, Splash);
        Run(1.8f);
        Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        foreach (string letter in Letters) Assert.True(Sprite(letter).enabled, letter);
        Assert.Equal(0, Application.loadedLevel);
        Run(1.3f);
        Assert.Equal(1, Application.loadedLevel);

        // Stored progress set before the second load must survive it.
        PlayerPrefs.SetInt("unlock", 3);
        PlayerPrefs.SetInt("level", 2);
        Load(0, Splash);
        Run(0.1f);
        Assert.Equal(3, PlayerPrefs.GetInt("unlock"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
    }
}
