/*
 * Builds the level selection: four level pages on a scroll, a lock child on each, and demo scripts
 * on pages 2 to 4. The tests check that the stored "unlock" value opens pages, that next and back
 * move the scroll one page at a time and run each page's demo, and which scene each choice loads.
 * With RemoveAds set, the later level loads directly instead of going through scene 8 first.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : SceneTest
{
    static void Selection()
    {
        GameObject selection = new GameObject("levelSelection");
        GameObject scroll = Prop("scroll");
        GameObject mask = Prop("mask");
        mask.SetActive(false);
        GameObject[] sele = new GameObject[5];
        // Slot 0 is a separate page above the row; levels 1 to 4 are 10 units apart under the
        // scroll, and only level1 starts active.
        sele[0] = Prop("page0", 0, 10);
        for (int i = 1; i <= 4; i++)
        {
            sele[i] = Prop("level" + i, (i - 1) * 10, 0, scroll);
            Button(sele[i], selection, "selectLevel", i, false);
            // The lock is child 0 of its page, which Open relies on.
            Prop("lock" + i, 0, 0, sele[i]);
            sele[i].SetActive(i == 1);
        }
        GameObject probe = Prop("probe", 0, 1, sele[2]);
        // The probe's Animator starts off; showing page 2 is expected to turn it on.
        probe.AddComponent<Animator>().enabled = false;
        Script<select2>(sele[2], s => s.ultraSoundMouse = probe);
        Script<select3>(sele[3], s => s.baby = Prop("baby", 0, 0, sele[3]));
        Script<select4>(sele[4], s =>
        {
            s.injuction = Prop("injuction", 0, 0, sele[4]);
            s.push = Prop("push", 0, 0, s.injuction);
            s.medicen = Prop("medicen", 0, 0, sele[4]);
            s.ind = Prop("ind", 0, 0, sele[4]);
            s.lips = Prop("lips", 0, 0, sele[4]);
            s.closeEyes = Prop("closeEyes", 0, 0, sele[4]);
            s.cry = Prop("cry", 0, 0, sele[4]);
            // cry starts hidden; the page 4 demo is expected to show it.
            s.cry.SetActive(false);
        });
        Button(Prop("next button", 3, -4), selection, "moveScrollForwrd", 0);
        // The back button starts hidden and disabled, since the scroll begins on the first page.
        Button(Prop("back button", -3, -4), selection, "moveScrollBack", 0, false).GetComponent<SpriteRenderer>().enabled = false;
        Button(Prop("back", -3, 4), selection, "goBack", 0);
        Script<levelSelection>(selection, s =>
        {
            s.scroll = scroll;
            s.mask = mask;
            s.sele = sele;
        });
    }

    /// <summary>
    /// An open page must have its button enabled and its lock hidden; this asserts that the two
    /// agree and returns the button state.
    /// </summary>
    static bool Open(int level)
    {
        GameObject page = GameObject.Find("levelSelection").GetComponent<levelSelection>().sele[level];
        bool open = page.GetComponent<tk2dButton>().enabled;
        Assert.Equal(open, !page.transform.GetChild(0).gameObject.activeSelf);
        return open;
    }

    [Fact]
    public void UnlockedLevelsOpenAndChoosingOneLoadsItByName()
    {
        // With unlock 2, pages 1 and 2 open and 3 and 4 stay locked.
        PlayerPrefs.SetInt("unlock", 2);
        Load(3, Selection);
        Assert.True(Open(1) && Open(2));
        Assert.False(Open(3) || Open(4));
        Assert.False(GameObject.Find("levelSelection").GetComponent<levelSelection>().mask.activeSelf);
        // A tap at the origin hits the level1 page; "level" is stored as 1 and scene 4 (level_1)
        // loads.
        Tap(0, 0);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Run(0.5f);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void PagesScrollOneAtATimeAndRunTheirDemos()
    {
        Load(3, Selection);
        Tap("next button");
        // One page is 10 units, so the scroll sits at -10 on page 2.
        Assert.Equal(-10f, At("scroll").x, 3);
        Assert.True(GameObject.Find("probe").GetComponent<Animator>().enabled);
        // Find returns null here because level1 is inactive; it is active again after scrolling
        // back.
        Assert.Null(GameObject.Find("level1"));
        Assert.True(Sprite("back button").enabled);

        Tap("next button");
        Assert.Equal(new Vector3(-0.1f, -0.01f, 0), At("baby"));
        float lowest = 0;
        int restarts = 0;
        // 230 steps of 0.02 s. Clamp(y, -1, lowest) keeps the lowest y seen, floored at -1. An
        // upward jump of more than 0.5 in one step counts as a restart of the baby's drop, and
        // exactly two are expected.
        for (int frame = 0; frame < 230; frame++)
        {
            float y = At("baby").y;
            Run(0.02f);
            lowest = Mathf.Clamp(At("baby").y, -1f, lowest);
            if (At("baby").y > y + 0.5f) restarts++;
        }
        Assert.True(lowest < -0.7f);
        Assert.Equal(2, restarts);

        Tap("next button");
        // On the last page, the next button is hidden and disabled.
        Assert.False(Sprite("next button").enabled);
        Assert.False(GameObject.Find("next button").GetComponent<tk2dButton>().enabled);
        Run(2.2f);
        Assert.True(GameObject.Find("cry").activeSelf);
        Assert.Null(GameObject.Find("lips"));
        Run(4.1f);
        Assert.Equal(0f, GameObject.Find("medicen").transform.localScale.x, 3);
        Run(1.9f);
        Assert.Null(GameObject.Find("cry"));
        Assert.Equal(new Vector3(-1.07f, 0.87f, 0), At("injuction"));
        Assert.Equal(1f, GameObject.Find("medicen").transform.localScale.x, 3);
        Run(3.1f);
        Assert.True(GameObject.Find("cry").activeSelf);
        // Going back and forward again restarts the page 4 demo: cry is hidden and lips and
        // closeEyes show.
        Tap("back button");
        Tap("next button");
        Assert.Null(GameObject.Find("cry"));
        Assert.True(GameObject.Find("lips").activeSelf && GameObject.Find("closeEyes").activeSelf);

        // Three backs return the scroll to 0, show level1 and hide the back button.
        for (int i = 0; i < 3; i++) Tap("back button");
        Assert.Equal(0f, At("scroll").x, 3);
        Assert.True(GameObject.Find("level1").activeSelf);
        Assert.False(Sprite("back button").enabled);
        Tap("back");
        Run(1f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LaterLevelsGoThroughTheAdBreakUnlessAdsAreRemoved()
    {
        // A scene 8 with a DProjectManager, so the ad break can pass on to the chosen level.
        EngineHost.sceneBuilders[8] = () => new GameObject("DProjectManager").AddComponent<DProjectManager>();
        PlayerPrefs.SetInt("unlock", 4);
        Load(3, Selection);
        // With unlock 4 the mask is active, unlike the unlock 2 case.
        Assert.True(GameObject.Find("mask").activeSelf);
        Tap("next button");
        Tap("next button");
        Tap(0, 0);
        Run(0.5f);
        // Choosing page 3 loads scene 8 first and then scene 6, level_3.
        Assert.Equal(8, Application.loadedLevel);
        Run(0.1f);
        Assert.Equal(6, Application.loadedLevel);

        PlayerPrefs.SetInt("unlock", 1);
        // With RemoveAds set, page 4 is open even though unlock is 1, and choosing it loads scene
        // 7 directly.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load(3, Selection);
        Assert.True(Open(4));
        for (int i = 0; i < 3; i++) Tap("next button");
        Tap(0, 0);
        Run(0.5f);
        Assert.Equal(7, Application.loadedLevel);
    }
}
