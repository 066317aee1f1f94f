// The start: does the engine's part. It registers the scenes, loads scene 0 and reads a player's
// presses and drags as typed commands, one a line (README.md lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// The object that the last "down" pressed. Each "move" sends it OnMouseDrag and "up" sends it
    /// OnMouseUp. It is null while nothing is pressed, so a move then only aims the pointer.
    /// </summary>
    private static GameObject held;

    public static void Main()
    {
        Start();
        string line;
        // Reads until the input ends or a script sets Engine.quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // Starts the game afresh at scene 0.
    public static void Start()
    {
        // Restart removes every object and the prefs, so held is also cleared here: the object it
        // pointed to is gone.
        Engine.Restart();
        Engine.scenes = Scenes.All;
        held = null;
        SceneManager.LoadScene(0);
        // One frame runs so that the game is already under way before the first command is read.
        Engine.Frame();
    }

    public static void Run(string line)
    {
        List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        // Blank lines and lines whose first word starts with "#" do nothing and run no frame.
        if (words.Count == 0 || words[0].StartsWith("#"))
            return;
        string command = words[0];
        words.RemoveAt(0);
        // A trailing number or two are the arguments; the words before them are the name.
        List<float> numbers = new List<float>();
        float number;
        // Numbers are taken from the end, two at most, and Insert(0) keeps them in order. For
        // "down Item 1 2.5 -1" this gives numbers [2.5, -1] and the name "Item 1".
        while (words.Count > 0 && numbers.Count < 2 && float.TryParse(words[words.Count - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            numbers.Insert(0, number);
            words.RemoveAt(words.Count - 1);
        }
        string name = string.Join(" ", words);
        switch (command)
        {
            case "wait":
                // "wait" must have exactly one number and no name.
                if (name != "" || numbers.Count != 1)
                {
                    Console.WriteLine("wait takes a number of seconds");
                    return;
                }
                Wait(numbers[0]);
                return;
            case "send":
                // The first number is cut to an int before it is passed, so "send Name 2.7" passes
                // 2. With no number the argument is null.
                Camera.main.gameObject.SendMessage(name, numbers.Count > 0 ? (object)(int)numbers[0] : null);
                break;
            case "down":
                // A pressed object must have a BoxCollider. If the lookup fails, held stays null
                // and no frame runs.
                held = Find(name, true);
                if (held == null)
                    return;
                // Two numbers aim at that world point. Otherwise the pointer aims at the pressed
                // object itself.
                Aim(numbers.Count == 2 ? new Vector3(numbers[0], numbers[1]) : held.transform.position);
                Engine.Send(held, "OnMouseDown");
                break;
            case "move":
                // Two numbers give a point. Otherwise the named object is the target, and it needs
                // no collider.
                GameObject to = numbers.Count == 2 ? null : Find(name, false);
                if (numbers.Count != 2 && to == null)
                    return;
                Aim(to == null ? new Vector3(numbers[0], numbers[1]) : to.transform.position);
                if (held != null)
                    Engine.Send(held, "OnMouseDrag");
                break;
            case "up":
                if (held != null)
                    Engine.Send(held, "OnMouseUp");
                held = null;
                break;
            case "hit":
                // The split is at the first space, so the particle object's name cannot contain a
                // space, but the other name can.
                string[] pair = name.Split(' ', 2);
                GameObject particle = Find(pair[0], false), other = pair.Length < 2 ? null : Find(pair[1], false);
                if (particle == null || other == null)
                    return;
                if (particle.GetComponent<ParticleSystem>() == null || !particle.GetComponent<ParticleSystem>().isPlaying)
                {
                    Console.WriteLine(pair[0] + " is not playing");
                    return;
                }
                // The count defaults to 1, and all collisions arrive within one frame. A count of
                // 2.5 runs the loop for i = 0, 1 and 2, which is three times.
                for (int i = 0; i < (numbers.Count > 0 ? numbers[0] : 1); i++)
                    Engine.Send(particle, "OnParticleCollision", other);
                break;
            case "key":
                KeyCode key;
                if (!Enum.TryParse(name, out key))
                {
                    Console.WriteLine("No key " + name);
                    return;
                }
                Input.heldKey = key;
                // The key is held for at least one step. "key Space 0.5" holds it for 30 frames
                // and then releases it. The command returns without a further frame, because Wait
                // has already run its frames.
                Wait(Math.Max(Engine.step, numbers.Count > 0 ? numbers[0] : 0));
                Input.heldKey = KeyCode.None;
                return;
            case "show":
                // Unlike Find, this lookup also reaches hidden objects.
                GameObject g = Engine.Find(name, true);
                Console.WriteLine(g == null ? name + " is not there" : Describe(g));
                return;
            default:
                Console.WriteLine("Unknown command " + command);
                return;
        }
        // Each command that reaches this point gets one frame. Early returns on bad input skip it.
        Engine.Frame();
    }

    // The frames of that many seconds, until the game quits.
    private static void Wait(float seconds)
    {
        // Seconds are rounded to whole steps: 0.5 s gives 30 frames, and less than half a step
        // gives none.
        for (int i = 0; i < Math.Round(seconds / Engine.step) && !Engine.quit; i++)
            Engine.Frame();
    }

    // The object by name, which the pointer reaches only where it has a collider.
    private static GameObject Find(string name, bool pressed)
    {
        GameObject g = GameObject.Find(name);
        // Hidden objects are not found at all. The pressed flag also requires a collider, as the
        // pointer can only reach an object that has one.
        if (g == null || (pressed && g.GetComponent<BoxCollider>() == null))
        {
            Console.WriteLine(name + (g == null ? " is not there" : " has no collider"));
            return null;
        }
        return g;
    }

    private static void Aim(Vector3 world)
    {
        // mousePosition is in screen coordinates, so the world point is converted. Drag2 converts
        // it back with the same camera.
        Input.mousePosition = Camera.main.WorldToScreenPoint(world);
    }

    private static string Describe(GameObject g)
    {
        Transform t = g.transform;
        string line = g.name + (g.activeInHierarchy ? ": active" : ": hidden") + " at " + t.position + " z " + Number(t.localEulerAngles.z) + " scale " + t.localScale;
        tk2dSprite sprite = g.GetComponent<tk2dSprite>();
        if (sprite != null)
            line += ", sprite " + sprite.spriteName + " scale " + sprite.scale + " alpha " + Number(sprite.color.a);
        if (g.GetComponent<AudioSource>() != null)
            line += g.GetComponent<AudioSource>().isPlaying ? ", sound plays" : ", sound stopped";
        if (g.GetComponent<ParticleSystem>() != null)
            line += g.GetComponent<ParticleSystem>().isPlaying ? ", particles play" : ", particles stopped";
        line += ", components: " + string.Join(" ", g.GetComponents<Component>().Select(c => c.GetType().Name));
        List<string> children = new List<string>();
        for (int i = 0; i < t.childCount; i++)
            children.Add(t.GetChild(i).gameObject.name);
        return line + ", children: " + string.Join(", ", children);
    }

    private static string Number(float value)
    {
        // Prints up to two decimals with a dot whatever the culture: 1 becomes "1", 0.75 becomes
        // "0.75" and 0.333 becomes "0.33".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
