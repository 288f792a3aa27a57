using System;
using System.IO;
using System.Runtime.CompilerServices;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    [ModuleInitializer]
    internal static void UseOwnPlayerPrefs()
    {
        string path = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", path);
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(path);
    }
}
