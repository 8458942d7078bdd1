/*
 * Builds the props that level 4 needs, then plays the level end to end. Trays slide in from the
 * right, the tool on each tray is dropped in turn, and the test checks what every step leaves
 * behind before the next tool is armed. Every Run advances scaled time, so the assertions sample
 * the state at exactly those moments, and changing a wait can move a check to a different phase.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelFourTests : SceneTest
{
    static void LevelFour()
    {
        GameObject level = new GameObject("level_4");
        Props("hand1", "hand2", "hand3", "Particle4", "Paricle1", "Paricles", "clickhere", "tubesnd", "tisue", "baby crying2",
            "scissor-cut", "sisor_layer1", "sisor_layer2", "cord", "MermaidsBaby", "breath", "fril", "long taill", "tail", "medicine", "cap");
        // The bottom layers start at z 30, and the two clamp steps are expected to bring them to
        // 0.
        foreach (string layer in new[] { "btomLayer1", "btomLayer2", "btomLayer2_1", "btomLayer2_2" }) Prop(layer).transform.eulerAngles = new Vector3(0, 0, 30);
        // The legs start transparent and the gel at zero scale; the wand step must make the legs
        // opaque, and the tube step must grow the gel to 1.
        Prop("legs").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Prop("gel").transform.localScale = Vector3.zero;
        Button(Prop("back", -8, 6), level, "goBack", 0);
        Prop("next", 8, 6);
        // All five trays start off screen at x 10; an armed tray is checked at x -0.31 and a
        // finished one at x -10.
        GameObject[] trays = Enumerable.Range(0, 5).Select(i => Prop("tray" + i, 10, -4)).ToArray();
        TrayTool("cordClampTool", trays[1], -1.5f, -1);
        TrayTool("cordClampTool1", trays[1], 0, 0);
        TrayTool("sissor", trays[1], 1.5f, 1);
        HeldButton(TrayTool("tubeJEL", trays[2], -1, 0, "tubejeL"), level, "tubeBtn", 0);
        Tool("jelHAND", 1, 0, 1, 2, 0.5f, 1.5f, V(0, 0), trays[2]);
        TrayTool("kidBandage", trays[3], 0, 0);
        TrayTool("magic1kID", trays[4], 0, 1.8f);
        // cryLip starts inactive, so only smileLip can be found until the scissor cut swaps the
        // two.
        Script<level_4>(level, l =>
        {
            l.smileLip = Prop("smileLip");
            l.cryLip = Prop("cryLip");
            l.cryLip.SetActive(false);
            l.closeEyes = Prop("closeEyes");
            ParticleSystem[] parts = Enumerable.Range(1, 5).Select(i => Prop("changePart" + i).GetComponent<ParticleSystem>()).ToArray();
            l.changePart1 = parts[0]; l.changePart2 = parts[1]; l.changePart3 = parts[2]; l.changePart4 = parts[3]; l.changePart5 = parts[4];
        });
    }

    [Fact]
    public void LevelFourPlaysFromTheCordToTheWand()
    {
        Load(7, LevelFour);
        Run(1.5f);
        Assert.Equal(-0.31f, At("tray1").x, 3);
        Assert.True(Armed("cordClampTool"));

        Drop("cordClampTool");
        Run(1f);
        Assert.Equal(0f, GameObject.Find("btomLayer1").transform.eulerAngles.z, 3);
        Assert.Equal(0f, GameObject.Find("btomLayer2").transform.eulerAngles.z, 3);
        Assert.True(Armed("cordClampTool1"));
        Drop("cordClampTool1");
        Run(1f);
        Assert.Equal(0f, GameObject.Find("btomLayer2_2").transform.eulerAngles.z, 3);
        Assert.True(Armed("sissor"));

        Drop("sissor");
        // Cutting swaps the faces at once, before any time passes, and the smile is back by the
        // time tray 2 arrives.
        Assert.True(GameObject.Find("cryLip").activeSelf);
        Assert.Null(GameObject.Find("smileLip"));
        Run(2.2f);
        Assert.Equal(10f, At("cord").x, 3);
        Assert.Equal(V(0.138f, -0.046f), GameObject.Find("sissor").transform.localPosition);
        Assert.Null(GameObject.Find("sissor held"));
        Run(2f);
        Assert.Equal(-10f, At("tray1").x, 3);
        Assert.Equal(-0.31f, At("tray2").x, 3);
        Assert.True(Armed("tubeJEL"));
        Assert.True(GameObject.Find("smileLip").activeSelf);
        Assert.Null(GameObject.Find("cryLip"));

        // The tube is dropped first, then its held button is tapped to squeeze out the gel.
        Drop("tubeJEL");
        Tap("tubejeL");
        Run(1.6f);
        Assert.Equal(1f, GameObject.Find("gel").transform.localScale.x, 3);
        Run(2f);
        Assert.Equal(V(-0.5f, 0), GameObject.Find("tubeJEL").transform.localPosition);
        Assert.True(Armed("jelHAND"));
        // The hand is dragged onto the gel and kept pressed, and rubbing there must fade the gel
        // out completely.
        Drag(At("jelHAND"), V(1.5f, 1), 5, false);
        Rub(V(1.5f, 1), 130);
        Release();
        Assert.True(Alpha("gel") <= 0);
        Run(4f);
        Assert.Equal(-0.31f, At("tray3").x, 3);
        Assert.True(Armed("kidBandage"));

        Drop("kidBandage");
        Run(1f);
        // One second after the drop, the bandage has become a child of MermaidsBaby.
        Assert.Same(GameObject.Find("MermaidsBaby").transform, GameObject.Find("kidBandage").transform.parent);
        Run(2.3f);
        Assert.Equal(-0.31f, At("tray4").x, 3);
        Assert.Equal(3.1f, At("next").x, 3);
        Assert.True(Armed("magic1kID"));

        Drop("magic1kID");
        Run(1.5f);
        // The breath sound is stopped by hand to show that the level restarts it within 0.04 s
        // while the wand works; 3.2 s later it must be silent.
        GameObject.Find("breath").GetComponent<AudioSource>().Stop();
        Run(0.04f);
        Assert.True(GameObject.Find("breath").GetComponent<AudioSource>().isPlaying);
        Run(3.2f);
        Assert.True(Alpha("fril") <= 0 && Alpha("long taill") <= 0 && Alpha("tail") <= 0 && Alpha("legs") >= 1);
        Assert.False(GameObject.Find("changePart3").GetComponent<ParticleSystem>().isPlaying);
        Assert.False(GameObject.Find("breath").GetComponent<AudioSource>().isPlaying);
        Run(3f);
        Assert.True(Sprite("cap").enabled);
        Assert.Equal(V(-0.02f, 0.35f), GameObject.Find("magic1kID").transform.localPosition);
        Run(2f);
        // The last tray leaves while next stays at x 3.1, and back then returns to scene 3.
        Assert.Equal(-10f, At("tray4").x, 3);
        Assert.Equal(3.1f, At("next").x, 3);

        Tap("back");
        Run(1f);
        Assert.Equal(3, Application.loadedLevel);
    }
}
