/*
 * Checks that tapping next at a level's end raises the unlock pref to one past the finished level
 * only when that level is the highest unlocked, capped at four. The same tap sets gameEnd to 2,
 * disables the button and loads scene 3 after about half a second.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : SceneTest
{
    static void Finish(int unlock, int level, int expected)
    {
        PlayerPrefs.SetInt("unlock", unlock);
        PlayerPrefs.SetInt("level", level);
        Load(5, () => Button(Prop("next", 3.1f, 4), Script<nextLEve>(new GameObject("nextLEve")).gameObject, "gotonextScene", 0));
        Tap("next");
        Assert.Equal(expected, PlayerPrefs.GetInt("unlock"));
        Assert.Equal(2, PlayerPrefs.GetInt("gameEnd"));
        Assert.False(GameObject.Find("next").GetComponent<tk2dButton>().enabled);
        Run(0.4f);
        Assert.Equal(5, Application.loadedLevel);
        Run(0.1f);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void FinishingTheHighestUnlockedLevelUnlocksOneMoreUpToFour()
    {
        Finish(2, 2, 3);
        Finish(3, 2, 3);
        Finish(4, 4, 4);
    }
}
