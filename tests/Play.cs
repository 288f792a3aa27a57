using System.Linq;
using UnityEngine;

// What the example host does for a test: find an object by name, send it a message, run frames.
static class Play
{
    public static GameObject Go(string name) =>
        Object.FindObjectsOfType<Transform>(true).OrderBy(t => !t.gameObject.activeInHierarchy).First(t => t.name == name).gameObject;

    public static void Send(string name, string message, object arg = null)
    {
        if (arg == null) Go(name).SendMessage(message); else Go(name).SendMessage(message, arg);
        Engine.Step(0.02f);
    }

    public static void Wait(float seconds)
    {
        for (int n = (int)System.Math.Round(seconds / 0.02f); n > 0; n--) Engine.Step(0.02f);
    }
}
