/*
 * Walks the car and track selection scenes: buying cars and tyres with coins or an ad, paging
 * through cars and tracks, and loading the play scene only for unlocked tracks. Money lives in
 * PlayerPrefs, and "pref money" seeds it before a purchase.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
    /// <summary>
    /// Reads the texture name of one material slot on the first child's renderer. The selection car
    /// carries its tyre on slot 1 and the play car on slot 0.
    /// </summary>
    static string TyreOf(string car, int material) => Game.Object(car).transform.GetChild(0).gameObject.renderer.materials[material].mainTexture.name;

    [Fact]
    public void CarsAreBoughtWithCoinsAndRaced()
    {
        Game.Start(1);
        Game.Run("tap SelectCar nexttaxi");
        Assert.True(Game.Active("taxi2") && Game.Active("specs2") && Game.Active("fivehunder"));
        Assert.False(Game.Active("taxi1") || Game.Active("specs1") || Game.Active("ScforwardBtn"));

        // With 50 coins the purchase opens the coin shop at x 0 and raises its camera to depth 2.
        // Skipping slides it to x 15.
        Game.Run("tap SelectCar buytaxi2", "wait 1.1");
        Assert.Equal(0f, Game.Local("buymoney").x);
        Assert.Equal(2f, Game.Object("Camera").GetComponent<Camera>().depth);
        Game.Run("tap SelectCar skip", "wait 0.2");
        Assert.Equal(15f, Game.Local("buymoney").x);

        // The two purchases together cost 1200, leaving 50, and the coin label follows.
        Game.Run("pref money 1250", "tap SelectCar buytaxi2", "tap SelectCar nexttaxi", "tap SelectCar buytaxi3");
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.Equal("50", Game.Object("Money").GetComponent<tk2dTextMesh>().text);
        // Once owned, the third car shows the forward button and no price.
        Game.Run("tap SelectCar backbtn1", "tap MainMenuScript RaceBtnUp", "tap SelectCar nexttaxi", "tap SelectCar nexttaxi");
        Assert.True(Game.Active("taxi3") && Game.Active("ScforwardBtn"));
        Assert.False(Game.Active("sevenHundere"));

        Game.Run("tap SelectCar backlevel", "tap SelectCar Racebtn");
        Assert.Equal(2, GameManager.Instance.taximodel);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TyresCostCoinsOrAnAdAndGoOnTheCar()
    {
        Game.Start(1);
        // An unaffordable tyre opens the coin shop and keeps texture 1 selected.
        Game.Run("tap SelectCar ChangeTex 3", "wait 1.1");
        Assert.Equal(0f, Game.Local("buymoney").x);
        Assert.Equal(1, GameManager.Instance.Texturenum);

        // This tyre costs 100 of the 150 coins.
        Game.Run("pref money 150", "tap SelectCar ChangeTex 4");
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.False(Game.Active("coins2"));
        Assert.Equal("tyre4", TyreOf("taxi1", 1));
        // The ad purchase prints ad sequence 0 and puts on the tyre2 texture, which then carries
        // over onto the play car.
        Assert.Contains("ShowSequence 0", Game.Run("tap SelectCar buyad"));
        Assert.False(Game.Active("buyfree"));
        Assert.Equal("tyre2", TyreOf("taxi1", 1));

        Game.Run("tap SelectCar forward", "wait 1.1");
        Assert.Equal(0.86f, Game.Local("Tyres").y, 3);
        Assert.True(Game.Active("Rac2btnBtn"));
        Game.Run("tap SelectCar Racebtn", "set currentLevel 1", "tap SelectionScript loadlevel");
        Assert.Equal("tyre2", TyreOf("Player", 0));
    }

    [Fact]
    public void OnlyUnlockedTracksLoadThePlayScene()
    {
        Game.Start(2);
        Assert.Equal(0, Game.Object("Track1").transform.childCount);
        Assert.Equal("level_lock", Game.Object("Track2").transform.GetChild(0).name);
        // Track 1 has no lock child. Track 2 has one, drawn with sprite 1, and selecting it starts
        // no loading.
        Assert.Equal(1, Game.Object("Track2").transform.GetChild(0).GetComponent<tk2dSprite>().spriteId);
        Game.Run("tap SelectionScript SelectTrack 2");
        Assert.False(Game.Active("Loading"));

        // Each page step moves the track strip 6 units, from 1 to -5 and back.
        Game.Run("tap SelectionScript Nextlevel", "wait 1.1");
        Assert.Equal(-5f, Game.Local("Tracks").x);
        Game.Run("tap SelectionScript Backlevel", "wait 1.1");
        Assert.Equal(1f, Game.Local("Tracks").x);

        Game.Run("tap SelectionScript BackButton");
        Assert.Equal(1, Application.loadedLevel);
        // The unlocked track shows the loading bar and loads scene 3 between 7.9 s and 8.1 s.
        Game.Run("tap SelectCar Racebtn", "tap SelectionScript SelectTrack 1", "wait 7.9");
        Assert.Equal(1, GameManager.Instance.currentLevel);
        Assert.True(Game.Active("loadingbar"));
        Assert.Equal(0f, Game.Object("LevelPre1").transform.position.x);
        Assert.Equal(2, Application.loadedLevel);
        Game.Run("wait 0.2");
        Assert.Equal(3, Application.loadedLevel);
    }
}
