// Stand-in for the analytics service: records each event and prints it.
using System;
using System.Collections.Generic;

public static class Analytics
{
    public static List<string[]> Events = new List<string[]>();

    public static void LogEvent(string category, string action, string label)
    {
        Events.Add(new[] { category, action, label });
        Console.WriteLine("Analytics: " + category + " / " + action + " / " + label);
    }
}
