using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine with the example's scene table.
public abstract class EngineTest
{
    protected EngineTest()
    {
        Host.Reset();
        Scenes.Use();
        MySceneManager.numberOfCarsFollowing = 0;
    }

    // Loads a scene and runs its first frame, so its scripts have started.
    protected static void Open(string scene)
    {
        Host.Load(scene);
        Host.Run();
    }
}
