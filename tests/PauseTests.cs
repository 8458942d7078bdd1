/*
 * Builds a small level_4 scene with a pause overlay and checks that Escape shows it and sets
 * timeScale to 0. While paused, the tray's tween stays still and the tool gets no Drag. A tap
 * elsewhere does not resume; tapping play sets time back to 1 and removes the overlay, and the
 * tray then finishes its move and the tool is armed.
 */
using UnityEngine;
using Xunit;

public class PauseTests : SceneTest
{
    [Fact]
    public void EscapePausesWaitsAndTweensUntilPlayIsPressed()
    {
        Load(7, () =>
        {
            Props("hand2", "hand3");
            Prop("tray1", 10, 0);
            GameObject tool = Prop("cordClampTool", 10, 0, GameObject.Find("tray1"));
            tool.AddComponent<BoxCollider>().enabled = false;
            tool.AddComponent<dragValuesContainer>();
            Script<level_4>(new GameObject("level_4"));
            GameObject off = Prop("off");
            // The play button sits under the overlay and gets a Collider2D as its tap target.
            Prop("play", 0, -2, off).AddComponent<Collider2D>();
            Script<ToPlay>(GameObject.Find("play"), p => p.parent = off);
            // Deactivated only after ToPlay has been added, so the overlay starts hidden.
            off.SetActive(false);
            Script<MultiRes>(new GameObject("MultiRes"), r => { r.current = 7; r.off = off; });
        });
        Assert.Equal(0.5625f, Camera.main.aspect);
        Run(0.5f);
        EngineHost.Key(KeyCode.Escape, true);
        EngineHost.Frame();
        EngineHost.Key(KeyCode.Escape, false);
        Assert.True(GameObject.Find("off").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // Recorded so the 3 s run can show the tray tween does not move while time is stopped.
        float x = At("tray1").x;
        Run(3f);
        Assert.Equal(x, At("tray1").x);
        Assert.Null(GameObject.Find("cordClampTool").GetComponent<Drag>());

        // A tap away from the play button must leave the game paused.
        Tap(5, 5);
        Assert.Equal(0f, Time.timeScale);
        Tap("play");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("off"));
        Run(1f);
        // After resuming, the tray finishes at x -0.31 and the tool gains Drag and an enabled
        // collider.
        Assert.Equal(-0.31f, At("tray1").x, 3);
        Assert.NotNull(GameObject.Find("cordClampTool").GetComponent<Drag>());
        Assert.True(GameObject.Find("cordClampTool").GetComponent<BoxCollider>().enabled);
    }
}
