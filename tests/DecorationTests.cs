/*
 * Exercises two decoration scripts by stepping scaled time through the SceneTest helpers.
 * moveScript is tried as a jumper that moves once after its wait and as a fish that swings both
 * its local position and its z angle. textEnable is tried as a label that counts down from
 * startVal, blanks and then shows new readings.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DecorationTests : SceneTest
{
    [Fact]
    public void MoveScriptJumpsOnceOrLoopsAndSwings()
    {
        // The jumper waits 0.5 s, must pass y 1.5 by 1 s and must rest exactly at pos (2, 1) by
        // 1.55 s, with b_jump cleared so it does not jump again.
        moveScript jumper = Script<moveScript>(Prop("jumper"), m => { m.b_jump = true; m.pos = V(2, 1); m.waitfor = 0.5f; });
        GameObject fish = Prop("fish", 0, 0, Prop("sea", 1, 1));
        // The fish sits under sea at (1, 1), so its checks read localPosition: local x about 1 and
        // z about 10 halfway, x back near 0 and z near zRt 20 at 1.55 s, and z near 0 a second
        // later.
        Script<moveScript>(fish, m => { m.b_fish = true; m.pos = V(2, 0); m.time = 1; m.zRt = 20; m.waitfor = 0.5f; });
        Run(0.5f);
        Assert.Equal(Vector3.zero, At("jumper"));
        Run(0.5f);
        Assert.True(At("jumper").y > 1.5f);
        Assert.Equal(1f, fish.transform.localPosition.x, 1);
        Assert.InRange(fish.transform.eulerAngles.z, 9f, 11f);
        Run(0.55f);
        Assert.Equal(V(2, 1), At("jumper"));
        Assert.False(jumper.b_jump);
        Assert.True(fish.transform.localPosition.x < 0.2f);
        Assert.InRange(fish.transform.eulerAngles.z, 18f, 20f);
        Run(1f);
        Assert.InRange(fish.transform.eulerAngles.z, 0f, 2f);
    }

    [Fact]
    public void TextCountsDownThenShowsAReadingBelowItsStart()
    {
        GameObject label = new GameObject("bgText");
        Text text = label.AddComponent<Text>();
        Script<textEnable>(label, t => { t.startVal = 10; t.endVal = 5; t.i_wait = 1; t.value = "bp "; });
        // The first reading is already written once the script is set up, before any frame has
        // run.
        Assert.Equal("bp 10", text.text);
        Run(0.5f);
        Assert.Equal("bp 7", text.text);
        Run(0.52f);
        Assert.Equal("", text.text);
        Run(0.3f);
        // Substring(3) drops the "bp " prefix so the number can be parsed.
        int reading = int.Parse(text.text.Substring(3));
        Assert.InRange(reading, 5, 9);
    }

    [Fact]
    public void TextCountdownStartsOverUntilTheWaitEnds()
    {
        GameObject label = new GameObject("bgText");
        Text text = label.AddComponent<Text>();
        Script<textEnable>(label, t => { t.startVal = 2; t.endVal = 1; t.i_wait = 1; t.value = "bp "; });
        System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();
        for (int i = 0; i < 45; i++)
        {
            Run(0.02f);
            // Only changes of text are recorded, so the list holds each distinct reading in order
            // over 0.9 s: it goes from 1 to 0, below endVal, and then shows 1 again.
            if (shown.Count == 0 || shown[shown.Count - 1] != text.text) shown.Add(text.text);
        }
        Assert.Equal(new[] { "bp 1", "bp 0", "bp 1" }, shown.GetRange(0, 3));
    }
}
