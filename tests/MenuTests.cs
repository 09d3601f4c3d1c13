using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void IntroStartLoadsTheMainMenu()
    {
        Open("Intro");
        Host.Click("Start");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
