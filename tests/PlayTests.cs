/*
 * Starts scene 3 at a chosen level and checks the driving rules as frames pass: countdown,
 * tutorial, pause, pedals, indicators, seat belt, fuel, winning and scene props. Game.Start sets
 * the current level before loading the scene, and "wait" advances host time so timers, slides and
 * penalties fire. Several assertions read a value just before and just after a threshold to pin
 * down when it fires.
 */
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Looked up on each use, so it reads the Controllsnew of the latest scene load that Game.Start
    /// made.
    /// </summary>
    static Controllsnew Controls => Game.Object("Controllsnew").GetComponent<Controllsnew>();

    [Fact]
    public void PlayStartsOnTheChosenLevelWithFullFuelAndLives()
    {
        Game.Start(3, level: 3);
        Assert.True(Game.Active("Level3"));
        Assert.False(Game.Active("Level1") || Game.Active("Level6"));
        Assert.Equal(-2269.36f, Game.Local("_StartPoint").x);
        Assert.Equal(250f, PlayerPrefs.GetFloat("Fuelvalue"));
        Assert.Equal(114, PlayerPrefs.GetInt("life"));
        // Game.Start already ran one frame after loading, so the timer sits just under its 180 s
        // start.
        Assert.InRange(GameManager.Instance.timerTime, 179.9f, 180f);
        Assert.True(Game.Active("controlls"));
        Assert.False(Game.Active("pop1"));
    }

    [Fact]
    public void LevelOneOpensOnATutorialWithTimeFrozen()
    {
        Game.Start(3, level: 1);
        Assert.True(Game.Active("pop1"));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Game.Active("controlls"));
        // With time frozen by the tutorial, a 1 s wait leaves the timer at its full 180.
        Game.Run("wait 1");
        Assert.Equal(180f, GameManager.Instance.timerTime);

        Game.Run("tap Controllsnew showdialog2");
        Assert.True(Game.Active("pop2") && !Game.Active("pop1"));
        Game.Run("tap Controllsnew showdialog3");
        Assert.True(Game.Active("pop3") && !Game.Active("pop2"));
        Game.Run("tap Controllsnew finishAlldialog");
        Assert.False(Game.Active("pop3"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Game.Active("controlls") && Game.Active("TutroilScreen") && Game.Active("Reach"));
    }

    [Fact]
    public void TheCountdownWarnsThenEndsTheGame()
    {
        Game.Start(3, level: 2);
        float start = GameManager.Instance.timerTime;
        Game.Run("wait 0.2");
        // A 0.2 s wait is expected to take 0.5 off the timer, compared to two decimal places.
        Assert.Equal(start - 0.5f, GameManager.Instance.timerTime, 2);
        Game.Run("wait 60");
        Assert.True(Game.Object("FuelSound").audio.isPlaying);
        Assert.False(GameManager.Instance.gameoverStatus);

        // After 60 s the fuel warning plays but the game goes on. 12 s more ends it, swaps the
        // warning for the game-over sound and shows only the game-over text.
        Game.Run("wait 12");
        Assert.True(GameManager.Instance.gameoverStatus);
        Assert.False(Game.Object("FuelSound").audio.isPlaying);
        Assert.True(Game.Object("GameOverSound").audio.isPlaying);
        Assert.Equal(0f, Game.Local("DialogBox").x);
        Assert.True(Game.Active("GameOverText"));
        Assert.False(Game.Active("WinText") || Game.Active("ResumeBtn") || Game.Active("Level2"));
    }

    [Fact]
    public void PauseFreezesTimeUntilResume()
    {
        Game.Start(3, level: 2);
        Game.Run("tap Controllsnew pauseButton", "wait 0.6");
        Assert.Equal(0f, Game.Local("DialogBox").x);
        Assert.True(Game.Active("PauseText"));
        Assert.False(Game.Active("WinText") || Game.Active("GameOverText") || Game.Active("NextButton"));
        Assert.Equal(0f, Time.timeScale);

        // Resuming restores time, slides the box back to x -8 and reactivates the texts that
        // pausing hid.
        Game.Run("tap Controllsnew resumeBtn", "wait 0.6");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-8f, Game.Local("DialogBox").x);
        Assert.True(Game.Active("WinText") && Game.Active("GameOverText") && Game.Active("NextButton"));
    }

    [Fact]
    public void PedalsAreIgnoredWhilePausedButTheAcceleratorLets()
    {
        Game.Start(3, level: 2);
        // The drive tap leaves its flag false even with the other pedals down, and
        // SetCurrentCamera selects camera 3.
        Game.Run("tap Controllsnew AccelDown", "tap Controllsnew BreakDown", "tap Controllsnew ReverseDown", "tap Controllsnew DriveForward", "tap Controllsnew SetCurrentCamera");
        Assert.True(Controls.isAccelEnabled && Controls.isBreakEnabled && Controls.isReverseEnabled);
        Assert.False(Controls.isDriveEnabled);
        Assert.Equal(3, GameManager.Instance.currentCamera);
        Game.Run("tap Controllsnew BreakUp");
        Assert.False(Controls.isBreakEnabled);

        // While paused, the reverse release and the drive tap are ignored, but releasing the
        // accelerator still clears it.
        Game.Run("tap Controllsnew pauseButton", "tap Controllsnew ReverseUp", "tap Controllsnew DriveForward", "tap Controllsnew AccelUp");
        Assert.True(Controls.isReverseEnabled);
        Assert.False(Controls.isDriveEnabled || Controls.isAccelEnabled);
    }

    [Fact]
    public void ASignalledRightTurnCostsNoLife()
    {
        Game.Start(3, level: 2);
        // With the right indicator on and the right-turn flags set, 0.5 s costs no life and the xp
        // marker moves to y 15.
        Game.Run("tap Controllsnew right", "set rightindicator true", "set checkbuttontightpress true", "wait 0.5");
        Assert.Equal(114, PlayerPrefs.GetInt("life"));
        Assert.Equal(15f, Game.Local("xp").y);
    }

    [Fact]
    public void IndicatorsBlinkOneAtATimeAndAnUnsignalledTurnCostsALife()
    {
        Game.Start(3, level: 2);
        Game.Run("tap Controllsnew left");
        var left = Game.Object("indiactorleft").renderer;
        Assert.True(left.enabled && GameManager.Instance.left);
        // The blink is on at the tap, off by 0.3 s and on again by 0.55 s.
        Game.Run("wait 0.3");
        Assert.False(left.enabled);
        Game.Run("wait 0.25");
        Assert.True(left.enabled);

        // Tapping the other side turns the left indicator and its flag off, so only one blinks.
        Game.Run("tap Controllsnew right");
        Assert.False(left.enabled || GameManager.Instance.left);
        Assert.True(Game.Object("indiactorright").renderer.enabled);

        // Setting the left-turn flags while the right indicator blinks counts as an unsignalled
        // turn after 3.1 s. Life drops by 18, from 114 to 96, and only the turn warning shows.
        Game.Run("set leftindicator true", "set checkbuttonleftpress true", "wait 3.1");
        Assert.Equal(96, PlayerPrefs.GetInt("life"));
        Assert.True(Game.Active("TurnWithout"));
        Assert.False(Game.Active("Seatbelt"));
        Assert.Equal(-1.13f, Game.Local("xp").y, 2);
    }

    [Fact]
    public void TheSeatBeltUnlocksDrivingAndItsLackCostsLives()
    {
        Game.Start(3, level: 1);
        Game.Run("tap Controllsnew finishAlldialog");
        // After the tutorial, driving stays locked until the seat belt is tapped, which also hides
        // its button.
        Assert.False(GameManager.Instance.Abletodrive);
        Game.Run("tap Controllsnew Seatbelt");
        Assert.True(GameManager.Instance.Abletodrive);
        Assert.False(Game.Active("Seatbeltbtn"));

        Game.Start(3, level: 2);
        // Accelerating unbelted costs 18 life by 2.5 s (114 to 96) and another 18 after 7 s more
        // (78). Set to 10, life cannot take the next penalty, so the game ends.
        Game.Run("set isAccelUp true", "wait 2.5");
        Assert.Equal(96, PlayerPrefs.GetInt("life"));
        Assert.True(Game.Active("Seatbelt"));
        Assert.False(Game.Active("TurnWithout"));
        Game.Run("wait 7");
        Assert.Equal(78, PlayerPrefs.GetInt("life"));
        Game.Run("pref life 10", "wait 7");
        Assert.True(GameManager.Instance.gameoverStatus);
    }

    [Fact]
    public void RunningOutOfFuelOffersARefill()
    {
        Game.Start(3, level: 2);
        // Nearly empty fuel opens the out-of-fuel panel at x 0 and freezes time.
        Game.Run("pref Fuelvalue 0.4", "wait 0.6");
        Assert.Equal(0f, Game.Local("Outfuel").x);
        Assert.Equal(0f, Time.timeScale);
        // With only 50 coins the 100-coin refill fails: the coin shop opens, the fuel panel slides
        // to x 10, and fuel stays at 0.4.
        Game.Run("tap Controllsnew buy100coins", "wait 0.6");
        Assert.Equal(0f, Game.Local("buymoney").x);
        Assert.Equal(10f, Game.Local("Outfuel").x);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Fuelvalue"));

        // With 150 coins the refill costs 100, leaving 50, and fills fuel back to 250.
        Game.Run("pref money 150", "tap Controllsnew buy100coins", "wait 0.6");
        Assert.Equal(250f, PlayerPrefs.GetFloat("Fuelvalue"));
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
        Assert.Equal(10f, Game.Local("buymoney").x);

        Game.Run("pref Fuelvalue 0.4", "wait 0.6");
        Assert.Equal(0f, Game.Local("Outfuel").x);
        // The free refill prints ad sequence 0 and fills fuel to 250.
        Assert.Contains("ShowSequence 0", Game.Run("tap Controllsnew buyforfree"));
        Assert.Equal(250f, PlayerPrefs.GetFloat("Fuelvalue"));
        Game.Run("tap Controllsnew buydialog", "wait 0.6");
        Assert.Equal(0f, Game.Local("purchasemoney").x);
        // After skipping, the game ends between 1.9 s and 2.1 s.
        Game.Run("tap Controllsnew skip", "wait 1.9");
        Assert.False(GameManager.Instance.gameoverStatus);
        Game.Run("wait 0.2");
        Assert.True(GameManager.Instance.gameoverStatus);
    }

    [Fact]
    public void AWinPaysUnlocksAndLeadsOn()
    {
        Game.Start(3, level: 2);
        // A win adds 100 coins to the starting 50 and raises the track counter from 1 to 2.
        Game.Run("set levelwin true", "wait 0.6");
        Assert.Equal(150, PlayerPrefs.GetInt("money"));
        Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
        Assert.Equal(0f, Game.Local("DialogBox").x);
        Assert.True(Game.Active("WinText") && Game.Active("NextButton"));
        Assert.False(Game.Active("GameOverText"));

        Game.Run("tap Controllsnew replayBtn");
        Assert.True(Game.Active("Level2"));
        // Next shows the loading screen for about 5 s: it is still up at 4.9 s and replaced by
        // level 3 by 5.1 s.
        Game.Run("set levelwin true", "wait 0.6", "tap Controllsnew NextBtn", "wait 4.9");
        Assert.True(Game.Active("Loading"));
        Game.Run("wait 0.2");
        Assert.True(Game.Active("Level3"));
        Assert.False(Game.Active("Loading") || Game.Active("Level2"));
        Game.Run("tap Controllsnew mainMenuBtn");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void MapMenuHelpAndLuggageButtons()
    {
        Game.Start(3, level: 2);
        Game.Run("tap Controllsnew mapchange");
        Assert.False(Game.Active("MapCamera"));
        Game.Run("tap Controllsnew mapchange");
        Assert.True(Game.Active("MapCamera"));

        // Each dropdown tap toggles the back button between y -2.71 and -3.85.
        Game.Run("tap Controllsnew dropdownup", "wait 0.6");
        Assert.Equal(-2.71f, Game.Local("backbtn").y, 2);
        Game.Run("tap Controllsnew dropdownup", "wait 0.6");
        Assert.Equal(-3.85f, Game.Local("backbtn").y, 2);

        Game.Run("tap Controllsnew showHelpScreen", "wait 0.6");
        Assert.Equal(0f, Game.Local("HelpScreen").x);
        Game.Run("tap Controllsnew hideHelpScreen", "wait 0.6");
        Assert.Equal(-8f, Game.Local("HelpScreen").x);

        // Loading luggage hides it, shows the loaded panel, pauses and plays the box sound. 7 s
        // later the panel leaves and the pause ends.
        Game.Run("tap Controllsnew loadCars", "wait 0.6");
        Assert.False(Game.Active("Luguage"));
        Assert.Equal(-0.43f, Game.Local("Loaded").x, 2);
        Assert.True(GameManager.Instance.pauseStatus);
        Assert.True(Game.Object("BoxSound").audio.isPlaying);
        Game.Run("wait 7");
        Assert.Equal(-8f, Game.Local("Loaded").x);
        Assert.False(GameManager.Instance.pauseStatus);
    }

    [Fact]
    public void ScenePropsHideWalkAndTurn()
    {
        Game.Start(3, level: 2);
        Game.Run("enter Tunnel Player");
        Assert.False(Game.Object("Wall").renderer.enabled);
        Game.Run("exit Tunnel Player");
        Assert.True(Game.Object("Wall").renderer.enabled);
        // The collision message prints only when the player enters the target, not when another
        // object does.
        Assert.Contains("Car Collides", Game.Run("enter Target Player"));
        Assert.DoesNotContain("Car Collides", Game.Run("enter Target Tunnel"));

        Assert.True(Game.Object("Passenger").animation.isPlaying);
        // At 0.5 s the windmill has not turned yet. By 2.6 s the passenger is gone, the drop panel
        // is at x 0, time is frozen and the windmill has turned.
        Game.Run("set numoflevel 1", "wait 0.5");
        Assert.Equal(0f, Game.Object("Windmill").transform.eulerAngles.y);
        Game.Run("wait 2.1");
        Assert.False(Game.Active("Passenger"));
        Assert.Equal(0f, Game.Local("drop").x);
        Assert.Equal(0f, Time.timeScale);
        Assert.NotEqual(0f, Game.Object("Windmill").transform.eulerAngles.y);

        Game.Run("tap Controllsnew resumeEnvironment");

        // After resuming, the pedestrian faces 180 by 2.6 s at x 9 to 10, and reaches x 0 to 1
        // after 4.5 s more.
        Game.Run("wait 2.6");
        Assert.Equal(180f, Game.Object("Pedestrian").transform.eulerAngles.y);
        Assert.InRange(Game.Local("Pedestrian").x, 9f, 10f);
        Game.Run("wait 4.5");
        Assert.InRange(Game.Local("Pedestrian").x, 0f, 1f);
    }
}
