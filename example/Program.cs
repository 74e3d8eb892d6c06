// The host's part that the Unity player plays: starts the game, runs frames and turns typed
// commands (tap, drag, click, look, quit) into touches, button clicks and a text screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public const int Second = 60;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Do(line)) { }
    }

    // A fresh world with the start scene, run until the main menu shows.
    public static void Start()
    {
        Scenes.Register();
        Engine.Reset();
        Engine.Load("Start");
        Frames(Second);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    // Runs one command and then a second of frames; false on quit.
    public static bool Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var targets = words.Skip(1).Select(GameObject.Find).ToArray();
        var missing = words.Skip(1).Where((w, i) => targets[i] == null).FirstOrDefault();
        switch (words.FirstOrDefault())
        {
            case null:
                return true;
            case "quit":
                return false;
            case "look" when missing == null:
                Look(targets.FirstOrDefault());
                return true;
            case "tap" when words.Length == 2 && missing == null:
                Input.Press(targets[0].transform.position);
                Frames(1);
                Input.Release();
                break;
            case "drag" when words.Length == 3 && missing == null:
                Input.Press(targets[0].transform.position);
                Frames(1);
                Input.Move(targets[1].transform.position);
                Frames(5);
                Input.Release();
                break;
            case "click" when words.Length == 2 && targets[0]?.GetComponent<Button>() != null:
                targets[0].GetComponent<Button>().onClick.Invoke();
                break;
            case "look":
            case "tap":
            case "drag":
            case "click":
                Console.WriteLine(missing != null ? $"no {missing} on screen" : $"cannot {line}");
                return true;
            default:
                Console.WriteLine($"unknown command: {words[0]} (tap, drag, click, look, quit)");
                return true;
        }
        Frames(Second);
        return true;
    }

    // Each active object under root, or all, with its position and the sprite it shows.
    static void Look(GameObject root)
    {
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            int depth = 0;
            bool under = root == null;
            for (var t = g.transform; t != null; t = t.parent, depth++) under |= t.gameObject == root;
            if (!under) continue;
            var r = g.GetComponent<SpriteRenderer>();
            var image = g.GetComponent<Image>();
            string art = r != null && r.enabled && r.sprite ? $" {r.sprite.name} {r.color}" : image != null && image.sprite ? " " + image.sprite.name : "";
            Console.WriteLine($"{new string(' ', 2 * depth - 2)}{g.name} {g.transform.position}{art}");
        }
    }
}
