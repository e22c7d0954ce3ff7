using System.Linq;
using UnityEngine;
using Xunit;
using static Scenes;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// PlayerPrefs and Time.timeScale are static, and a test that pauses or ends a race leaves the
    /// scale at 0, so both are reset before the level is built.
    /// </summary>
    static void Load(int level)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Install();
        // The scripts first run on the next frame, so prefs a test sets between Load and its first
        // Frames are read as saved values.
        Application.LoadLevel(level);
    }

    // The first frame starts the countdown; Go! comes after 4 seconds and is cleared half a second later.
    static void RaceStarted() { Frames(11); }

    static void Lap(string car)
    {
        // The checkpoint pass is what lets the next start-flag pass count.
        Pass(car, "StartFlag");
        Pass(car, "CheckPoint");
    }

    // The first AI cars finish their four laps; the player is one start-flag pass from the end.
    static void LastLap(int aiCarsAhead)
    {
        for (int car = 1; car <= aiCarsAhead; car++)
            for (int lap = 0; lap < 4; lap++) Lap("AI-" + car);
        for (int lap = 0; lap < 3; lap++) Lap("Player");
    }

    // The race ends on this pass; the result shows after the win sound's 0.4 second wait.
    static void Finish()
    {
        Pass("Player", "StartFlag");
        Frames(2, 0.25f);
    }

    static string Text(string label) { return Get<UILabel>(label).text; }
    static int[] ActiveChassis() { return Enumerable.Range(1, 6).Where(car => Obj("Chassis" + car).active).ToArray(); }

    [Fact]
    public void FirstRunWritesTheDefaultsAndKeepsSavedValues()
    {
        Load(1);
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Selected"));
        Assert.Equal(1, PlayerPrefs.GetInt("TracksUnlocked"));
        // The first garage frame writes each of these keys as 0, besides Selected and
        // TracksUnlocked at 1.
        foreach (var key in new[] { "Bought2", "Bought3", "Bought4", "Bought5", "Bought6", "ToBuy", "tbPrice", "Money" })
            Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetInt(key) == 0, key);

        PlayerPrefs.SetInt("Selected", 3);
        PlayerPrefs.SetInt("Money", 70);
        // Reloading without Load keeps the prefs, and the defaults must not overwrite them.
        Application.LoadLevel(1);
        Frames(1);
        Assert.Equal(3, PlayerPrefs.GetInt("Selected"));
        Assert.Equal(70, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void ShopSelectsOwnedCarsAndAsksToBuyOnlyWhatTheMoneyCovers()
    {
        Load(1);
        Frames(1);
        // With no money the click neither opens Confirm nor sets ToBuy.
        Click("Shop2");
        Assert.False(Obj("Confirm").active);
        Assert.Equal(0, PlayerPrefs.GetInt("ToBuy"));

        PlayerPrefs.SetInt("Bought3", 1);
        Click("Shop3");
        Assert.Equal(3, PlayerPrefs.GetInt("Selected"));
        Click("Shop1");
        Assert.Equal(1, PlayerPrefs.GetInt("Selected"));

        PlayerPrefs.SetInt("Money", 1000);
        Click("Shop2");
        Assert.True(Obj("Confirm").active);
        // 1000 covers the price of 250, so Confirm opens with car 2 and its price held, while
        // Selected stays 1 until Yes.
        Assert.Equal((2, 250, 1), (PlayerPrefs.GetInt("ToBuy"), PlayerPrefs.GetInt("tbPrice"), PlayerPrefs.GetInt("Selected")));
    }

    [Fact]
    public void ConfirmBuysAndSelectsTheCarAndCancelBuysNothing()
    {
        Load(1);
        Frames(1);
        PlayerPrefs.SetInt("Money", 1000);
        Click("Shop2");
        Click("No");
        Assert.False(Obj("Confirm").active);
        Assert.True(Obj("Shop").active);
        // No closes Confirm and shows the shop again, leaving the car unbought and the money at
        // 1000.
        Assert.Equal((0, 1, 1000), (PlayerPrefs.GetInt("Bought2"), PlayerPrefs.GetInt("Selected"), PlayerPrefs.GetInt("Money")));

        Click("Shop2");
        Click("Yes");
        Assert.False(Obj("Confirm").active);
        Assert.True(Obj("Shop").active);
        // Yes buys and selects car 2 and takes its price: 1000 - 250 = 750.
        Assert.Equal((1, 2, 750), (PlayerPrefs.GetInt("Bought2"), PlayerPrefs.GetInt("Selected"), PlayerPrefs.GetInt("Money")));
    }

    [Fact]
    public void GarageShowsTheMoneyTheBoughtCarsAndTheSelectedCar()
    {
        Load(1);
        PlayerPrefs.SetInt("Money", 600);
        PlayerPrefs.SetInt("Bought2", 1);
        PlayerPrefs.SetInt("Selected", 2);
        Frames(1);
        Assert.Equal("600", Text("Money"));
        Assert.False(Obj("Price2").active);
        Assert.True(Obj("Price3").active);
        var marker = Obj("Marker").transform.localPosition;
        Assert.Equal((-130f, -160f), (marker.x, marker.y));
        var shown = Obj("Car2").transform.localPosition;
        Assert.Equal((-9.5f, 0.22f, 15.1f), (shown.x, shown.y, shown.z));
        var away = Obj("Car1").transform.localPosition;
        // Cars that are not selected are moved out to 1000 on every axis.
        Assert.Equal((1000f, 1000f, 1000f), (away.x, away.y, away.z));
    }

    [Fact]
    public void ButtonsLoadTheirLevelsAndSetTheTimeScale()
    {
        // Level 0 is the splash; its button loads the garage at 1, and Track1 to Track3 load 2 to
        // 4.
        Load(0);
        Frames(1);
        Click("Splash");
        Assert.Equal(1, Application.loadedLevel);
        Click("Track1");
        Assert.Equal(2, Application.loadedLevel);
        // The countdown sets the time scale itself, so it is let finish before Pause is tried.
        RaceStarted();
        var ui = Obj("UI");
        Click("Pause");
        Assert.Equal(0, Time.timeScale);
        Click("Back");
        Assert.Equal(1, Time.timeScale);
        Click("Pause");
        Click("Restart");
        Assert.Equal((2, 1f), (Application.loadedLevel, Time.timeScale));
        // LoadLevel marks every object that is not kept as destroyed, and a destroyed object
        // equals null, so this shows the UI object was kept through Restart.
        Assert.True(ui != null);
        Frames(1);
        Click("Quit");
        Assert.Equal((1, 1f), (Application.loadedLevel, Time.timeScale));
        Click("Track3");
        Assert.Equal(4, Application.loadedLevel);
        Application.LoadLevel(1);
        Click("Track2");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void LinksOpenTheStorePagesAndTheGamesSite()
    {
        Load(1);
        Click("Google");
        Assert.StartsWith("http://play.google.com/store/apps/details?id=", Application.openedURL);
        var first = Application.openedURL;
        Click("GooglePlay");
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
        // Application.openedURL holds only the latest address, so the two store links must differ.
        Assert.NotEqual(first, Application.openedURL);
        Click("MoreGames");
        Assert.Equal("http://games.example/", Application.openedURL);
    }

    [Fact]
    public void CountdownHoldsTimeThenShowsTwoOneGoAndThePlayingPanel()
    {
        Load(2);
        Frames(1);
        // Counted in half-second frames from the load, the time scale is 0 from the first frame. 2
        // shows at frame 6, 1 at frame 8 and Go! at frame 10 with the scale at 1. At frame 11 the
        // label empties and the playing panel turns on.
        Assert.Equal(0, Time.timeScale);
        Frames(5);
        Assert.Equal(("2", 0f), (Text("Countdown"), Time.timeScale));
        Frames(2);
        Assert.Equal(("1", 0f), (Text("Countdown"), Time.timeScale));
        Frames(2);
        Assert.Equal(("Go!", 1f), (Text("Countdown"), Time.timeScale));
        Assert.False(Obj("Panel - Playing UI").active);
        Frames(1);
        Assert.Equal("", Text("Countdown"));
        Assert.True(Obj("Panel - Playing UI").active);
    }

    [Fact]
    public void SelectedCarKeepsItsChassisAndSetsTheEngine()
    {
        Load(2);
        PlayerPrefs.SetInt("Selected", 4);
        Frames(1);
        var engine = Get<CarControleScript>("Player");
        Assert.Equal(new[] { 4 }, ActiveChassis());
        Assert.Equal(190, engine.topSpeed);
        Assert.Equal(new[] { 45, 75, 105, 140, 200 }, engine.gearRatio);
    }

    [Fact]
    public void ASavedCarOutsideOneToSixLeavesEveryChassisAndTheInspectorSpeed()
    {
        Load(2);
        // 7 matches none of the six cars, so every chassis stays on and the top speed stays at the
        // 120 set in Scenes.
        PlayerPrefs.SetInt("Selected", 7);
        Frames(1);
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, ActiveChassis());
        Assert.Equal(120, Get<CarControleScript>("Player").topSpeed);
    }

    [Fact]
    public void RaceEndsOnTheFourthValidPassWithPlacePrizeAndPanels()
    {
        Load(2);
        // Third place adds 300 to this 100, giving the 400 checked below.
        PlayerPrefs.SetInt("Money", 100);
        RaceStarted();
        LastLap(2);
        Frames(1);
        Assert.Equal("3/3", Text("Lap"));
        Assert.False(Obj("Panel - Race Over").active);

        Finish();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(("3rd", "$300", 400), (Text("Placement"), Text("Prize"), PlayerPrefs.GetInt("Money")));
        Assert.True(Obj("Panel - Race Over").active);
        Assert.False(Obj("Panel - Playing UI").active);
        Assert.False(Get<CarControleScript>("Player").enabled);
        // lblPlacement starts once the panel is on, and writes the place again.
        Get<UILabel>("Placement").text = "";
        Frames(1);
        Assert.Equal("3rd", Text("Placement"));
    }

    [Theory]
    [InlineData(0, "1st", "$1000")]
    [InlineData(1, "2nd", "$500")]
    [InlineData(3, "4th", "$50")]
    public void EachPlaceHasItsEndingAndPrize(int aiCarsAhead, string place, string prize)
    {
        // 0, 1 or 3 AI cars finish first. The fourth place's $50 is not one of the three prizes
        // set in Scenes.
        Load(2);
        RaceStarted();
        LastLap(aiCarsAhead);
        Finish();
        Assert.Equal((place, prize), (Text("Placement"), Text("Prize")));
    }

    [Fact]
    public void AStartFlagPassCountsOnlyAfterACheckpointAndAnAICarStopsAtFour()
    {
        Load(2);
        RaceStarted();
        foreach (var car in new[] { "Player", "AI-1" })
        {
            Pass(car, "StartFlag");
            // The second start-flag pass has no checkpoint before it and is not counted. The pass
            // after the checkpoint is, giving 2 for each car.
            Pass(car, "StartFlag");
            Pass(car, "CheckPoint");
            Pass(car, "StartFlag");
        }
        var ai = Get<EnemyGameScript>("AI-1");
        Assert.Equal((2, 2), (Get<CarGameScript>("Player").LapCount, ai.LapCount));
        // Six more full laps would take AI-1 to 8, but its count stops at 4.
        for (int lap = 0; lap < 6; lap++) Lap("AI-1");
        Assert.Equal(4, ai.LapCount);
    }

    [Fact]
    public void HudShowsTheLapAndTheLivePlaceFromTheDetectors()
    {
        Load(2);
        RaceStarted();
        Frames(1);
        // Before any pass there are no laps, and with every count equal the player is first.
        Assert.Equal(("0/3", "1st"), (Text("Lap"), Text("Place")));
        Pass("AI-1", "AI Detector");
        Pass("AI-2", "AI Detector");
        Frames(1);
        // AI-1 and AI-2 are one detector pass ahead, so the player is third.
        Assert.Equal("3rd", Text("Place"));
        // A tie keeps the player's better place.
        Pass("Player", "Detector");
        // That start-flag pass is the player's first valid one, so the Lap label reads 1/3.
        Pass("Player", "StartFlag");
        Frames(1);
        Assert.Equal(("1/3", "1st"), (Text("Lap"), Text("Place")));
    }

    [Fact]
    public void APlayerDetectorCountsOnceUntilTheSpawnTriggerAndAnAIDetectorEveryPass()
    {
        Load(2);
        RaceStarted();
        var player = Get<PosCounter>("Player collider");
        Pass("Player", "Detector");
        Pass("Player", "Detector");
        Pass("Player", "AI Detector");
        // The second Detector pass and the AI detector pass add nothing for the player; after
        // Spawn, Detector counts again.
        Assert.Equal(1, player.carPos);
        Pass("Player", "Spawn");
        Pass("Player", "Detector");
        Assert.Equal(2, player.carPos);

        var ai = Get<PosCounter>("AI-1 collider");
        Pass("AI-1", "AI Detector");
        Pass("AI-1", "AI Detector");
        Pass("AI-1", "Detector");
        // Both AI detector passes count for AI-1, and the plain Detector adds none.
        Assert.Equal(2, ai.carPos);
    }

    [Fact]
    public void DetectAICountsAnAICarOnItsFourthPassAndNeverAgain()
    {
        Load(2);
        RaceStarted();
        var detect = Get<DetectAI>("DetectAI");
        for (int pass = 0; pass < 3; pass++) Pass("AI-1", "DetectAI");
        Assert.Equal(0, detect.CarsAhead);
        Pass("AI-1", "DetectAI");
        Assert.Equal(1, detect.CarsAhead);
        for (int pass = 0; pass < 8; pass++)
        {
            Pass("AI-1", "DetectAI");
            Pass("Player", "DetectAI");
        }
        // Later passes of AI-1 and all of the player's passes add nothing.
        Assert.Equal(1, detect.CarsAhead);
    }

    [Fact]
    public void ACarRolledPast110DegreesIsRightedAndALesserTiltIsLeft()
    {
        Load(2);
        RaceStarted();
        var car = Obj("Player").transform;
        car.Rotate(new Vector3(0, 90, 150));
        Frames(1);
        // The car was rolled 150 degrees about z, past 110, so the next frame sets the roll back
        // to 0 and keeps the heading of 90. The asserts check two decimals.
        Assert.Equal(0f, car.localEulerAngles.z, 2);
        Assert.Equal(90f, car.localEulerAngles.y, 2);
        car.Rotate(new Vector3(0, 0, -30));
        Frames(1);
        // A further -30 degrees leaves a roll of -30, read as 330 since the angles run from 0 to
        // 360, and that tilt is left as it is.
        Assert.Equal(330f, car.localEulerAngles.z, 2);
    }

    [Fact]
    public void ScreenEffectGridIsSplitIntoMeshesOfAtMost21666Triangles()
    {
        Triangles.Cleanup();
        var meshes = Triangles.GetMeshes(100, 500);
        // 100 by 500 gives 50000 triangles: two meshes of 21666 and the 6668 left over.
        Assert.Equal(new[] { 21666, 21666, 6668 }, meshes.Select(m => m.triangles.Length / 3));
    }

    [Fact]
    public void TrianglesKeepsItsMeshesForTheSameSizeAndRebuildsAfterCleanupOrALostMesh()
    {
        Triangles.Cleanup();
        var meshes = Triangles.GetMeshes(100, 500);
        Assert.Same(meshes, Triangles.GetMeshes(100, 500));
        // The same cell count laid out the other way is built anew: triangle 250 is at u = 0.5.
        var turned = Triangles.GetMeshes(500, 100);
        Assert.NotSame(meshes, turned);
        Assert.Equal(0.5f, turned[0].uv2[750].x);
        Triangles.Cleanup();
        var rebuilt = Triangles.GetMeshes(500, 100);
        Assert.NotSame(turned, rebuilt);
        Object.DestroyImmediate(rebuilt[1]);
        Assert.NotSame(rebuilt, Triangles.GetMeshes(500, 100));
    }
}
