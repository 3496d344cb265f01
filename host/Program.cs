/*
 * Runs the game without a player: it starts LoopbackServer, resets EngineLoop, registers the panel
 * prefabs, and creates the Canvas, the managers and the effect layer. It then runs frames for up
 * to ten seconds and prints each Canvas child whose name starts with "Panel" the first time it is
 * seen. After two more frames it returns 1 if PanelMain is missing or EngineLoop has recorded
 * exceptions. Otherwise it prints PanelMain's key count and title texts and returns 0.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part and no more. It starts the loopback server stand-in,
/// puts the start's panel prefabs under their Resources paths, builds the scene, runs frames and
/// prints each panel as it opens, then what PanelMain shows.
/// </summary>
public static class Program
{
    public static int Main()
    {
        using (LoopbackServer server = new LoopbackServer())
        {
            server.Start();
            EngineLoop.Reset();
            // Registered before any scene object exists, so a panel opened by name already finds
            // its prefab under UI/, which is where UIManager.OpenUI loads from.
            BuildPrefabs();

            GameObject canvas = new GameObject("Canvas", typeof(Canvas));
            new GameObject("GameManager", typeof(GameManager));
            new GameObject("ConfigManager", typeof(ConfigManager));
            new GameObject("SoundBase", typeof(SoundBase), typeof(AudioSource));
            // The effect layer: an empty object over the Canvas.
            GameObject effects = new GameObject("UIEffectManager");
            // UIEffectManager converts world positions into this object's local space, so the
            // layer must sit under the Canvas before the component is added.
            effects.transform.SetParent(canvas.transform, false);
            effects.AddComponent<UIEffectManager>();

            HashSet<string> printed = new HashSet<string>();
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end)
            {
                for (int i = 0; i < canvas.transform.childCount; i++)
                {
                    string panel = canvas.transform.GetChild(i).name;
                    // HashSet.Add returns false for a name already seen, so each panel is printed
                    // once, in the order it is first found.
                    if (panel.StartsWith("Panel") && printed.Add(panel))
                    {
                        Console.WriteLine("Panel opened: " + panel);
                    }
                }
                // Leaves the loop early only once PanelMain has appeared and PanelStart is no
                // longer under the Canvas; otherwise it runs until the deadline.
                if (printed.Contains("PanelMain") && GameObject.Find("Canvas/PanelStart") == null)
                {
                    break;
                }
                EngineLoop.Frame();
                Thread.Sleep(10);
            }

            // PanelMain's views fill in on their first frame (Start).
            EngineLoop.Frames(2);
            GameObject main = GameObject.Find("Canvas/PanelMain");
            // Any recorded exception counts as failure, even when PanelMain exists.
            if (main == null || EngineLoop.exceptions.Count > 0)
            {
                Console.WriteLine("PanelMain did not open");
                return 1;
            }
            Console.WriteLine("Keys: " + main.transform.Find("KeyAmount").GetComponent<KeyAmount>().textKeyAmount.text);
            Console.WriteLine("Title: " + main.transform.Find("LevelHero").GetComponent<LevelHeroComponent>().textTitle.text);
            return 0;
        }
    }

    static void BuildPrefabs()
    {
        Resources.NewPrefab("UI/PanelStart").AddComponent<UIPanelStart>();
        GameObject main = Resources.NewPrefab("UI/PanelMain");
        main.AddComponent<UIPanelMain>();

        // The child names KeyAmount and LevelHero, and their Text children, are the paths that
        // Main looks up after the loop; renaming them makes Find return null.
        KeyAmount keyAmount = Child(main, "KeyAmount").AddComponent<KeyAmount>();
        keyAmount.textKeyAmount = Child(keyAmount.gameObject, "Text").AddComponent<Text>();
        keyAmount.objImageKey = Child(keyAmount.gameObject, "ImageKey");
        keyAmount.objImageKey.AddComponent<Image>();

        LevelHeroComponent hero = Child(main, "LevelHero").AddComponent<LevelHeroComponent>();
        hero.imageHero = Child(hero.gameObject, "Image").AddComponent<Image>();
        hero.textTitle = Child(hero.gameObject, "Text").AddComponent<Text>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent.transform, false);
        return obj;
    }
}
