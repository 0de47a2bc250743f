using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for the game in src/. It builds the "Loading" scene, then
/// reads one command a line from standard input until it ends:
/// wait S, tap [NAME], key NAME, button NAME, show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayerPrefs.Open("playerprefs.txt");
        Scenes.Register();
        Scenes.Loading();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "wait":
                for (int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / Time.deltaTime); frames > 0; frames--)
                    Engine.Frame();
                break;
            case "tap":
                Tap(argument);
                break;
            case "key":
            case "button":
                Input.pressed.Add(words[0] + " " + argument);
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: wait S, tap [NAME], key NAME, button NAME, show");
                break;
        }
    }

    /// <summary>The mouse goes down over the named object (or the empty screen) for one frame, and its wired click is called.</summary>
    static void Tap(string name)
    {
        var target = name == null ? null : GameObject.Find(name);
        if (name != null && target == null)
        {
            Console.WriteLine("nothing active is named " + name);
            return;
        }
        var camera = Camera.main == null ? new Vector3() : Camera.main.transform.position;
        Input.mousePosition = target == null ? new Vector3(0, 50, 0) : target.transform.position - camera;
        Input.pressed.Add("mouse 0");
        if (target != null && Scenes.wired.TryGetValue(target, out var click) && target.GetComponent<Button>()?.interactable != false)
            click();
        Engine.Frame();
    }

    /// <summary>The stand-in renderer: a line for each active object.</summary>
    static void Show()
    {
        Console.WriteLine("-- " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
        foreach (var shown in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var p = shown.transform.position;
            var line = FormattableString.Invariant($"{shown.name} ({p.x:0.00}, {p.y:0.00})");
            if (shown.GetComponent<Text>() is Text text)
                line += " \"" + text.text + "\"";
            if (shown.GetComponent<Image>() is Image image)
                line += FormattableString.Invariant($" fill {image.fillAmount:0.00}");
            var alpha = shown.GetComponent<Graphic>()?.color.a ?? shown.GetComponent<Renderer>()?.material.color.a;
            if (alpha != null)
                line += FormattableString.Invariant($" alpha {alpha:0.00}");
            Console.WriteLine(line);
        }
    }
}
