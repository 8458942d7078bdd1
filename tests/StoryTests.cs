/*
 * Builds the story scene and plays the rescue with fixed time steps, checking the dialog box
 * scale, the net rising, the mermaid caught in the net, the boat appearing and the next button
 * sliding in. Next must store gameEnd as 1 and open scene 3; back must return to the menu after
 * about a second.
 */
using UnityEngine;
using Xunit;

public class StoryTests : SceneTest
{
    static void Story()
    {
        GameObject story = new GameObject("StoryScript");
        GameObject net = Prop("net", 0, 5);
        // Both net halves start hidden; the catch is expected to show the right half and hide the
        // net's own sprite.
        Prop("net left", 0, 0, net).GetComponent<SpriteRenderer>().enabled = false;
        Prop("net right", 0, 0, net).GetComponent<SpriteRenderer>().enabled = false;
        GameObject boat = Prop("boatMermaids");
        boat.SetActive(false);
        Props("mermaid", "bg", "tree 1", "tree 2", "popupSnd", "boat", "laoughEffect");
        // Zero scale; the dialog is expected at 1.4 by 9.3 s and back to 0 by 11.5 s.
        Prop("dialog box").transform.localScale = Vector3.zero;
        Button(Prop("next", 6, -4), story, "gotonextScene", 0);
        Button(Prop("back", -3, -4), story, "goBack", 0);
        Script<StoryScript>(story, s =>
        {
            s.mermaid = GameObject.Find("mermaid");
            s.boatMermaids = boat;
            s.bg = GameObject.Find("bg");
            s.net = net;
        });
    }

    [Fact]
    public void RescuePlaysToItsEndAndNextOpensTheLevelSelection()
    {
        Load(2, Story);
        GameObject net = GameObject.Find("net"), mermaid = GameObject.Find("mermaid");
        Run(9.3f);
        Assert.Equal(1.4f, GameObject.Find("dialog box").transform.localScale.x, 3);
        Run(2.2f);
        Assert.Equal(0f, GameObject.Find("dialog box").transform.localScale.x, 3);
        // By 11.5 s the net has risen from y 5 to 9.53.
        Assert.Equal(9.53f, net.transform.position.y, 3);
        Run(2.5f);
        // Parenting the mermaid to the net shows she has been caught.
        Assert.Same(net.transform, mermaid.transform.parent);
        Assert.False(net.GetComponent<SpriteRenderer>().enabled);
        // Child 1 is "net right", the second child added under the net.
        Assert.True(net.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
        Run(2f);
        // By 16 s the net is inactive, which also hides the mermaid, and the boat group is active.
        Assert.False(net.activeSelf);
        Assert.False(mermaid.activeInHierarchy);
        Assert.True(GameObject.Find("boatMermaids").activeInHierarchy);
        Run(9f);
        Assert.Equal(3.1f, At("next").x, 3);

        Tap("next");
        // The gameEnd flag is written on the tap itself, before the 0.5 s wait loads scene 3.
        Assert.Equal(1, PlayerPrefs.GetInt("gameEnd"));
        Run(0.5f);
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void BackReturnsToTheMenuAfterASecond()
    {
        Load(2, Story);
        Tap("back");
        Run(0.9f);
        // Still on the story at 0.9 s; the menu, scene 1, has loaded by 1.1 s.
        Assert.Equal(2, Application.loadedLevel);
        Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }
}
