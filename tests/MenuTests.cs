using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void LockInAppsSetsTheFirstRunDefaultsOnce()
    {
        Player.Reset();
        new GameObject("LockInApps").AddComponent<LockInApps>();
        Player.Frame(0.02f);
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("trackcounter"));
        Assert.Equal(250f, PlayerPrefs.GetFloat("Fuelvalue"));

        PlayerPrefs.SetInt("money", 10);
        new GameObject("LockInApps").AddComponent<LockInApps>();
        Player.Frame(0.02f);
        Assert.Equal(10, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void RaceLoadsTheCarSelection()
    {
        Game.Start();
        Game.Run("tap MainMenuScript RaceBtnUp");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Game.Object("Rac2btnBtn").activeInHierarchy);
        Assert.Equal("50", Game.Object("Money").GetComponent<tk2dTextMesh>().text);
    }
}
