// Test helpers: reset the engine stand-in before each test, build the objects a scene would hold,
// and drive the pointer and the clock.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
        EngineHost.buildList = new[] { "splash", "main menu", "story", "level selection", "level_1", "level_2", "level_3", "level_4", "ad break" };
    }

    /// <summary>
    /// Builds a scene through the engine's own load, so Application.loadedLevel is its index, and
    /// runs its first frame.
    /// </summary>
    protected static void Load(int index, Action build)
    {
        EngineHost.sceneBuilders[index] = () => { MainCamera(); Feedback(); build(); };
        SceneManager.LoadScene(index);
        EngineHost.Frame();
        EngineHost.Frame();
    }

    protected static void MainCamera()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    /// <summary>The sound and particle objects MainPage's static helpers look up in every scene.</summary>
    protected static void Feedback()
    {
        Props("Sndclick", "AppSnd", "effclick", "moveclick");
        for (int i = 1; i <= 5; i++) Props("Hit_0" + i, "Line_00" + i);
    }

    /// <summary>A named object with the sprite, sound and particle parts the scripts touch.</summary>
    protected static GameObject Prop(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<AudioSource>();
        go.AddComponent<ParticleSystem>();
        return go;
    }

    protected static void Props(params string[] names)
    {
        foreach (string name in names) Prop(name);
    }

    /// <summary>Adds a script to an inactive object, lets the test set its fields, then activates it.</summary>
    protected static T Script<T>(GameObject go, Action<T> set = null) where T : MonoBehaviour
    {
        bool active = go.activeSelf;
        go.SetActive(false);
        T script = go.AddComponent<T>();
        if (set != null) set(script);
        go.SetActive(active);
        return script;
    }

    protected static tk2dButton Button(GameObject go, GameObject target, string message, int item, bool enabled = true)
    {
        if (go.GetComponent<BoxCollider>() == null) go.AddComponent<BoxCollider>();
        tk2dButton button = go.AddComponent<tk2dButton>();
        button.targetObject = target;
        button.messageName = message;
        button.itemNumber = item;
        button.enabled = enabled;
        return button;
    }

    /// <summary>A draggable tool as a scene holds it: collider off until armed, and its drop box.</summary>
    protected static GameObject Tool(string name, float x, float y, float gx, float lx, float gy, float ly, Vector3 pos, GameObject parent = null)
    {
        GameObject tool = Prop(name, x, y, parent);
        tool.AddComponent<BoxCollider>().enabled = false;
        dragValuesContainer values = tool.AddComponent<dragValuesContainer>();
        values.Gx = gx; values.Lx = lx; values.Gy = gy; values.Ly = ly;
        values.pos = pos;
        values.oldPs = tool.transform.position;
        values.newPs = V((gx + lx) / 2, (gy + ly) / 2);
        return tool;
    }

    /// <summary>
    /// A tool at local x in a tray that comes in to x -0.31, y -4, dropped at local (posX, 4); child 0
    /// is its held look, inactive.
    /// </summary>
    protected static GameObject TrayTool(string name, GameObject tray, float x, float posX, string child = null)
    {
        float dropX = posX - 0.31f;
        GameObject tool = Tool(name, x, 0, dropX - 0.5f, dropX + 0.5f, -0.5f, 0.5f, V(posX, 4), tray);
        Prop(child ?? name + " held", 0.8f, 0, tool).SetActive(false);
        return tool;
    }

    /// <summary>Makes the tool's held look its button, off until the drop arms it.</summary>
    protected static void HeldButton(GameObject tool, GameObject target, string message, int item)
    {
        Button(tool.transform.GetChild(0).gameObject, target, message, item, false).GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>Drags the tool from where it is to the middle of its drop box.</summary>
    protected static void Drop(string name, bool release = true)
    {
        dragValuesContainer values = GameObject.Find(name).GetComponent<dragValuesContainer>();
        Drag(At(name), V((values.Gx + values.Lx) / 2, (values.Gy + values.Ly) / 2), 10, release);
    }

    protected static bool Armed(string tool) { return GameObject.Find(tool).GetComponent<BoxCollider>().enabled; }

    protected static float Alpha(string name) { return Sprite(name).color.a; }

    protected static SpriteRenderer Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>(); }

    protected static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

    protected static void Run(float seconds) { EngineHost.Run(seconds); }

    protected static void Tap(float x, float y)
    {
        EngineHost.Pointer(x, y, true);
        EngineHost.Frame();
        EngineHost.Pointer(x, y, false);
        EngineHost.Frame();
    }

    protected static void Tap(string name) { Vector3 p = At(name); Tap(p.x, p.y); }

    /// <summary>Presses at from, moves to to over the steps, one frame each, and lets go there unless held.</summary>
    protected static void Drag(Vector3 from, Vector3 to, int steps = 10, bool release = true)
    {
        EngineHost.Pointer(from.x, from.y, true);
        EngineHost.Frame();
        for (int i = 1; i <= steps; i++)
        {
            Vector3 p = from + (to - from) * (i / (float)steps);
            EngineHost.Pointer(p.x, p.y, true);
            EngineHost.Frame();
        }
        if (!release) return;
        EngineHost.Pointer(to.x, to.y, false);
        EngineHost.Frame();
    }

    /// <summary>Rubs back and forth around a point, frame by frame, while the pointer is held.</summary>
    protected static void Rub(Vector3 at, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Pointer(at.x + (i % 2 == 0 ? 0.05f : -0.05f), at.y, true);
            EngineHost.Frame();
        }
    }

    protected static void Release()
    {
        EngineHost.Pointer(Input.mousePosition.x, Input.mousePosition.y, false);
        EngineHost.Frame();
    }

    protected static Vector3 V(float x, float y) { return new Vector3(x, y, 0); }
}
