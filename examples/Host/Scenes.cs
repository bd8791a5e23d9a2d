// Unity's part in building scenes 0 to 3: the objects that the scripts find by name or take in
// public fields, wired as the Inspector would, with no art, sound or physics.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Action[] builders = { MainMenu, CarSelection, TrackSelection, Play };
        for (int i = 0; i < builders.Length; i++)
        {
            // Each lambda needs its own copy because the for variable is shared; capturing i would
            // index builders with 4 after the loop and throw.
            int scene = i;
            // The array order fixes the indexes: 0 is the main menu, 1 car selection, 2 track
            // selection and 3 play. LoadLevel calls the builder after clearing the old scene's
            // root objects.
            Player.Register(scene, () => { Console.WriteLine("-- scene " + scene); builders[scene](); });
        }
    }

    /// <summary>
    /// Behaviours added to an active result run Awake and OnEnable inside AddComponent, before
    /// later objects of the scene exist, while Start waits for the first frame. On an object made
    /// inactive, behaviours wake only when it is activated.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var gameObject = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to the parent.
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        gameObject.SetActive(active);
        return gameObject;
    }

    static Texture[] Textures() => Enumerable.Range(1, 4).Select(i => new Texture { name = "tyre" + i }).ToArray();

    /// <summary>
    /// Makes four children, all named Tyre, each with a Renderer holding the given number of blank
    /// materials.
    /// </summary>
    static GameObject[] Tyres(GameObject car, int materials) => Enumerable.Range(0, 4).Select(i =>
    {
        var tyre = Make("Tyre", car);
        tyre.AddComponent<Renderer>().materials = Enumerable.Range(0, materials).Select(m => new Material()).ToArray();
        return tyre;
    }).ToArray();

    static void MainMenu()
    {
        GSSdk.Instance.supportEmail = "support@example.com";
        GSSdk.Instance.bundleIdentifier = "com.example.taxidriving";
        var sound = Make("MainMenuSound");
        // The source is already playing when BgSoundController is added, and so before its Awake
        // and OnEnable run.
        sound.AddComponent<AudioSource>().Play();
        sound.AddComponent<BgSoundController>();
        Make("LockInApps").AddComponent<LockInApps>();
        Make("MainMenuScript").AddComponent<MainMenuScript>();
        // These are empty, active objects, so a lookup by any of these names succeeds.
        foreach (var name in new[] { "HelpScreen", "ModeSelect", "ExitDialog", "RateUs", "NewUpdate" }) Make(name);
    }

    static void CarSelection()
    {
        var select = Make("SelectCar").AddComponent<SelectCar>();
        select.TexArray = Textures();
        select.taxi1 = Make("taxi1");
        // Only taxi1 starts active, and GameObject.Find cannot see the inactive ones, so they are
        // reachable only through these fields.
        select.taxi2 = Make("taxi2", active: false);
        select.taxi3 = Make("taxi3", active: false);
        foreach (var taxi in new[] { select.taxi1, select.taxi2, select.taxi3 }) Tyres(taxi, 2);
        select.forwarbtn = Make("forwarbtn");
        select.backbtn = Make("backbtn", active: false);
        select.Tyres = Make("Tyres", y: -3);
        select.Rac2btnBtn = Make("Rac2btnBtn");
        select.ScforwardBtn = Make("ScforwardBtn");
        select.specs1 = Make("specs1");
        select.specs2 = Make("specs2", active: false);
        select.specs3 = Make("specs3", active: false);
        select.forwardback = Make("forwardback");
        select.buymoney = Make("buymoney", x: 15);
        select.Camera = Make("Camera");
        select.Camera.AddComponent<Camera>();
        select.back = Make("back");
        select.fivehunder = Make("fivehunder");
        select.sevenHundere = Make("sevenHundere");
        select.buyfree = Make("buyfree");
        select.coins1 = Make("coins1");
        select.coins2 = Make("coins2");
        // This object is not held in a field, and its tk2dTextMesh text is what the show command
        // prints.
        Make("Money").AddComponent<tk2dTextMesh>();
    }

    static void TrackSelection()
    {
        var select = Make("SelectionScript").AddComponent<SelectionScript>();
        select.collection = new tk2dSpriteCollectionData { spriteNames = new[] { "track", "level_lock" } };
        select.Levelback = Make("Levelback");
        select.Loading = Make("Loading");
        // Track1 to Track6 sit under Tracks at local x 0, 3 and so on up to 15, so hiding Tracks
        // hides them all.
        select.tracks = Make("Tracks");
        select.back = Make("back");
        Loadingbar(select.Loading);
        for (int i = 1; i <= 6; i++)
        {
            Make("Track" + i, select.tracks, x: 3 * (i - 1));
            Make("LevelPre" + i, x: 20);
        }
        Make("ProgressDialog");
    }

    static void Loadingbar(GameObject loading) => Make("loadingbar", loading).transform.localScale = new Vector3(0, 1, 1);

    static void Play()
    {
        // It is added first, so its Awake runs before any other object of this scene exists.
        var play = Make("Controllsnew").AddComponent<Controllsnew>();
        for (int i = 1; i <= 6; i++)
        {
            Make("Level" + i);
            Make("LevelPre" + i, x: 20);
        }
        play.xp = Make("xp");
        // The violation banners are children of xp, so they share its active state.
        foreach (var banner in new[] { "Death", "WrongLane", "TurnWithout", "SpeedExceded", "Seatbelt" }) Make(banner, play.xp);
        var dialog = Make("DialogBox");
        foreach (var part in new[] { "GameOverText", "WinText", "PauseText", "ResumeBtn", "NextButton" }) Make(part, dialog);
        Loadingbar(Make("Loading"));
        foreach (var name in new[] { "DashBoard", "Levelback", "HelpScreen", "TutroilScreen", "Reach", "AnimationCamera", "Seatbeltbtn",
            "_SpawnPoints", "_StartPoint", "Luguage", "backbtn", "Collider_Bottom", "WheelRR", "HelpDialog1", "TimerTxt", "Level",
            "Main_Camera", "Animation", "ControllsAcc" }) Make(name);
        Make("Loaded", x: -8);
        Make("MapCamera").AddComponent<Camera>();
        foreach (var sound in new[] { "FuelSound", "GameOverSound", "WinSound", "voidlationsound", "BoxSound" }) Make(sound).AddComponent<AudioSource>();
        foreach (var side in new[] { "indiactorleft", "indiactorright" })
        {
            var indicator = Make(side);
            // The indicator renderers start off, and BlinkEffect turns them on only while it
            // blinks.
            indicator.AddComponent<Renderer>().enabled = false;
            indicator.AddComponent<BlinkEffect>();
        }
        play.Outfuel = Make("Outfuel", x: 10);
        play.buymoney = Make("buymoney", x: 10);
        play.purchasemoney = Make("purchasemoney", x: 10);
        play.pop1 = Make("pop1");
        play.pop2 = Make("pop2");
        play.pop3 = Make("pop3");
        play.controlls = Make("controlls");

        var car = Make("Player");
        // Player and Tunnel carry a Collider, so the enter and exit commands can pass one.
        car.AddComponent<Collider>();
        var tyres = car.AddComponent<TyreTexture>();
        tyres.tyreTextures = Textures();
        // Here each tyre gets one material, against two on the selection taxis.
        tyres.tyres = Tyres(car, 1);

        var building = Make("Building");
        Make("Wall", building).AddComponent<Renderer>();
        var tunnel = Make("Tunnel");
        tunnel.AddComponent<Collider>();
        // The tunnel's DisableObjects points at Building, whose Wall child carries a Renderer.
        tunnel.AddComponent<DisableObjects>().theObject = building;
        Make("Target").AddComponent<TargetOnTrigger>();
        var pedestrian = Make("Pedestrian").AddComponent<MovePopulation>();
        pedestrian.destPoint = Make("PedestrianPoint", x: 10);
        pedestrian.time = 5;
        var windmill = Make("Windmill").AddComponent<RotatoryLoop>();
        windmill.angleAxis = "y";
        windmill.angle = 360;
        windmill.speed = 90;
        windmill.Delay = 1;
        Make("endWalk", x: 3);
        Make("drop", x: -8);
        var passenger = Make("Passenger");
        // Animation is added before WalkPerson, so it is already there when WalkPerson wakes.
        passenger.AddComponent<Animation>();
        passenger.AddComponent<WalkPerson>();
    }
}
