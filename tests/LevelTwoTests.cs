/*
 * Builds a level_2 scene by hand and plays it end to end. Four tray tools are dropped on their
 * drop boxes in turn, then the gel is rubbed in and the ultrasound probe is moved until the scan
 * image shows. The scene's own motion is driven only by Run, so each assertion sits between clock
 * steps where a tween or a wait should have reached a known point. Changing a Run value can move
 * an assertion to the other side of a transition. The test ends by tapping back and checking that
 * scene index 3 loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTwoTests : SceneTest
{
    /// <summary>
    /// Two separate sprite instances, so Assert.Same can tell which mouth sprite the level has put
    /// on "normal".
    /// </summary>
    static readonly Sprite LipsOpen = new Sprite(), LipsClose = new Sprite();

    static void LevelTwo()
    {
        GameObject level = new GameObject("level_2");
        // Plain props with the default sprite, sound and particle parts; the test later finds
        // several by name, such as hand2, hand3, normal and good_job.
        Props("hand1", "hand2", "hand3", "clickhere", "Particle4", "gel-spread", "scrubhand", "tisue", "movemachinehere",
            "ultrasound_scan", "good_job", "normal");
        // The gel layers and the scan image start fully transparent, so the later Alpha checks
        // measure how far rubbing and scanning have faded them in.
        foreach (string faded in new[] { "g1", "g2", "g3", "kidLayer" }) Prop(faded).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        // Starts at zero scale; the test expects scale 1 about 1.6 s after the tube is tapped.
        Prop("tube gell").transform.localScale = Vector3.zero;
        // Sends goBack to the level object; the final tap expects scene 3, the level selection in
        // the build list, to load.
        Button(Prop("back", -8, 6), level, "goBack", 0);
        Prop("next", 8, 6);
        foreach (string reading in new[] { "bgText", "bgText1" })
        {
            GameObject label = new GameObject(reading);
            label.AddComponent<Text>();
            // Set up before activation: counts from 120 toward 90 with the prefix "bp " and starts
            // disabled. After the bp button is tapped, the test expects "bp 120" on bgText1 at
            // once and "bp 117" on bgText half a second later.
            Script<textEnable>(label, t => { t.startVal = 120; t.endVal = 90; t.i_wait = 1; t.value = "bp "; t.enabled = false; });
        }

        // The arrays are one slot longer than needed and slot 0 stays null, so index i matches
        // tool number 1 to 4; objects holds only the three check objects.
        GameObject[] tools = new GameObject[5], objects = new GameObject[4], held = new GameObject[5];
        for (int i = 1; i <= 4; i++)
        {
            GameObject tray = Prop("tray" + i, 10, -3);
            // The arguments are the drop box (Gx -1 to Lx 1, Gy 0 to Ly 2) and the drop position
            // (0, 4), so Drop aims at the box centre (0, 1). The fourth tool is named tube_ultra
            // instead of tool4.
            tools[i] = Tool(i == 4 ? "tube_ultra" : "tool" + i, 0, 0, -1, 1, 0, 2, V(0, 4), tray);
            // Each tool's held look is parented to it; the fourth is "tube", offset 0.8 on x, and
            // later becomes the tap target.
            held[i] = Prop(i == 4 ? "tube" : "held" + i, i == 4 ? 0.8f : 0, 0, tools[i]);
            if (i < 4) tools[i].tag = "CheckTools";
            if (i < 4) objects[i] = Prop("object" + i, 0, 0);
        }
        // The tube's button starts with both the component and its collider off; the test expects
        // dropping tube_ultra to turn the button on.
        Button(held[4], level, "tubeBtn", 0, false).GetComponent<BoxCollider>().enabled = false;
        GameObject bpButton = Prop("bp button", 1.5f, 0, held[2]);
        Button(bpButton, level, "bgChecking", 0, false);
        // The Animator starts off; the test expects it on 0.5 s after the tap and off again 1.6 s
        // later.
        bpButton.AddComponent<Animator>().enabled = false;
        // Child of object3 and inactive; expected active 1.1 s after tool3 is dropped and
        // destroyed 1.6 s after that.
        Prop("effect", 0, 0, objects[3]).SetActive(false);
        // object3 waits off to the side at x -10; the test sees it at -3.43 during the check and
        // back at -10 afterwards.
        objects[3].transform.localPosition = V(-10, 0);
        for (int i = 1; i <= 4; i++) held[i].SetActive(false);
        for (int i = 1; i <= 3; i++) objects[i].SetActive(false);

        // Gel hand drop box x 0.5 to 1.5, y -2.5 to -1.4, with position (0.98, -1.95), where the
        // test expects it to sit before rubbing.
        Tool("jel hand1", 8, -3, 0.5f, 1.5f, -2.5f, -1.4f, V(0.98f, -1.95f));
        Tool("ultrasoundMouse", 8, -6, -0.1f, 0.6f, -0.6f, 0, V(0.29f, -0.47f));
        // The wire is a child of the probe, so it moves with it.
        Prop("wire", 0, 0, GameObject.Find("ultrasoundMouse"));
        Prop("ultrasound machine", -8, -6);

        // The level script gets its arrays while inactive, so its start-up code already sees them.
        Script<level_2>(level, l =>
        {
            l.tools = tools;
            l.objects = objects;
            l.waitTime = new[] { 0f, 1f, 2f, 1f };
            // Five sources named toolSound0 to toolSound4, made here as props.
            l.toolsSounds = Enumerable.Range(0, 5).Select(i => Prop("toolSound" + i).GetComponent<AudioSource>()).ToArray();
            l.lipsOpen = LipsOpen;
            l.lipsClose = LipsClose;
        });
    }

    [Fact]
    public void LevelTwoPlaysFromTheCheckupsToTheUltrasound()
    {
        // Index 5 is level_2 in the build list.
        Load(5, LevelTwo);
        Run(1.5f);
        Assert.Equal(V(0, -3), At("tray1"));
        Assert.True(Sprite("hand2").enabled);
        Assert.Equal(V(0, 1), GameObject.Find("hand3").transform.position);

        // Held rather than released, so object1 can be seen active while the tool is over it.
        Drop("tool1", false);
        Assert.True(GameObject.Find("object1").activeSelf);
        Release();
        // object1 must still exist 0.9 s after release and be gone by 1.1 s, which pins its
        // removal to that window.
        Run(0.9f);
        Assert.NotNull(GameObject.Find("object1"));
        Run(0.2f);
        Assert.Null(GameObject.Find("object1"));
        Assert.Same(LipsClose, Sprite("normal").sprite);
        Run(1.2f);
        Assert.Equal(Vector3.zero, GameObject.Find("tool1").transform.localPosition);
        Assert.Same(LipsOpen, Sprite("normal").sprite);
        Run(2.5f);
        // Three decimal places absorb tween rounding; tray1 has left to x 10, tray2 has taken its
        // place, and tool2's enabled collider shows it is armed.
        Assert.Equal(10f, At("tray1").x, 3);
        Assert.Equal(V(0, -3), At("tray2"));
        Assert.True(GameObject.Find("tool2").GetComponent<BoxCollider>().enabled);

        Drop("tool2");
        Run(0.5f);
        Assert.True(GameObject.Find("bp button").GetComponent<tk2dButton>().enabled);
        Tap("bp button");
        Assert.Equal("bp 120", GameObject.Find("bgText1").GetComponent<Text>().text);
        Run(0.5f);
        Assert.True(GameObject.Find("bp button").GetComponent<Animator>().enabled);
        Assert.Equal("bp 117", GameObject.Find("bgText").GetComponent<Text>().text);
        Run(1f);
        // Substring(3) drops the "bp " prefix; one second later the count must lie between 90 and
        // 119.
        Assert.InRange(int.Parse(GameObject.Find("bgText").GetComponent<Text>().text.Substring(3)), 90, 119);
        Run(0.6f);
        Assert.False(GameObject.Find("bp button").GetComponent<Animator>().enabled);
        Run(4f);
        Assert.Equal(V(0, -3), At("tray3"));

        Drop("tool3");
        Run(1.1f);
        Assert.Equal(-3.43f, GameObject.Find("object3").transform.localPosition.x, 3);
        Assert.True(GameObject.Find("effect").activeSelf);
        Run(1.6f);
        Assert.Null(GameObject.Find("effect"));
        Run(1.2f);
        Assert.Equal(-10f, GameObject.Find("object3").transform.localPosition.x, 3);
        Run(2f);
        Assert.Equal(V(0, -3), At("tray4"));

        Drop("tube_ultra");
        Assert.True(GameObject.Find("tube").GetComponent<tk2dButton>().enabled);
        Tap("tube");
        Run(1.6f);
        Assert.Equal(1f, GameObject.Find("tube gell").transform.localScale.x, 3);
        Run(1f);
        // After the tube's use, tube_ultra is expected to have moved to this local position inside
        // its tray.
        Assert.Equal(V(-0.18f, -0.26f), GameObject.Find("tube_ultra").transform.localPosition);
        Run(1.5f);
        Assert.Equal(V(0.98f, -1.95f), At("jel hand1"));
        // Zero steps presses on the gel hand without moving it, and not releasing keeps the press
        // for the rubbing.
        Drag(At("jel hand1"), At("jel hand1"), 0, false);
        // The frame counts are tuned to the fade rates. After 124 rubs the tube gel is nearly
        // clear, g1 nearly full and g2 untouched; 125 more hand over to g2; 130 more fill g3.
        Rub(At("jel hand1"), 124);
        Assert.True(Alpha("tube gell") < 0.02f && Alpha("g1") > 0.98f && Alpha("g2") == 0);
        Rub(At("jel hand1"), 125);
        Assert.True(Alpha("g1") < 0.02f && Alpha("g2") > 0.98f && Alpha("g3") == 0);
        Rub(At("jel hand1"), 130);
        Release();
        Assert.True(Alpha("g3") >= 1);

        Run(3f);
        Assert.Equal(10f, At("tray4").x, 3);
        // The machine is expected to have slid in from -8 to x -4.23.
        Assert.Equal(V(-4.23f, -0.47f), At("ultrasound machine"));
        Vector3 probe = At("ultrasoundMouse");
        Assert.Equal(V(0.29f, -0.47f), probe);
        // The drag aims at y 0.5, but the probe is expected to stop at y -0.06 while x follows to
        // 0.3.
        Drag(probe, V(0.3f, 0.5f), 5, false);
        Assert.Equal(V(0.3f, -0.06f), At("ultrasoundMouse"));
        // The scan image tracks the probe at a fixed offset of (-2.73, -1.09).
        Assert.Equal(At("ultrasoundMouse") + V(-2.73f, -1.09f), At("kidLayer"));
        // 360 frames alternating x between 0.1 and 0.3 at y -0.3 keep the probe moving. Afterwards
        // the scan must be above 0.6 alpha and the probe's Drag removed.
        for (int i = 0; i < 360; i++)
        {
            EngineHost.Pointer(i % 2 == 0 ? 0.1f : 0.3f, -0.3f, true);
            EngineHost.Frame();
        }
        Release();
        Assert.True(Alpha("kidLayer") > 0.6f);
        Assert.Null(GameObject.Find("ultrasoundMouse").GetComponent<Drag>());
        Run(2.5f);
        // 2.5 s later the probe and machine have left, the good_job sound plays and next has slid
        // in to x 3.1.
        Assert.Equal(10f, At("ultrasoundMouse").x, 3);
        Assert.Equal(-10f, At("ultrasound machine").x, 3);
        Assert.True(GameObject.Find("good_job").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(3.1f, At("next").x, 3);

        Tap("back");
        Run(1f);
        Assert.Equal(3, Application.loadedLevel);
    }
}
