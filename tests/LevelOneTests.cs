/*
 * Builds the props of level 1, including a shelf of five bottles and the tools that level_1 and
 * ShelfBoxScript are given, then plays the whole level through taps, drops, drags and rubs. Each
 * step is judged by what it leaves behind: scales reaching 0 or 1, sprites fading, a Drag
 * appearing, buttons becoming enabled and tools returning to fixed positions. The test uses a tool
 * only after checking that the level has made it usable, so the steps must stay in this order, and
 * each Run is the wait a step needs before its results can be read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelOneTests : SceneTest
{
    static void LevelOne()
    {
        GameObject level = new GameObject("level_1");
        Props("hand1", "hand2", "hand3", "clickhere", "popup-open", "capSnd", "waterpour", "Drag & Drop", "bubbles",
            "pop_up_close", "breath", "tisue", "tubesnd", "scrubhand", "steamPart", "cap", "fril", "long taill", "tail",
            "medicine", "chemical spoon", "bowl chemical");
        // These three start transparent: the wand must make legs and skirt opaque, the steamer
        // must show the water drop, and the tissue must clear it again.
        foreach (string faded in new[] { "legs", "skirt", "water drop" }) Prop(faded).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        for (int i = 1; i <= 7; i++) Prop("bubble_" + i);
        for (int i = 1; i <= 5; i++) Props("grid_rotation" + i, "grid_rotation" + i + "_" + i, "UV_Scroll" + i, "pimple " + i, "gel" + i);
        // Medicine, spoon contents and bowl start at zero scale, and each is checked at 1 later
        // on.
        GameObject.Find("medicine").transform.localScale = Vector3.zero;
        GameObject.Find("chemical spoon").transform.localScale = Vector3.zero;
        GameObject.Find("bowl chemical").transform.localScale = Vector3.zero;
        Button(Prop("grid button1", -6, 5), level, "tool_btn", 1);
        // grid button5 starts disabled and is checked as enabled only after the gel has been
        // rubbed in.
        Button(Prop("grid button5", -6, -5), level, "tool_btn", 5, false);
        Button(Prop("steamer button", -6, 2), level, "steamerBtnPressed", 0, false);
        Button(Prop("back", -8, 6), level, "goBack", 0);
        Prop("next", 8, 6);

        GameObject shelf = Prop("ShelfBox");
        shelf.transform.localScale = Vector3.zero;
        for (int i = 0; i <= 4; i++)
        {
            // Bottle i sits at x = i * 1.5 - 3, so chem0 is at -3 and chem4 at 3. Its cap rests at
            // local (0, 0.5), and its layer starts full except for chem4, which starts empty and
            // is filled by the spoon.
            GameObject chem = Tool("chem" + i, i * 1.5f - 3, 3, -1, 1, 0.2f, 1.2f, V(0, 0.7f), shelf);
            chem.tag = "chem";
            chem.GetComponent<BoxCollider>().enabled = true;
            // Only chem0's button starts enabled; after each bottle is used, the test checks that
            // the next bottle's button has been enabled.
            Button(chem, shelf, "openCapChem", i, i == 0);
            Prop("cap" + i, 0, 0.5f, chem);
            Prop("chemical layer" + i, 0, 0, chem).transform.localScale = i == 4 ? Vector3.zero : Vector3.one;
        }
        Tool("spoon", 6, 3, -1, 1, -2, -0.5f, V(0, -1.2f)).GetComponent<dragValuesContainer>().rect2cont = true;
        Tool("magic1", 6, 0, 2, 4, -1, 1, V(3, 0));
        GameObject steamer = Tool("steamer", 6, -2, 2, 4, -3, -1, V(3, -2));
        Prop("steam", 0, 0, steamer).SetActive(false);
        Tool("tissue", 6, -4, -4, -2, -5, -3, V(-3, -4)).GetComponent<SpriteRenderer>().enabled = false;
        Button(Tool("tube", -6, 0, -4, -2, -1, 1, V(-3, 0)), level, "gellButtonWork", 1, false);
        Tool("jel hand", -6, -2.5f, 0.5f, 2.5f, 0.3f, 1.8f, V(1.32f, 1.03f));

        GameObject ambulanceWork = Prop("ambulanceWork");
        foreach (string part in new[] { "ambulancesiren", "ambulancesiren2", "tyre1", "tyre2", "bgA", "ambulance" }) Prop(part, 0, 0, ambulanceWork);
        // The ambulance group starts inactive, and its parts are looked up only after grid button5
        // is tapped.
        ambulanceWork.SetActive(false);

        Script<ShelfBoxScript>(shelf, s =>
        {
            // Each capOldPos has its bottle's x and lies half a unit above it: for example, chem1
            // is at (-1.5, 3) and its entry is (-1.5, 3.5).
            s.CapPos = Enumerable.Range(0, 5).Select(i => V(0.5f, 1.5f)).ToArray();
            s.capOldPos = Enumerable.Range(0, 5).Select(i => V(i * 1.5f - 3, 3.5f)).ToArray();
            s.handPos = Enumerable.Range(0, 5).Select(i => V(i * 1.5f - 3, 4)).ToArray();
            s.playPart = GameObject.Find("waterpour").GetComponent<ParticleSystem>();
            s.playpart1 = GameObject.Find("bubbles").GetComponent<ParticleSystem>();
        });
        Script<level_1>(level, l =>
        {
            // The first two gel taps send the tube to tubePos[2] and tubePos[3], which are the
            // positions checked after those taps.
            l.tubePos = new[] { V(0, 0), V(-3, 0), V(-3, -1.5f), V(-4.5f, -1.5f) };
            l.tubeHandPos = new[] { V(0, 0), V(0, 0), V(-3, -0.5f), V(-4.5f, -0.5f) };
            l.ambulanceWork = ambulanceWork;
            ParticleSystem[] parts = Enumerable.Range(1, 5).Select(i => Prop("changePart" + i).GetComponent<ParticleSystem>()).ToArray();
            l.changePart1 = parts[0]; l.changePart2 = parts[1]; l.changePart3 = parts[2]; l.changePart4 = parts[3]; l.changePart5 = parts[4];
        });
    }

    [Fact]
    public void LevelOnePlaysFromTheShelfToTheAmbulance()
    {
        Load(4, LevelOne);
        Assert.True(Sprite("hand1").enabled);
        Assert.True(GameObject.Find("clickhere").GetComponent<AudioSource>().isPlaying);
        Run(1f);
        Assert.InRange(GameObject.Find("grid_rotation3").transform.eulerAngles.z, -60f, -40f);

        Tap("grid button1");
        Run(1.5f);
        Assert.Equal(1f, GameObject.Find("ShelfBox").transform.localScale.x, 3);
        Assert.Equal(V(-0.64f, 3.58f), At("hand1"));

        for (int i = 0; i <= 3; i++)
        {
            string chem = "chem" + i;
            Vector3 home = At(chem);
            Tap(chem);
            Run(0.5f);
            // Half a second after the tap, the cap has risen more than 1 above the bottle's home
            // position.
            Assert.True(At("cap" + i).y > home.y + 1f);
            Run(1f);
            // By 1.5 s the cap has been reparented to the shelf and the bottle has gained a Drag.
            Assert.Same(GameObject.Find("ShelfBox").transform, GameObject.Find("cap" + i).transform.parent);
            Assert.NotNull(GameObject.Find(chem).GetComponent<Drag>());
            if (i == 0)
            {
                // For the first bottle only, the test also checks that a drag to a wrong spot, (5,
                // 5), snaps back home and leaves the Drag in place.
                Drag(home, V(5, 5));
                Assert.Equal(home, At(chem));
                Assert.NotNull(GameObject.Find(chem).GetComponent<Drag>());
            }
            Drop(chem);
            // The pour empties the layer within 4 s; 3 s later the bottle is back home with its
            // cap on it at (0, 0.5).
            Run(4f);
            Assert.Equal(0f, GameObject.Find("chemical layer" + i).transform.localScale.x, 3);
            Run(3f);
            Assert.Equal(home, At(chem));
            Assert.Same(GameObject.Find(chem).transform, GameObject.Find("cap" + i).transform.parent);
            Assert.Equal(V(0, 0.5f), GameObject.Find("cap" + i).transform.localPosition);
            if (i < 3) Assert.True(GameObject.Find("chem" + (i + 1)).GetComponent<tk2dButton>().enabled);
        }
        // Once the four bottles are poured, the bowl grows and the spoon's collider is enabled.
        Run(6.5f);
        Assert.Equal(1f, GameObject.Find("bowl chemical").transform.localScale.x, 3);
        Assert.True(GameObject.Find("spoon").GetComponent<BoxCollider>().enabled);

        // The first spoon drop pops bubble_1, fills the spoon and enables chem4. chem4 is then
        // opened and the spoon dropped again to fill it, after which the shelf closes to zero
        // scale.
        Drop("spoon");
        Run(3.5f);
        Assert.Null(GameObject.Find("bubble_1"));
        Assert.Equal(1f, GameObject.Find("chemical spoon").transform.localScale.x, 3);
        Assert.True(GameObject.Find("chem4").GetComponent<tk2dButton>().enabled);
        Tap("chem4");
        Run(1.5f);
        Drop("spoon");
        Run(9f);
        Assert.Equal(1f, GameObject.Find("chemical layer4").transform.localScale.x, 3);
        Assert.Same(GameObject.Find("chem4").transform, GameObject.Find("cap4").transform.parent);
        Assert.Equal(0f, GameObject.Find("ShelfBox").transform.localScale.x, 3);
        Run(1.5f);
        Assert.Equal(1f, GameObject.Find("medicine").transform.localScale.x, 3);
        Assert.True(GameObject.Find("magic1").GetComponent<BoxCollider>().enabled);

        // At 2.5 s the wand change is partway through (fril under 0.8, legs over 0.2); by 6.5 s
        // fril and both tails are gone and legs and skirt are opaque.
        Drop("magic1");
        Run(2.5f);
        Assert.True(Alpha("fril") < 0.8f && Alpha("legs") > 0.2f);
        Run(4f);
        foreach (string gone in new[] { "fril", "long taill", "tail" }) Assert.True(Alpha(gone) <= 0, gone);
        Assert.True(Alpha("legs") >= 1 && Alpha("skirt") >= 1);
        Assert.False(GameObject.Find("changePart1").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(0f, GameObject.Find("magic1").transform.eulerAngles.z, 3);
        Run(2f);
        Assert.True(Sprite("cap").enabled && Sprite("grid_rotation2").enabled);
        Assert.NotNull(GameObject.Find("steamer").GetComponent<Drag>());

        // After the steamer is dropped and its button tapped, the water drop fades in over about 5
        // s, then the steam objects are gone and the steamer is back in place.
        Drop("steamer");
        Run(0.5f);
        Tap("steamer button");
        Run(2f);
        Assert.True(Alpha("water drop") > 0.2f);
        Run(3f);
        Assert.True(Alpha("water drop") >= 1);
        Assert.Null(GameObject.Find("steamPart"));
        Run(2f);
        Assert.Equal(V(0, -0.04f), GameObject.Find("steamer").transform.localPosition);
        Assert.Null(GameObject.Find("steam"));

        // The tissue is dropped without release and rubbed where it lies until the water drop is
        // wiped away.
        Drop("tissue", false);
        Rub(At("tissue"), 220);
        Release();
        Assert.True(Alpha("water drop") <= 0);
        Run(2.5f);
        Assert.NotNull(GameObject.Find("tube").GetComponent<Drag>());

        // Each tap grows gel i to 0.2. Tap 1 moves the tube to tubePos[2] = (-3, -1.5) and tap 2
        // moves it to tubePos[3] = (-4.5, -1.5).
        Drop("tube");
        for (int i = 1; i <= 3; i++)
        {
            Tap("tube");
            Run(2.5f);
            Assert.Equal(0.2f, GameObject.Find("gel" + i).transform.localScale.x, 3);
            if (i < 3) Assert.Equal(new[] { V(-3, -1.5f), V(-4.5f, -1.5f) }[i - 1], At("tube"));
        }
        // Two seconds after the third tap, the tube is back at the origin and the jel hand has
        // reached its target, (1.32, 1.03).
        Run(2f);
        Assert.Equal(Vector3.zero, At("tube"));
        Assert.Equal(V(1.32f, 1.03f), At("jel hand"));
        // The hand is held where it stands, with no movement, and rubbed there; this must clear
        // pimples and gels 1 to 3.
        Drag(At("jel hand"), At("jel hand"), 0, false);
        Rub(At("jel hand"), 220);
        Release();
        foreach (string gone in new[] { "pimple 1", "pimple 2", "pimple 3", "gel1", "gel2", "gel3" }) Assert.True(Alpha(gone) <= 0, gone);
        Run(1.5f);
        Assert.True(GameObject.Find("grid button5").GetComponent<tk2dButton>().enabled);

        // The ambulance drives through: bgA is past x -5 at 3 s, the ambulance is at x 0 and then
        // at x 10 by 9 s, and next has slid in to x 3.1.
        Tap("grid button5");
        Run(3f);
        Assert.True(At("bgA").x < -5f);
        Assert.Equal(0f, At("ambulance").x, 3);
        Run(6f);
        Assert.Equal(10f, At("ambulance").x, 3);
        Assert.Equal(3.1f, At("next").x, 3);

        // back returns to scene 3 within a second.
        Tap("back");
        Run(1f);
        Assert.Equal(3, Application.loadedLevel);
    }
}
