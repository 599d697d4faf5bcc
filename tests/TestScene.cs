using System.IO;
using UnityEngine;
using Xunit;

// The engine and the game's singletons are process-wide, as in Unity: one scene, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestScene
{
    static bool loaded;

    public static void Load()
    {
        if (loaded)
            return;
        loaded = true;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);
        Scene.Load();
        EngineLoop.RunFrame();
    }

    public static T Find<T>() where T : Component
    {
        return (T)Object.FindObjectOfType(typeof(T));
    }
}
