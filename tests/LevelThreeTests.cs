/*
 * Builds the props of the surgery level, with eleven trays of tools, hidden cut parts and
 * Marker_Script_f strokes, then plays the operation from the cotton to the bandage. Tools on trays
 * are dropped in turn, and stroke tools are dragged along their line; each finished stroke must
 * remove its Marker_Script_f. Along the way the test checks the patient's face while the cutter is
 * held, the eye blinking, the cut opening and closing through CutSprites, and the baby being
 * lifted out on hand 1 oprt.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelThreeTests : SceneTest
{
    /// <summary>
    /// These are distinct Sprite instances, so the test can tell the cut stages and lip states
    /// apart by reference.
    /// </summary>
    static readonly Sprite[] CutSprites = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
    static readonly Sprite[] AngryLips = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
    static readonly Sprite Lips = new Sprite(), Smile = new Sprite();

    static GameObject StrokeTool(string name, GameObject tray, float posX, string stroke)
    {
        // The stroke object is the tool's first child, fetched by index, and it is the object that
        // receives the marker setup.
        GameObject tool = TrayTool(name, tray, 0, posX, stroke);
        Stroke(tool.transform.GetChild(0).gameObject);
        return tool;
    }

    static void Stroke(GameObject stroke)
    {
        // The collider and marker script both start disabled; the marker step checks that dropping
        // the tool enables the script.
        stroke.AddComponent<BoxCollider>().enabled = false;
        Script<Marker_Script_f>(stroke, m =>
        {
            // These fields are found by name, so icon, markerSprite and both packets must already
            // exist when this runs, which is why LevelThree creates them first.
            m.Marker_icon = GameObject.Find("icon");
            m.Marker = GameObject.Find("markerSprite");
            m.Current_Packet = GameObject.Find("Current_Packet");
            m.Next_Packet = GameObject.Find("Next_Packet");
            m.enabled = false;
        });
    }

    static void LevelThree()
    {
        GameObject scene = new GameObject("SurgeryScene");
        Props("hand1", "hand2", "hand3", "hand4", "tisue", "Particle4", "Paricles", "Paricle1", "clickhere", "dragintootherpoint",
            "normal", "body", "first layer cut upper", "first layer cut bottom", "redCut2", "baby crying2", "icon", "markerSprite",
            "Current_Packet", "Next_Packet");
        Prop("hand 1 oprt", -10, 0);
        Prop("hand 2 oprt", -10, 1);
        Button(Prop("back", -8, 6), scene, "goBack", 0);
        Prop("next", 8, 6);
        GameObject[] trays = Enumerable.Range(0, 11).Select(i => Prop("tray" + i, 10, -4)).ToArray();
        TrayTool("cotonTol", trays[0], 0, 0);
        StrokeTool("marker", trays[1], -1.5f, "markerTool");
        StrokeTool("cutter", trays[2], 1.5f, "markerTool2");
        HeldButton(TrayTool("openTool", trays[3], 0, 1.5f, "openToolBtn"), scene, "openTollPress", 1);
        StrokeTool("cutter1", trays[4], 1.5f, "markerTool1");
        GameObject slider1 = Prop("slider1", 0, 0, trays[5]), slider2 = Prop("slider2", 0, 0, trays[5]);
        StrokeTool("cutterside", slider1, 0.5f, "sideLayer1");
        StrokeTool("cutterside1", slider2, 0.5f, "sideLayer2");
        // Both side sliders share tray 5, and the second one starts inactive.
        slider2.SetActive(false);
        StrokeTool("cutter3", trays[6], 1.5f, "markerTool3");
        StrokeTool("cutterside3", trays[7], 0.5f, "sideLayer3");
        GameObject stiches = TrayTool("stiches", trays[8], 0, 1f);
        // For the stitches, the tool object itself carries the marker setup rather than a child.
        Stroke(stiches);
        TrayTool("spry", trays[9], 0, 0);
        StrokeTool("bandage", trays[10], 1.5f, "bndge");

        GameObject closeEyes = Prop("closeEyes");
        closeEyes.GetComponent<SpriteRenderer>().enabled = false;
        Script<Eye_Blinking>(closeEyes);
        // These parts start inactive and are expected to appear as the operation goes on.
        string[] inactive = { "cut", "cutWork", "bloodcut1", "uperLayer", "cutnew" };
        Dictionary<string, GameObject> parts = new[] { "cutFil", "markerLine", "cutLine", "lineCut", "lineccut", "baby", "medicneTool",
            "bloodBotomLAyer", "blodlayer1", "blodlayer2" }.Concat(inactive).ToDictionary(n => n, n => Prop(n));
        foreach (string name in inactive) parts[name].SetActive(false);
        parts["medicneTool"].GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        Script<SurgeryScene>(scene, s =>
        {
            s.cut = parts["cut"]; s.cutFil = parts["cutFil"]; s.markerLine = parts["markerLine"]; s.cutWork = parts["cutWork"];
            s.cutLine = parts["cutLine"]; s.lineCut = parts["lineCut"]; s.lineccut = parts["lineccut"]; s.bloodcut1 = parts["bloodcut1"];
            s.uperLayer = parts["uperLayer"]; s.baby = parts["baby"]; s.medicneTool = parts["medicneTool"]; s.cutnew = parts["cutnew"];
            s.bloodBotomLAyer = parts["bloodBotomLAyer"]; s.blodlayer1 = parts["blodlayer1"]; s.blodlayer2 = parts["blodlayer2"];
            s.slider1 = slider1; s.slider2 = slider2; s.closeEyes = closeEyes;
            s.cutSprites = CutSprites; s.angryLips = AngryLips; s.lips = Lips; s.smile = Smile;
            s.posCut = new[] { V(0, 4), V(1.6f, 4), V(1.7f, 4), V(1.8f, 4), V(1.9f, 4) };
        });
    }

    /// <summary>
    /// Returns true when hand4's hint is showing and has moved during 0.1 s of play.
    /// </summary>
    static bool HintMoving()
    {
        Vector3 before = At("hand4");
        Run(0.1f);
        return Sprite("hand4").enabled && At("hand4") != before;
    }

    static void Stroke(string name, Vector3 to)
    {
        Drag(At(name), to, 20);
        // The stroke's marker script is gone straight after the drag; the 4 s that follow give the
        // next tool time to arrive.
        Assert.Null(GameObject.Find(name).GetComponent<Marker_Script_f>());
        Run(4f);
    }

    [Fact]
    public void TheOperationPlaysFromTheCottonToTheBandage()
    {
        Load(6, LevelThree);
        Run(1.5f);
        Assert.Equal(-0.31f, At("tray0").x, 3);
        Assert.True(Armed("cotonTol"));

        Drop("cotonTol");
        Run(2.1f);
        Assert.True(Alpha("medicneTool") > 0.9f);
        Run(2.1f);
        Assert.True(Alpha("medicneTool") <= 0.05f);
        Run(3.5f);
        Assert.Equal(V(-0.38f, -0.34f), GameObject.Find("cotonTol").transform.localPosition);
        Assert.True(Armed("marker"));

        Drop("marker");
        Assert.True(GameObject.Find("markerTool").GetComponent<Marker_Script_f>().enabled);
        Assert.True(GameObject.Find("Current_Packet").activeSelf && GameObject.Find("Next_Packet").activeSelf);
        Assert.True(HintMoving());
        Stroke("markerTool", V(2.5f, 0));
        // Finishing the first stroke removes Next_Packet, while Current_Packet goes only after the
        // markerTool3 stroke.
        Assert.Null(GameObject.Find("Next_Packet"));
        Assert.True(Armed("cutter"));

        Drop("cutter");
        Vector3 start = At("markerTool2");
        // The cutter stroke is drawn 0.5 to the left and kept pressed, then the pointer moves 0.5
        // right of the start. The stroke stays at start.x - 0.5, so moving back is not followed.
        // While the cutter is pressed, the lips show one of AngryLips[1] to [3], the eyes are shut
        // and blinking is off; releasing restores normal lips and open eyes.
        Drag(start, start + V(-0.5f, 0), 5, false);
        EngineHost.Pointer(start.x + 0.5f, start.y, true);
        EngineHost.Frame();
        Assert.Equal(start.x - 0.5f, At("markerTool2").x, 3);
        Assert.Contains(Sprite("normal").sprite, AngryLips.Skip(1));
        Assert.True(Sprite("closeEyes").enabled);
        Assert.False(GameObject.Find("closeEyes").GetComponent<Eye_Blinking>().enabled);
        Release();
        Assert.Contains(Sprite("normal").sprite, new[] { Lips, Smile });
        Assert.False(Sprite("closeEyes").enabled);
        Assert.True(HintMoving());
        // Counts the 0.02 s frames with closed eyes over 7 s; a count from 1 to 30 means blinking
        // has resumed while the eyes stay open most of the time.
        int blinks = 0;
        for (int i = 0; i < 350; i++)
        {
            Run(0.02f);
            if (Sprite("closeEyes").enabled) blinks++;
        }
        Assert.InRange(blinks, 1, 30);
        Stroke("markerTool2", V(-2.5f, 0));
        Assert.True(Armed("openTool"));

        Drop("openTool");
        // Taps 1 to 3 show CutSprites[1] to [3] at once and remove cutLine; the fourth tap
        // replaces cut with cutWork.
        for (int i = 1; i <= 3; i++)
        {
            Tap("openToolBtn");
            Assert.Same(CutSprites[i], GameObject.Find("cut").GetComponent<SpriteRenderer>().sprite);
            Run(0.4f);
        }
        Assert.Null(GameObject.Find("cutLine"));
        Tap("openToolBtn");
        Assert.NotNull(GameObject.Find("cutWork"));
        Assert.Null(GameObject.Find("cut"));
        Run(3f);
        Assert.True(Armed("cutter1"));

        Drop("cutter1");
        Stroke("markerTool1", V(-3f, 0));
        Drop("cutterside");
        Stroke("sideLayer1", V(0.19f, 2.5f));
        // The first side stroke reparents the upper cut layer to body.
        Assert.Same(GameObject.Find("body").transform, GameObject.Find("first layer cut upper").transform.parent);
        Drop("cutterside1");
        Stroke("sideLayer2", V(0.19f, -2.5f));
        Drop("cutter3");
        Stroke("markerTool3", V(-3f, 0));
        Assert.Null(GameObject.Find("Current_Packet"));
        Drop("cutterside3");
        Stroke("sideLayer3", V(0.19f, -2.5f));

        Run(2.5f);
        // 2.5 s after the last side stroke, the baby rides on hand 1 oprt; by 7.1 s the hand is at
        // x 10 and the baby at 10 - 3.05 = 6.95.
        Assert.Same(GameObject.Find("hand 1 oprt").transform, GameObject.Find("baby").transform.parent);
        Run(4.6f);
        Assert.Equal(10f, At("hand 1 oprt").x, 3);
        Assert.Equal(10f - 3.05f, At("baby").x, 3);
        Assert.Equal(V(-0.1f, -2.29f), GameObject.Find("blodlayer1").transform.localPosition);
        List<Sprite> closing = new List<Sprite>();
        // Over 1.2 s the cut closes through CutSprites[3], [2] and [1], the reverse of opening.
        // Only changes are recorded, and frames in which cut cannot be found are skipped.
        for (int i = 0; i < 60; i++)
        {
            Run(0.02f);
            GameObject cut = GameObject.Find("cut");
            if (cut && (closing.Count == 0 || closing[closing.Count - 1] != cut.GetComponent<SpriteRenderer>().sprite)) closing.Add(cut.GetComponent<SpriteRenderer>().sprite);
        }
        Assert.Equal(new[] { CutSprites[3], CutSprites[2], CutSprites[1] }, closing);
        Run(0.3f);
        // Shortly afterwards the cut sprite is hidden and cutnew appears.
        Assert.False(Sprite("cut").enabled);
        Assert.NotNull(GameObject.Find("cutnew"));
        Run(1.5f);
        Assert.True(Armed("stiches"));

        Drop("stiches");
        // The stitches are stroked by dragging the tool object itself.
        Drag(At("stiches"), V(-2.5f, 0), 20);
        Run(3f);
        Assert.True(Armed("spry"));
        Drop("spry");
        Run(1f);
        // The spray moves out past x -0.5 and is back at its tray's local origin by 4 s.
        Assert.True(At("spry").x < -0.5f);
        Run(3f);
        Assert.Equal(Vector3.zero, GameObject.Find("spry").transform.localPosition);
        Run(2f);
        // next slides in once the spray is done, before the bandage step.
        Assert.Equal(3.1f, At("next").x, 3);

        Drop("bandage");
        start = At("bndge");
        // A short pull of 1 to the left must leave the hint still running; the full stroke to x -3
        // then finishes the level and sends tray10 off to x -10.
        Drag(start, start + V(-1f, 0), 5);
        Assert.True(HintMoving());
        Stroke("bndge", V(-3f, 0));
        Assert.Equal(-10f, At("tray10").x, 3);
        Assert.Equal(3.1f, At("next").x, 3);

        Tap("back");
        Run(1f);
        Assert.Equal(3, Application.loadedLevel);
    }
}
