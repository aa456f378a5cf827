using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the scene, then reads commands from standard input, one a line,
/// and runs a frame of 1/60 s after each: click NAME[#N], wait SECONDS, show [NAME].
/// </summary>
public static class Program
{
    const float FrameTime = 1 / 60f;

    public static void Main()
    {
        Scene.Build();
        Engine.Frame(FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var command = line.Trim().Split(' ', 2);
            var argument = command.Length > 1 ? command[1] : null;
            switch (command[0])
            {
                case "click":
                    Click(argument);
                    break;
                case "wait":
                    for (float t = float.Parse(argument, CultureInfo.InvariantCulture); t > 0; t -= FrameTime)
                        Engine.Frame(FrameTime);
                    break;
                case "show":
                    var from = Find(argument ?? "Canvas");
                    if (from)
                        Show(from.transform, 0);
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + line + " (click NAME, wait SECONDS, show [NAME])");
                    break;
            }
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>The active object of that name; NAME#N is the N-th of several, in creation order.</summary>
    static GameObject Find(string name)
    {
        int hash = name.LastIndexOf('#'), n = 1;
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
            name = name.Substring(0, hash);
        var found = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == name).Skip(n - 1).FirstOrDefault();
        if (!found)
            Console.WriteLine("there is no " + name + " on the screen");
        return found ? found.gameObject : null;
    }

    static void Click(string name)
    {
        var target = Find(name);
        if (target && !Engine.Click(target))
            Console.WriteLine(name + " can't be tapped now");
    }

    /// <summary>A line for each object shown, indented by depth: name, text, colour, state.</summary>
    static void Show(Transform item, int depth)
    {
        var group = item.GetComponent<CanvasGroup>();
        // An alpha that is 0 in 8 bits is not seen.
        if (!item.gameObject.activeSelf || (item.localScale.x == 0 && item.localScale.y == 0) || (group && group.alpha < 0.5f / 255))
            return;
        var line = new string(' ', depth * 2) + item.name;
        var graphic = item.GetComponent<Graphic>();
        var text = graphic is TextMeshProUGUI tmp ? tmp.text : graphic is Text plain ? plain.text : "";
        if (graphic && graphic.color.a > 0 && !string.IsNullOrEmpty(text))
            line += " \"" + text + "\"";
        var camera = item.GetComponent<Camera>();
        if (graphic || camera)
        {
            var color = graphic ? graphic.color : camera.backgroundColor;
            line += " #" + string.Concat(new[] { color.r, color.g, color.b, color.a }.Select(c => ((int)Math.Round(Math.Clamp(c, 0, 1) * 255)).ToString("X2")));
        }
        var selectable = item.GetComponent<Selectable>();
        if (selectable && !selectable.interactable)
            line += " (not interactable)";
        if (selectable is Toggle toggle && toggle.isOn)
            line += " (on)";
        Console.WriteLine(line);
        foreach (Transform child in item)
            Show(child, depth + 1);
    }
}
