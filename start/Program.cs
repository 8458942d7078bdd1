// The start example: does the engine's part for scene 0, the splash, and no more. It sets the
// build list, builds the splash objects, runs frames and prints what happens until scene 1 is
// requested.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        string[] letters = { "T", "I", "k", "t2", "logo", "K2" };
        EngineHost.buildList = new[] { "splash", "main menu", "story", "level selection", "level_1", "level_2", "level_3", "level_4", "ad break" };
        bool requested = false;
        EngineHost.sceneBuilders[1] = () =>
        {
            Console.WriteLine("{0:0.00} s  scene 1 ({1}) requested", Time.time, EngineHost.buildList[1]);
            requested = true;
        };

        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        foreach (string letter in letters)
            new GameObject(letter).AddComponent<SpriteRenderer>().enabled = false;
        new GameObject("splash").AddComponent<SplashScript>();

        bool[] shown = new bool[letters.Length];
        for (int frame = 0; !requested && frame < 500; frame++)
        {
            float at = Time.time;
            EngineHost.Frame();
            if (frame == 0)
                Console.WriteLine("{0:0.00} s  unlock {1}, level {2}", at, PlayerPrefs.GetInt("unlock"), PlayerPrefs.GetInt("level"));
            for (int i = 0; i < letters.Length; i++)
            {
                GameObject go = GameObject.Find(letters[i]);
                if (!shown[i] && go && go.GetComponent<SpriteRenderer>().enabled)
                {
                    shown[i] = true;
                    Console.WriteLine("{0:0.00} s  {1} shown", at, letters[i]);
                }
            }
        }
    }
}
