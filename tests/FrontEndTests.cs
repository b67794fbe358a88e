using UnityEngine;
using Xunit;

public class FrontEndTests : Play
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterThreeSeconds()
    {
        Load(0);
        Wait(2.8f);
        Assert.Equal(0, Scene);
        Wait(0.4f);
        Assert.Equal(1, Scene);
        Assert.Equal(1, Time.timeScale);
    }
}
