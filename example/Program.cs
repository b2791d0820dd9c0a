// The host: loads scene 0 and feeds it a player's input, one command a line from standard input,
// as Unity would on a phone. README.md lists the commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = string.Join(" ", words);
    GameObject target = words.Length is 2 or 3 ? Host.Named(words[0]) : null;
    if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out int frames))
    {
        Host.Run(frames);
    }
    else if (command == "tap" || command == "tap ui")
    {
        Host.Tap(words.Length == 2);
    }
    else if (words.Length == 2 && words[0] == "hold" && int.TryParse(words[1], out int held))
    {
        Host.Hold(held);
    }
    else if (command == "look")
    {
        Look();
    }
    else if (target != null && words.Length == 2)
    {
        target.SendMessage(words[1]);
    }
    else if (target != null)
    {
        // What a button does: the scene's object of that name where there is one, else the word.
        target.SendMessage(words[1], (object)Host.Named(words[2]) ?? words[2]);
    }
    else
    {
        Console.WriteLine("Unknown command: " + line);
    }
}

/// <summary>The screen as text: each active object, where it is and what it shows.</summary>
static void Look()
{
    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
    {
        string shows = o.GetComponent<SpriteRenderer>()?.sprite?.name ?? o.GetComponent<Image>()?.sprite?.name ?? o.GetComponent<Text>()?.text;
        float tilt = o.transform.rotation.z;
        Console.WriteLine("  " + o.name + " at " + o.transform.position + (tilt == 0f ? "" : $" tilt {tilt:0.00}") + (shows == null ? "" : ": " + shows));
    }
}
