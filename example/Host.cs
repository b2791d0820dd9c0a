// What the host does with the scene, as Unity would on a phone: loads scene 0, runs frames and
// passes on touches. Program.cs reads the commands; the tests drive the same calls.
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Start()
    {
        Engine.scenes[0] = Scene.Build;
        Engine.Load(0);
    }

    public static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>A touch that begins in one frame and ends in the next.</summary>
    public static void Tap(bool overUI = false)
    {
        Engine.overUI = overUI;
        Hold(0);
        Engine.overUI = false;
    }

    /// <summary>A touch that begins, stays still for the given frames, then ends.</summary>
    public static void Hold(int frames)
    {
        Touch(TouchPhase.Began);
        for (int i = 0; i < frames; i++)
        {
            Touch(TouchPhase.Stationary);
        }
        Touch(TouchPhase.Ended);
    }

    /// <summary>The scene's object of that name, active or not.</summary>
    public static GameObject Named(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    static void Touch(TouchPhase phase)
    {
        Engine.touches = new[] { new Touch { phase = phase } };
        Engine.Frame();
        Engine.touches = new Touch[0];
    }
}
