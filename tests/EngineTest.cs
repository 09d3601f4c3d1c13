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

    protected static GameObject Player => GameObject.Find("Player");

    // Loads a scene and runs its first frame, so its scripts have started.
    protected static void Open(string scene)
    {
        Host.Load(scene);
        Host.Run();
    }

    // Clicks the middle of the index-th button of the last GUI pass and runs that frame.
    protected static void ClickButton(int index)
    {
        var rect = Host.Buttons[index].rect;
        Host.Click(rect.x + rect.width / 2, rect.y + rect.height / 2);
        Host.Run();
    }

    protected static T Only<T>() where T : Object => Object.FindObjectOfType<T>();
}
