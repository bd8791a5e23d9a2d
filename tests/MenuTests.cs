/*
 * Plays the main menu through Game.Start and typed host commands, then checks scene indices,
 * object states, PlayerPrefs and printed output. The tests share static host state, PlayerPrefs
 * and the redirected console, which is why the assembly attribute runs them one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void LockInAppsSetsTheFirstRunDefaultsOnce()
    {
        // Resets the host without loading a scene, so only the LockInApps component made next
        // runs.
        Player.Reset();
        new GameObject("LockInApps").AddComponent<LockInApps>();
        Player.Frame(0.02f);
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("trackcounter"));
        Assert.Equal(250f, PlayerPrefs.GetFloat("Fuelvalue"));

        // With money already saved, a second component leaves it at 10, so the defaults are
        // written only on first run.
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
        Assert.False(Game.Active("Rac2btnBtn"));
        Assert.Equal("50", Game.Object("Money").GetComponent<tk2dTextMesh>().text);
    }

    [Fact]
    public void OneMenuMusicOutlivesTheMenusUntilPlay()
    {
        Game.Start();
        Game.Run("tap MainMenuScript RaceBtnUp");
        Assert.True(Game.Active("MainMenuSound"));
        // Coming back to scene 0 must not add a second music object, and the carried-over one
        // keeps playing.
        Game.Run("tap SelectCar backbtn1");
        Assert.Single(Player.Objects, o => o.name == "MainMenuSound");
        Assert.True(Game.Object("MainMenuSound").audio.isPlaying);

        Game.Run("tap MainMenuScript RaceBtnUp", "tap SelectCar Racebtn", "tap SelectionScript loadlevel");
        Assert.Equal(3, Application.loadedLevel);
        Assert.DoesNotContain(Player.Objects, o => o.name == "MainMenuSound");
    }

    [Fact]
    public void MainMenuButtonsOpenAndCloseTheirScreens()
    {
        Game.Start();
        // While help is open the race tap is ignored, so scene 0 stays loaded.
        Game.Run("tap MainMenuScript HelpBtnUp", "tap MainMenuScript RaceBtnUp");
        Assert.True(Game.Active("HelpScreen"));
        Assert.Equal(0, Application.loadedLevel);

        Game.Run("tap MainMenuScript HideHelpScreen", "key Escape");
        Assert.False(Game.Active("HelpScreen"));
        Assert.True(Game.Active("ExitDialog"));
        Game.Run("tap MainMenuScript NoButtonUp");
        Assert.False(Game.Active("ExitDialog"));

        // The 0.6 s wait lets both screens finish sliding off to x -8.
        Game.Run("tap MainMenuScript SelectMode 1", "tap MainMenuScript HideModeScreen", "tap MainMenuScript HideUpdateScreen", "wait 0.6");
        Assert.Equal(1, GameManager.Instance.selectedMode);
        Assert.Equal(-8f, Game.Local("ModeSelect").x);
        Assert.Equal(-8f, Game.Local("NewUpdate").x);
        Assert.Contains("OpenURL https://play.google.com/store/search?q=prirovel", Game.Run("tap MainMenuScript MoreFun"));

        Game.Run("tap MainMenuScript YesButtonUp");
        Assert.True(Player.quit);
    }

    [Fact]
    public void RateUsOpensOnEverySeventhVisit()
    {
        Game.Start();
        // With the counter seeded at 5, the first trip to car selection and back leaves the rating
        // dialog closed, and the second opens it.
        Game.Run("pref rating_dialog 5", "tap MainMenuScript RaceBtnUp", "tap SelectCar backbtn1");
        Assert.False(Game.Active("RateUs"));
        Game.Run("tap MainMenuScript RaceBtnUp", "tap SelectCar backbtn1");
        Assert.True(Game.Active("RateUs"));

        // Declining slides the dialog to x 10, yet rating still works, hides it and stores a date.
        Game.Run("tap MainMenuScript Nobtnpress", "wait 0.6");
        Assert.Equal(10f, Game.Local("RateUs").x);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.taxidriving", Game.Run("tap MainMenuScript RateUsBtn"));
        Assert.False(Game.Active("RateUs"));
        Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
        Assert.Contains("OpenURL mailto:support@example.com?subject=Feeback&body=", Game.Run("tap MainMenuScript SendEmail"));
    }

    [Fact]
    public void RemoveAdsNeedsAPurchase()
    {
        Game.Start();
        Assert.Contains("purchaseFailedEvent", Game.Run("tap MainMenuScript RemoveAdsUp"));
        Assert.False(PlayerPrefsX.GetBool("ctss_unlock_remove_ads"));

        // Owning the item takes effect on the next menu visit: the pref turns true, the last
        // banner call is a hide, and racing then prints no ad sequence.
        GoogleIAB.ownedForTests.Add("ctss_unlock_remove_ads");
        var menu = Game.Run("tap MainMenuScript RaceBtnUp", "tap SelectCar backbtn1");
        Assert.True(PlayerPrefsX.GetBool("ctss_unlock_remove_ads"));
        Assert.True(menu.LastIndexOf("HideBanner") > menu.LastIndexOf("ShowBanner"));
        Assert.DoesNotContain("ShowSequence", Game.Run("tap MainMenuScript RaceBtnUp", "tap SelectCar Racebtn"));
    }
}
