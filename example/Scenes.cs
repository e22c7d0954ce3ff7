/*
 * Builds each level's objects in code and drives them by name. Install hands Build to
 * Application.sceneLoader, so every LoadLevel clears the objects that are not kept and calls Build
 * with the index: 0 is the splash, 1 the garage and any other the track. The builders attach the
 * game's scripts and fill their fields with the objects they need. Obj, Get, Click, Pass and
 * Frames then let the start and the tests send clicks, trigger passes and frames to those objects.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part: each scene's objects built in code with the game's scripts attached and their
/// inspector fields set, and the clicks and trigger passes that the engine would send.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Indexed by car number minus one. Car 1 costs nothing and gets no price tag.
    /// </summary>
    public static readonly int[] CarPrices = { 0, 250, 600, 1200, 2400, 4800 };

    /// <summary>Hands the builders to the engine, so that Application.LoadLevel builds the level.</summary>
    public static void Install() { Application.sceneLoader = Build; }

    public static void Build(int level)
    {
        if (level == 0) Splash();
        else if (level == 1) Garage();
        else Track();
    }

    public static void Splash() { Add<btnSplash>("Splash"); }

    public static void Garage()
    {
        Add<PPMGMT>("Prefs");
        Add<UILabel>("Money").gameObject.AddComponent<DisplayMoney>();
        var shop = Make("Shop");
        var confirm = Make("Confirm");
        for (int car = 1; car <= 6; car++)
        {
            Add<GarageSelected>("Car" + car).ThisCar = car;
            var button = Add<btnShop>("Shop" + car, shop);
            button.carNo = car;
            button.carPrice = CarPrices[car - 1];
            // Each shop button holds the Confirm panel. The shop tests see it turned on for an
            // unowned car the money covers, and left off when the money does not cover it.
            button.panel2 = confirm;
            if (car == 1) continue;
            var price = Add<pctMoney>("Price" + car);
            price.CarNumber = car;
            // The tag's own object, which the tests see turned off once that car is bought.
            price.ThisObject = price.gameObject;
        }
        Add<pctSelect>("Marker");
        var yes = Add<btnYes>("Yes", confirm);
        yes.panel1 = shop;
        yes.panel2 = confirm;
        var no = Add<btnNo>("No", confirm);
        no.panel1 = shop;
        no.panel2 = confirm;
        // Yes and No were added as Confirm's children, so this turns them off too.
        NGUITools.SetActive(confirm, false);
        Add<Track1>("Track1");
        Add<Track2>("Track2");
        Add<Track3>("Track3");
        Add<btnGoogle>("Google");
        Add<GooglePlay>("GooglePlay");
        Add<MoreGames>("MoreGames");
    }

    /// <summary>Levels 2 to 4: the HUD, the player's car, five AI cars and the track's triggers.</summary>
    public static void Track()
    {
        // The tests expect this UI object to outlast a restart of the level.
        Add<SceneStart>("SceneStart").UIVar = Add<UIRoot>("UI").gameObject;
        var playing = Make("Panel - Playing UI");
        Add<UILabel>("Countdown").gameObject.AddComponent<countDown>().inGame = playing;
        Add<UILabel>("Lap", playing).gameObject.AddComponent<LapValue>();
        var place = Add<UILabel>("Place", playing).gameObject.AddComponent<lblPosition>();
        Add<btnPause>("Pause", playing);
        var over = Make("Panel - Race Over");
        var placement = Add<UILabel>("Placement", over).gameObject;
        placement.AddComponent<lblPlacement>();
        var prize = Add<UILabel>("Prize", over).gameObject;
        Add<BackScript>("Back", over);
        Add<btnRestart>("Restart", over);
        Add<btnQuit>("Quit", over);

        var player = Make("Player", null, "Player");
        player.AddComponent<CarControleScript>();
        var game = player.AddComponent<CarGameScript>();
        game.FirstEarns = 1000;
        game.SecondEarns = 500;
        game.ThirdEarns = 300;
        game.winSound = new AudioClip { name = "win sound" };
        game.MusicSource = Add<AudioSource>("Music");
        game.panel2 = over;
        game.lblMoney = prize;
        game.lblPlace = placement;
        player.AddComponent<AudioSource>();
        var chassis = player.AddComponent<ChangeCarScript>();
        // The inspector top speed, which stays in place when the saved car number is outside 1 to
        // 6.
        chassis.thisTopSpeed = 120;
        chassis.Chassis1 = Make("Chassis1", player);
        chassis.Chassis2 = Make("Chassis2", player);
        chassis.Chassis3 = Make("Chassis3", player);
        chassis.Chassis4 = Make("Chassis4", player);
        chassis.Chassis5 = Make("Chassis5", player);
        chassis.Chassis6 = Make("Chassis6", player);
        player.AddComponent<FlipPlayer>();
        // Each car's collider is a child named after the car plus " collider" and tagged PlayerPos
        // or AIPos. Its PosCounter's carPos is what the detectors raise, and Pass finds the
        // collider by that name.
        place.Player = CarCollider(player, "PlayerPos");
        var ai = Enumerable.Range(1, 5).Select(i => Make("AI-" + i, null, "AI")).ToArray();
        foreach (var car in ai) car.AddComponent<EnemyGameScript>();
        place.AI1 = CarCollider(ai[0], "AIPos");
        place.AI2 = CarCollider(ai[1], "AIPos");
        place.AI3 = CarCollider(ai[2], "AIPos");
        place.AI4 = CarCollider(ai[3], "AIPos");
        place.AI5 = CarCollider(ai[4], "AIPos");

        Trigger("StartFlag", "StartFlag");
        Trigger("CheckPoint", "CheckPoint");
        Trigger("Detector", "PositionDetector").AddComponent<PositionDetector>();
        // As the detector test shows, this one counts AI cars on every pass, while the plain one
        // counts the player once until Spawn.
        Trigger("AI Detector", "PositionDetector").AddComponent<PositionDetector>().typeAI = true;
        Trigger("Spawn").AddComponent<ResetPosColliders>();
        Trigger("DetectAI").AddComponent<DetectAI>();
        // This is done last, after the panels' labels and buttons became their children, so those
        // turn off too and their scripts get no frames until shown.
        NGUITools.SetActive(playing, false);
        NGUITools.SetActive(over, false);
    }

    /// <summary>The newest object of that name, active or not.</summary>
    public static GameObject Obj(string name) { return Engine.objects.Last(o => o.name == name); }

    /// <summary>
    /// Returns null when the object lacks that component. Obj throws when no object has the name.
    /// </summary>
    public static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }

    /// <summary>
    /// Reaches every script on the object even while it is off, since SendMessage here does not
    /// check active.
    /// </summary>
    public static void Click(string name) { Obj(name).SendMessage("OnClick"); }

    /// <summary>A car ("Player", "AI-1" ...) goes through a trigger that is on: both sides are told.</summary>
    public static void Pass(string car, string trigger)
    {
        var carCollider = Obj(car + " collider");
        var triggerObject = Obj(trigger);
        if (!triggerObject.active) return;
        // The trigger's scripts hear of the car's collider before the car's scripts hear of the
        // trigger's.
        triggerObject.SendMessage("OnTriggerEnter", carCollider.GetComponent<Collider>());
        Obj(car).SendMessage("OnTriggerEnter", triggerObject.GetComponent<Collider>());
    }

    /// <summary>
    /// Each frame adds the seconds to real time, and the seconds times the time scale to game time.
    /// So while the scale is 0, a WaitForSeconds never ends.
    /// </summary>
    public static void Frames(int count, float seconds = 0.5f)
    {
        for (int i = 0; i < count; i++) Engine.Frame(seconds);
    }

    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() { return Make(name, parent).AddComponent<T>(); }

    static GameObject CarCollider(GameObject car, string tag)
    {
        var collider = Make(car.name + " collider", car, tag);
        collider.AddComponent<BoxCollider>();
        collider.AddComponent<PosCounter>();
        return collider;
    }

    static GameObject Trigger(string name, string tag = "Untagged")
    {
        var trigger = Make(name, null, tag);
        trigger.AddComponent<BoxCollider>();
        return trigger;
    }
}
