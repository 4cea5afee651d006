// The host's part, in place of a Unity player: registers the scenes, loads Title, and turns each typed command into
// frames and input (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // The two arguments are the screen width and height. int.Parse throws if either is not a
        // whole number.
        if (args.Length == 2)
        {
            Engine.SetScreen(int.Parse(args[0]), int.Parse(args[1]));
        }
        Scenes.Register();
        Engine.Load("Title");
        // Commands are run until standard input ends.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Run(line);
        }
    }

    /// <summary>One command: tap NAME, hold NAME N, key NAME [N], wait N, send OBJECT METHOD or show.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        // The count comes from the third word if there is one. For wait it comes from the second
        // word, and otherwise it is "1". For example, "hold JumpPad 5" gives 5, "wait 30" gives 30
        // and "key Jump" gives 1.
        string number = words.Length > 2 ? words[2] : words.Length > 1 && words[0] == "wait" ? words[1] : "1";
        // The third word of send is a method name, so it is not parsed.
        int count = words[0] == "send" ? 1 : int.Parse(number);
        switch (words[0])
        {
            case "tap":
            case "hold":
                GameObject pad = Find(words[1]);
                if (pad is null)
                {
                    break;
                }
                Rect inset = pad.GetComponent<GUITexture>().pixelInset;
                // This is the pad's centre, found the same way TouchPad.Start builds its zone. For
                // example, slot 0 at position 0 gives (20 + 100, 20 + 50) = (120, 70).
                Vector2 at = new Vector2(inset.x + inset.width / 2 + pad.transform.position.x * Screen.width,
                    inset.y + inset.height / 2 + pad.transform.position.y * Screen.height);
                // A tap is always two frames, Began then Ended. A hold lasts at least two frames,
                // with Stationary frames between Began and Ended.
                count = words[0] == "tap" ? 2 : Math.Max(count, 2);
                for (int i = 0; i < count; i++)
                {
                    Engine.Touch(at, i == 0 ? TouchPhase.Began : i == count - 1 ? TouchPhase.Ended : TouchPhase.Stationary);
                    Engine.Frame();
                }
                break;
            case "key":
                for (int i = 0; i < count; i++)
                {
                    if (words[1] == "Escape")
                    {
                        Engine.Key(KeyCode.Escape);
                    }
                    // The jump button is down only on the first frame, so a longer key command
                    // does not jump again.
                    Engine.JumpButton(words[1] == "Jump" && i == 0);
                    Engine.Horizontal(words[1] == "Left" ? -1F : words[1] == "Right" ? 1F : 0F);
                    Engine.Frame();
                }
                break;
            case "wait":
                for (int i = 0; i < count; i++)
                {
                    Engine.Frame();
                }
                break;
            case "send":
                if (Find(words[1]) is GameObject target)
                {
                    Engine.Send(target, words[2]);
                }
                break;
            case "show":
                Console.WriteLine("scene " + Engine.Scene);
                foreach (GameObject o in Engine.Objects)
                {
                    GUIText text = o.GetComponent<GUIText>();
                    GUITexture texture = o.GetComponent<GUITexture>();
                    // The invariant culture keeps decimal points in positions the same on every
                    // machine.
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} {1}{2}{3}", o.name, o.transform.position,
                        text is null ? "" : " text \"" + text.text + "\"" + (text.enabled ? "" : " hidden"),
                        texture is null ? "" : (texture.enabled ? " shown " : " hidden ") + texture.texture?.name));
                }
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found is null)
        {
            // Callers get null back and skip the command.
            Console.WriteLine("no " + name);
        }
        return found;
    }
}
