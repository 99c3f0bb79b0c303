using UnityEngine;
using Xunit;

// The engine's world is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty world with the example's scenes registered.
/// </summary>
public abstract class LevelTest {

    protected LevelTest() {
        Host.Clear();
        Scenes.Register();
    }

    protected static void Run(int frames, params KeyCode[] keys) {
        for (int i = 0; i < frames; i++)
            Host.Frame(0.02f, keys);
    }
}
