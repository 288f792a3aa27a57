using System;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    [ModuleInitializer]
    internal static void UseOwnPlayerPrefs()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs"));
    }
}
